/*
 * Fills one row of the event member ranking: background sprite, rank with a colour for the top
 * ranks, name and score. It keeps the character id so the name button can open that player's
 * profile.
 */
using UnityEngine;

public class EventMemberLabel : MonoBehaviour
{
    public class MemberLabelInfo
    {
        public int characterId;
        public string name;
        public int score;
    }

    [SerializeField]
    private UISprite InfoBg;

    [SerializeField]
    private UIButton NameButton;

    [SerializeField]
    private UILabel RankLabel;

    [SerializeField]
    private UILabel NameLabel;

    [SerializeField]
    private UILabel ScoreLabel;

    /// <summary>
    /// Stored by SetInfo and used by OnShowProfile, so the row opens the profile of the member it
    /// shows.
    /// </summary>
    private int characterId;

    private readonly string InfoBgSpriteEven = "Rank Bg 2";

    private readonly string InfoBgSpriteOdd = "Rank Bg 3";

    private readonly string InfoBgSpriteEvenLast = "Rank Bg 4";
    private readonly string InfoBgSpriteOddLast = "Rank Bg 5";
    private readonly string NamePressedSpritePlayer = "Button YourName_B";
    /// <summary>
    /// Colours for ranks 1 to 3 in order; other ranks keep the label's existing colour.
    /// </summary>
    private readonly Color32[] rankColor = new Color32[]
    {
        new Color32(255, 23, 94, 255),
        new Color32(248, 139, 22, 255),
        new Color32(72, 152, 0, 255)
    };

    public void SetInfo(MemberLabelInfo info, int rank, bool isEven, bool isLast)
    {
        characterId = info.characterId;
        // Background alternates on isEven, and the last row uses its own variant of each sprite.
        if (isLast)
        {
            InfoBg.spriteName = isEven ? InfoBgSpriteEvenLast : InfoBgSpriteOddLast;
        }
        else
        {
            InfoBg.spriteName = isEven ? InfoBgSpriteEven : InfoBgSpriteOdd;
        }

        // Only the player's own row gets the special hover and pressed sprites.
        bool isMy = WebAPIManager.GetInstance().CharacterInfo.Id == characterId;
        if (isMy)
        {
            NameButton.hoverSprite = NameButton.pressedSprite = NamePressedSpritePlayer;
        }
        
        RankLabel.text = rank.ToString();
        // Rank 1 uses rankColor[0]; ranks below 1 or above the array length leave the colour
        // unchanged.
        if (rank > 0 && rank <= rankColor.Length)
        {
            RankLabel.color = rankColor[rank - 1];
        }
        
        NameLabel.text = info.name;
        ScoreLabel.text = info.score.ToString();
    }

    private void OnShowProfile()
    {
        ProfileHUDManager.ShowPanel(characterId, false);
    }
}
