using UnityEngine;

/// <summary>
/// The effect of a skill being used: an aura on the player's avatar and a flash over the HUD, gone after
/// their time.
/// </summary>
public class SkillEffect : MonoBehaviour
{
	[SerializeField]
	private GameObject auraEffect;
	[SerializeField]
	private GameObject hudEffect;
	[SerializeField]
	private float lifeTime = 2f;

	public GolfCourseHUD Hud { get; set; }

	public void Play(GolfPlayer player)
	{
		if (player.Model != null && player.Model.ChestNode != null)
		{
			GameObject aura = Instantiate(auraEffect) as GameObject;
			aura.transform.parent = player.Model.ChestNode;
			aura.transform.localPosition = Vector3.zero;
			Destroy(aura, lifeTime);
		}
		GameObject flash = NGUITools.AddChild(Hud.UiCamera2d.gameObject, hudEffect);
		Destroy(flash, lifeTime);
	}
}
