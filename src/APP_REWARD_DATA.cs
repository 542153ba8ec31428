/*
 * Serializable data record that derives from DATA and adds no members of its own.
 */
using System;

[Serializable]
public class APP_REWARD_DATA : DATA
{
}
