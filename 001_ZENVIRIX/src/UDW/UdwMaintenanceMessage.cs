/*
 * Maintenance notice that keeps UTC start and end time strings plus localized texts, and appends
 * the window in local time, e.g. the localized text followed by "(02:00~04:00)".
 */
using System;
using System.Collections.Generic;

namespace UDW
{
	public class UdwMaintenanceMessage : BaseUdwMessage
	{
		private string utcStartTime;

		private string utcEndTime;

		public override string GetMessage()
		{
			DateTime startTime = Convert.ToDateTime(utcStartTime);
			DateTime endTime = Convert.ToDateTime(utcEndTime);
			// A parsed value without a time zone has unspecified kind, which ToLocalTime treats as
			// UTC.
			startTime = startTime.ToLocalTime();
			endTime = endTime.ToLocalTime();
			string window = $"({startTime.Hour:D2}:{startTime.Minute:D2}~{endTime.Hour:D2}:{endTime.Minute:D2})";
			return GetLocaleMessage() + window;
		}

		public override void SetMessage(Dictionary<string, object> _dicElement)
		{
			utcStartTime = Convert.ToString(_dicElement["utcStartTime"]);
			utcEndTime = Convert.ToString(_dicElement["utcEndTime"]);
			dicMessage = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(_dicElement["messages"])).ToObject<Dictionary<string, object>>();
		}
	}
}
