/*
 * Item flags combine bitwise, so Belonged | Gem equals 3.
 */
using System;

[Flags]
public enum ItemFlag
{
	None = 0,
	Belonged = 1,
	Gem = 2
}
