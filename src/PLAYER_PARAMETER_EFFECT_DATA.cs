using System;

/// <summary>
/// A row of PlayerParameterEffectTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class PLAYER_PARAMETER_EFFECT_DATA : DATA
{
}
