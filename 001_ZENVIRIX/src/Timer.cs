/// <summary>
/// The timer ids of the AI scripts (CActionTimer, CallbackTimer): Time0 to Time9, then TimeA.
/// A script has up to 20 timers.
/// </summary>
public enum Timer
{
	Time0 = 0,
	Time1 = 1,
	Time2 = 2,
	Time3 = 3,
	Time4 = 4,
	Time5 = 5,
	Time6 = 6,
	Time7 = 7,
	Time8 = 8,
	Time9 = 9,
	TimeA = 10,
}
