using System;

/// <summary>
/// A reward of the nightmare stages. No code in the game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class NIGHTMARE_REWARD_DATA : DATA
{
}
