using System;
using System.Collections.Generic;

namespace UDW
{
	public abstract class BaseUdwMessage
	{
		protected Dictionary<string, object> dicMessage;

		public abstract string GetMessage();

		public abstract void SetMessage(Dictionary<string, object> _dicElement);

		/// <summary>
		/// Returns the literal "null" when no messages have been set.
		/// </summary>
		protected string GetLocaleMessage()
		{
			if (dicMessage == null)
			{
				return "null";
			}
			string result = string.Empty;
			string text = Singleton<OptionInfo>.I.Language.ToLower();
			// Chinese codes switch to hyphens, e.g. "zh_tw" becomes "zh-tw", to match the keys.
			// Other languages fall back to "en", which must be present.
			if (text.IndexOf("zh") > -1)
			{
				text = text.Replace('_', '-');
			}
			if (dicMessage.ContainsKey(text))
			{
				result = (string)dicMessage[text];
			}
			else
			{
				result = (string)dicMessage["en"];
			}
			return result;
		}
	}
}
