/// <summary>
/// Plain field record for a gimmick skill, starting with Code -1; SkillInfo.ConstructGimmick copies
/// every field into a one-level skill row.
/// </summary>
public class GimmickSkillContents
{
    public int Code = -1;

    public string Name = string.Empty;

    public string Description = string.Empty;

    public int ResultType = 0;

    public int Condition = 0;

    public int SkillACode = 0;

    public int SkillAParameter1 = 0;

    public string SkillAParameter2 = string.Empty;

    public int SkillBCode = 0;

    public int SkillBParameter1 = 0;

    public string SkillBParameter2 = string.Empty;

    public string SpriteName = string.Empty;
}
