using System.Collections.Generic;
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;

/// <summary>
/// The profile's event detail: a row for each event the character took part in, with its name, term
/// and three scores; a notice when there is none.
/// </summary>
public class ProfileEventPanel : UIBehaviour
{
	/// <summary>One event of the list.</summary>
	public class EventLogRow : MonoBehaviour
	{
		[SerializeField]
		private UILabel eventNameLabel;

		[SerializeField]
		private UILabel eventTermLabel;

		[SerializeField]
		private UILabel score01Label;

		[SerializeField]
		private UILabel score02Label;

		[SerializeField]
		private UILabel score03Label;

		public void SetInfo(AllEventScoreLogInfo log)
		{
			eventNameLabel.text = log.EventName;
			eventTermLabel.text = log.EventTerm;
			score01Label.text = log.Score01.ToString();
			score02Label.text = log.Score02.ToString();
			score03Label.text = log.Score03.ToString();
		}
	}

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private EventLogRow rowPrefab;

	[SerializeField]
	private GameObject noEventObject;

	private readonly List<EventLogRow> rows = new List<EventLogRow>();

	public void SetInfo(List<AllEventScoreLogInfo> eventLogs)
	{
		foreach (EventLogRow row in rows)
		{
			Destroy(row.gameObject);
		}
		rows.Clear();
		foreach (AllEventScoreLogInfo log in eventLogs)
		{
			EventLogRow row = LoadChildUIFromPrefab(grid.transform, rowPrefab.gameObject).GetComponent<EventLogRow>();
			row.SetInfo(log);
			rows.Add(row);
		}
		noEventObject.SetActive(eventLogs.Count == 0);
		grid.repositionNow = true;
	}
}
