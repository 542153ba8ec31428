using UnityEngine;
using Eagle.UI;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// A character's class: the rank's icon, its rank points and how far they are toward the next rank
/// (PLAYER_RANKS.MAX_RANK_POINT points a rank).
/// </summary>
public class MainMenuRanking : UIBehaviour
{
	public static readonly string prefabPath = "UIs/MainMenuHUD/Main Menu Ranking";

	[SerializeField]
	private UISprite rankSprite;

	[SerializeField]
	private UILabel rankPointLabel;

	[SerializeField]
	private UISlider rankPointSlider;

	/// <summary>Loads the ranking prefab under parent, at position in the parent's space.</summary>
	public static MainMenuRanking AppendTo(Transform parent, Vector3 position)
	{
		GameObject go = LoadChildUIFromPath(parent, prefabPath);
		go.transform.localPosition = position;
		return go.GetComponent<MainMenuRanking>();
	}

	public void UpdateInfo(CharacterInfo characterInfo)
	{
		rankSprite.spriteName = PlayerRankTable.GetRankIconName(characterInfo.Rank);
		rankPointLabel.text = characterInfo.RankPoints.ToString();
		rankPointSlider.value = Mathf.Clamp01((float)characterInfo.RankPoints / (int)PLAYER_RANKS.MAX_RANK_POINT);
	}
}
