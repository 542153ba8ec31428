/*
 * Shows the user's gacha points, CP, raid gacha tickets and box gacha tickets. Start fills them
 * from the current user info, and UpdatePoints can be called again with new info. Any label left
 * unassigned is skipped.
 */
using UnityEngine;



using IxreLix.Network;
public class GachaPointsPanel : MonoBehaviour
{
	[SerializeField]
	private UILabel gachaPointsLabel;
	[SerializeField]
	private UILabel cpLabel;
	[SerializeField]
	private UILabel ticketLabel;
	[SerializeField]
	private UILabel boxTicketLabel;

	private void Start()
	{
		this.UpdatePoints(WebAPIManager.GetInstance().UserInfo);
	}

	public void UpdatePoints(UserInfo info)
	{
		if (this.gachaPointsLabel != null)
		{
			this.gachaPointsLabel.text = info.GachaPoints.ToString();
		}

		if (this.cpLabel != null)
		{
			this.cpLabel.text = info.Cp.ToString();
		}

		if (this.ticketLabel != null)
		{
			this.ticketLabel.text = info.RaidGachaTickets.ToString();
		}

		if (this.boxTicketLabel != null)
		{
			this.boxTicketLabel.text = info.BoxGachaTickets.ToString();
		}
	}
}
