/*
 * A login bonus row that adds no members to DATA.
 */
using System;

[Serializable]
public class LOGIN_BONUS_DATA : DATA
{
}
