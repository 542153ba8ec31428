using System;

/// <summary>
/// An effect shown on a course. No code in the game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class COURSE_EFFECT_DATA : DATA
{
}
