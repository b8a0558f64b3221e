/*
 * Holds app control switches as a Flags enum whose bits start at 2. Bit 1 has no name, and 0
 * stands for no switches set.
 */
using System;

[Flags]
public enum EAppControlFlag
{
    Steal = 2,
    Practice = 4,
    Record = 8,
    Replay = 16,
    MacroTilt = 32,
    EventModule = 64
}
