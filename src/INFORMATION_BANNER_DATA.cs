/*
 * Serializable record type that inherits everything from DATA and adds nothing.
 */
using System;

[Serializable]
public class INFORMATION_BANNER_DATA : DATA
{
}
