/*
 * Panel for one assigned realtime player whose kick and profile actions each run, then hide the
 * panel.
 */
using System;
using UnityEngine;

public class DetailWindow : MonoBehaviour {

	public RealtimePlayer Player {
		get;
		set;
	}

	public void SwitchVisible() {
		gameObject.SetActive(!gameObject.activeInHierarchy);
	}

	public void OnClickKickButton() {
		this.OnClickBase(KickPlayer);
	}

	private void KickPlayer() {
		Player.CloseConnection();
	}

	public void OnClickProfileButton() {
		this.OnClickBase(ShowProfile);
	}

	private void ShowProfile() {
		ProfileHUDManager.ShowPanel(Player.CharacterId, true);
	}

	private void OnClickBase(Action onClick) {
		// With no player assigned, a click does nothing and the panel stays open.
		if(Player == null) return;

		onClick();
		gameObject.SetActive(false);
	}
}
