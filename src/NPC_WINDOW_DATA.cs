using System;

/// <summary>
/// What an NPC says in an NPC window (NPCWindow.Open). A row marked is_tips is also one of the play tips
/// shown while a golf course loads (SceneSelector).
/// </summary>
[Serializable]
public class NPC_WINDOW_DATA : DATA
{
	public string message;
	public bool is_tips;
}
