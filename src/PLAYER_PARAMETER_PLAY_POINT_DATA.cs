using System;

/// <summary>
/// A row of PlayerParameterPlayPointTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class PLAYER_PARAMETER_PLAY_POINT_DATA : DATA
{
}
