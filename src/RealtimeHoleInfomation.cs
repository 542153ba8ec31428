/*
 * Activates one hole entry and writes its name and a par text such as "Par4".
 */
using UnityEngine;

public class RealtimeHoleInfomation : MonoBehaviour {

	[SerializeField] UILabel holeNameLabel;
	[SerializeField] UILabel parLabel;

	public void SetHoleInfo(string holeName,int par)
	{
		this.gameObject.SetActive(true);
		this.holeNameLabel.text = holeName;
		this.parLabel.text = "Par" + par;
	}
}
