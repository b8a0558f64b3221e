using System;

/// <summary>
/// One callback of the TimeScheduler: when it is due (Time), the delegate and its arguments. Every
/// schedule gets its own ScheduleIndex. Schedules sort by due time, and those due at the same time
/// in the order they were made.
/// </summary>
public class TimeScheduleData : IComparable<TimeScheduleData>
{
	static int s_lastScheduleIndex = 0;

	Delegate onSchedule;
	object[] parms;

	public TimeScheduleData(float time, Delegate onSchedule, object[] parms)
	{
		Time = time;
		this.onSchedule = onSchedule;
		this.parms = parms;
		ScheduleIndex = ++s_lastScheduleIndex;
	}

	public float Time { get; private set; }

	public int ScheduleIndex { get; private set; }

	/// <summary>
	/// Set when a one-shot schedule has run; a loop schedule runs again and never counts as fired.
	/// </summary>
	public bool Fired { get; private set; }

	public void Fire(bool isLoop)
	{
		if (!isLoop)
			Fired = true;

		if (onSchedule != null)
			onSchedule.DynamicInvoke(parms);
	}

	public int CompareTo(TimeScheduleData other)
	{
		if (other == null)
			return -1;
		int compare = Time.CompareTo(other.Time);
		if (compare != 0)
			return compare;
		return ScheduleIndex.CompareTo(other.ScheduleIndex);
	}
}
