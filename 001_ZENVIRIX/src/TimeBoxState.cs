/// <summary>
/// TimeBox.State values by what the arena chest slot shows; they are the TimeBox constants. A box
/// whose open time passed is ready: LevelUp for an ArenaBox, BossOpen for any other box.
/// </summary>
public static class TimeBoxState
{
	public const int Sold = TimeBox.cnst_iBoxVacancy;
	public const int Lock = TimeBox.cnst_iBoxStateLocked;
	public const int Start = TimeBox.cnst_iBoxStateOpening;
	public const int LevelUp = TimeBox.cnst_iBoxStateUnLocked;
	public const int FreeBox = TimeBox.cnst_iBoxStateFreeOpening;
	public const int BossOpen = TimeBox.cnst_iBoxStateFreeUnLocked;
	public const int SpeedStart = TimeBox.cnst_iBoxStateImediateBufUnLocked;
}

/// <summary>TimeBox.State of a box in the lobby list: a new box comes locked, an opened box leaves its slot empty.</summary>
public enum ETimeBoxState
{
	Opened = TimeBox.cnst_iBoxVacancy,
	Ready = TimeBox.cnst_iBoxStateLocked,
}
