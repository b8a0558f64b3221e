/*
 * Base for server messages stored as a language-code-to-text dictionary; subclasses fill
 * dicMessage in SetMessage and read it through GetLocaleMessage.
 */
using System;
using System.Collections.Generic;

namespace UDW
{
	public abstract class BaseUdwMessage
	{
		protected Dictionary<string, object> dicMessage;

		public abstract string GetMessage();

		public abstract void SetMessage(Dictionary<string, object> _dicElement);

		protected string GetLocaleMessage()
		{
			if (dicMessage == null)
			{
				return "null";
			}
			string result = string.Empty;
			string language = Singleton<OptionInfo>.I.Language.ToLower();
			// Only Chinese codes get '_' changed to '-', e.g. zh_TW becomes zh-tw; a language
			// without an entry falls back to "en".
			if (language.IndexOf("zh") > -1)
			{
				language = language.Replace('_', '-');
			}
			if (dicMessage.ContainsKey(language))
			{
				result = (string)dicMessage[language];
			}
			else
			{
				result = (string)dicMessage["en"];
			}
			return result;
		}
	}
}
