/*
 * One result row that records a player id and shows score and pp; reset clears it to id -1 and
 * zeros, then hides it.
 */
using UnityEngine;

public class RealtimeResultRank : MonoBehaviour {

	public int PlayerId { get { return playerId; } }

	[SerializeField] private UILabel scoreLabel;
	[SerializeField] private UILabel ppLabel;

	/// <summary>
	/// -1 marks a row with no player.
	/// </summary>
	private int playerId = -1;

	public void PutInfo(int playerId, int score, int pp) {
		this.playerId = playerId;
		scoreLabel.text = score.ToString ();
		ppLabel.text = pp.ToString ();
	}

	public void Reset() {
		PutInfo(-1, 0, 0);
		gameObject.SetActive(false);
	}
}
