/*
 * Market update notice with no extra fields: SetMessage parses the "messages" JSON string, and
 * GetMessage returns the localized text.
 */
using System;
using System.Collections.Generic;

namespace UDW
{
	public class UdwMarketUpdateMessage : BaseUdwMessage
	{
		public override string GetMessage()
		{
			return GetLocaleMessage();
		}

		public override void SetMessage(Dictionary<string, object> _dicElement)
		{
			dicMessage = Newtonsoft.Json.Linq.JObject.Parse(Convert.ToString(_dicElement["messages"])).ToObject<Dictionary<string, object>>();
		}
	}
}
