/*
 * Holds the maintenance and market update messages and returns one by code: "1" gives maintenance,
 * "2" gives market update, and any other code gives null. SetUdwGlobalMessage creates both objects
 * on first use and refills them from the "maintenance" and "marketUpdate" entries, each parsed as
 * a JSON object string. It must run before GetGlobalMessage, since both fields start null.
 */
using System;
using System.Collections.Generic;

namespace UDW
{
	public class UdwGlobalMessage
	{
		private BaseUdwMessage udwMarketUpdateMessage;

		private BaseUdwMessage udwMaintenanceMessage;

		public string GetGlobalMessage(string code)
		{
			if (code.Equals("1"))
			{
				return udwMaintenanceMessage.GetMessage();
			}
			if (code.Equals("2"))
			{
				return udwMarketUpdateMessage.GetMessage();
			}
			return null;
		}

		public void SetUdwGlobalMessage(Dictionary<string, object> _dicElement)
		{
			if (udwMaintenanceMessage == null)
			{
				udwMaintenanceMessage = new UdwMaintenanceMessage();
			}
			if (udwMarketUpdateMessage == null)
			{
				udwMarketUpdateMessage = new UdwMarketUpdateMessage();
			}
			udwMaintenanceMessage.SetMessage(Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(_dicElement["maintenance"])).ToObject<Dictionary<string, object>>());
			udwMarketUpdateMessage.SetMessage(Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(_dicElement["marketUpdate"])).ToObject<Dictionary<string, object>>());
		}
	}
}
