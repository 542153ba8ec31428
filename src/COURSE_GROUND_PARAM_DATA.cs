using System;

/// <summary>
/// Ground parameters of a course. No code in the game reads any of its columns, so only the code is kept.
/// </summary>
[Serializable]
public class COURSE_GROUND_PARAM_DATA : DATA
{
}
