// Value holders for StringUtilEx.Replace, which fills each {Name} of a text with the property Name:
// each type's properties name the placeholders of the texts it is used with (e.g. UI_MESSAGE.HHMM
// takes {Param1} and {Param2}, the rival ranking times {hour} {minute} {second}). HoursMinutesParams,
// DaysHoursParams and MinutesSecondsParams are named by the two values they carry in Param1 and Param2.

public class HoursMinutesParams<T1, T2>
{
	public T1 Param1 { get; private set; }
	public T2 Param2 { get; private set; }
	public HoursMinutesParams(T1 param1, T2 param2) { Param1 = param1; Param2 = param2; }
}

public class DaysHoursParams<T1, T2>
{
	public T1 Param1 { get; private set; }
	public T2 Param2 { get; private set; }
	public DaysHoursParams(T1 param1, T2 param2) { Param1 = param1; Param2 = param2; }
}

public class MinutesSecondsParams<T1, T2>
{
	public T1 Param1 { get; private set; }
	public T2 Param2 { get; private set; }
	public MinutesSecondsParams(T1 param1, T2 param2) { Param1 = param1; Param2 = param2; }
}

public class TrioObject<T1, T2, T3>
{
	public T1 Param1 { get; private set; }
	public T2 Param2 { get; private set; }
	public T3 Param3 { get; private set; }
	public TrioObject(T1 param1, T2 param2, T3 param3) { Param1 = param1; Param2 = param2; Param3 = param3; }
}

public class MKeyValue<T>
{
	public T minute { get; private set; }
	public MKeyValue(T minute) { this.minute = minute; }
}

public class MKeyValue<T1, T2, T3>
{
	public T1 hour { get; private set; }
	public T2 minute { get; private set; }
	public T3 second { get; private set; }
	public MKeyValue(T1 hour, T2 minute, T3 second) { this.hour = hour; this.minute = minute; this.second = second; }
}

public class Twin<T1, T2>
{
	public T1 Hour { get; private set; }
	public T2 Minute { get; private set; }
	public Twin(T1 hour, T2 minute) { Hour = hour; Minute = minute; }
}

public class Triplet<T1, T2, T3>
{
	public T1 Year { get; private set; }
	public T2 Month { get; private set; }
	public T3 Day { get; private set; }
	public Triplet(T1 year, T2 month, T3 day) { Year = year; Month = month; Day = day; }
}
