using System;

/// <summary>
/// A row of PlayPointTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class PLAY_POINT_DATA : DATA
{
}
