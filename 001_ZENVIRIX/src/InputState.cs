/*
 * Input states as bit flags that combine with bitwise OR; All is 0xFF, which also sets three bits
 * no member uses.
 */
using System;

[Flags]
public enum InputState {
	None = 0x00,
    Click = 0x01,
    Press = 0x02,
    UnPress = 0x04,
    DBClick = 0x08,
    Drag = 0x10,

    All = 0xFF,
}
