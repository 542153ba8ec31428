/*
 * Shows one player's card with name, stroke count, pp, hole-out icon and, in waiwai mode, a
 * gimmick slot. Init fills the fields through UpdateInfo and shows the card. UpdateGimmickInfo
 * first resets the gimmick to the drawing placeholder, then replaces it with the master data of
 * the first code when one is found.
 */
using UnityEngine;
using System.Linq;

public class RealtimePlayingMemberCard : MonoBehaviour
{
	[SerializeField] UILabel nameLabel = null;
	[SerializeField] UILabel strokeNumberLabel = null;
	[SerializeField] UILabel ppLabel = null;
	[SerializeField] GameObject holeoutIcon = null;
	[SerializeField] GameObject tagYouRoot = null;

	[SerializeField] GameObject gimmickRoot = null;
	[SerializeField] UITexture gimmickIcon = null;
	[SerializeField] UILabel gimmickLabel = null;

	[SerializeField] int tagYouYOffset = -30;

	int playerId = -1;
	public int PlayerId { get { return this.playerId; } }

	public void Init(int playerId, string name, bool isMe, int strokeCount = 0, int pp = 0, bool isWaiwaiMode = false)
	{
		this.playerId = playerId;
		this.nameLabel.text = name;
		this.tagYouRoot.SetActive(isMe);
		this.UpdateInfo(strokeCount, pp, false);
		this.gameObject.SetActive(true);

		// わいわいモードではギミックが常に表示される
		this.gimmickRoot.SetActive(isWaiwaiMode);
		if(isWaiwaiMode)
		{
			// Shifts the you-tag vertically by tagYouYOffset, -30 units by default; the shift is
			// added on each Init call made with waiwai mode on.
			var pos = this.tagYouRoot.transform.localPosition;
			pos.y += this.tagYouYOffset;
			this.tagYouRoot.transform.localPosition = pos;
		}
	}

	public void UpdateInfo(int strokeCount, int pp, bool isHoleout)
	{
		this.strokeNumberLabel.text = string.Format ("{0}", strokeCount);
		this.ppLabel.text = string.Format ("{0}", pp);
		this.gameObject.SetActive (true);
		this.holeoutIcon.SetActive (isHoleout);
	}

	public void UpdateGimmickInfo(System.Collections.Generic.List<int> gimmickCodes)
	{
		this.Drawing();

		// An empty list or an unknown code leaves the drawing placeholder set by Drawing; only the
		// first code in the list is looked up.
		if(gimmickCodes.Count() == 0){ return; }

		var gimmickData = MasterDataManager.Instance.Get<GimmickTable>().Get(gimmickCodes.First());

		if(gimmickData == null){ return; }

		this.gimmickLabel.text = gimmickData.abbreviation_name;
		ImageLoader.LoadSkillIcon(gimmickData.icon_path, this.gimmickIcon);
	}

	public void Drawing()
	{
		this.gimmickLabel.text = TextManager.GetString ("WAIWAI_NOW_DRAWING");
		this.gimmickIcon.mainTexture = null;
	}

	public void Hide()
	{
		this.gameObject.SetActive (false);
	}
}
