using System;
using System.Collections.Generic;

namespace UDW
{
	public class UdwMaintenanceMessage : BaseUdwMessage
	{
		private string utcStartTime;

		private string utcEndTime;

		/// <summary>
		/// Appends the window in local time, e.g. "(09:00~11:30)". An unparseable time string
		/// throws.
		/// </summary>
		public override string GetMessage()
		{
			DateTime dateTime = Convert.ToDateTime(utcStartTime);
			DateTime dateTime2 = Convert.ToDateTime(utcEndTime);
			// ToLocalTime treats a value of unspecified kind as UTC.
			dateTime = dateTime.ToLocalTime();
			dateTime2 = dateTime2.ToLocalTime();
			string str = $"({dateTime.Hour:D2}:{dateTime.Minute:D2}~{dateTime2.Hour:D2}:{dateTime2.Minute:D2})";
			return GetLocaleMessage() + str;
		}

		public override void SetMessage(Dictionary<string, object> _dicElement)
		{
			utcStartTime = Convert.ToString(_dicElement["utcStartTime"]);
			utcEndTime = Convert.ToString(_dicElement["utcEndTime"]);
			dicMessage = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(_dicElement["messages"])).ToObject<Dictionary<string, object>>();
		}
	}
}
