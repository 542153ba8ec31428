using System;

/// <summary>
/// A hole set offered for replay battles. No code in the game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class REPLAY_BATTLE_HOLE_SET_DATA : DATA
{
}
