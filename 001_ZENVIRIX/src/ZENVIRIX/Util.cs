/*
 * Static helpers: readable call-stack text, typed reads of an XML node's inner text by XPath, a
 * lowercase hex MD5 digest of a file, and expansion of backslash escape pairs into control
 * characters.
 */
using System.IO;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;

namespace ZENVIRIX
{
	public class Util
	{
		public static string GetCallStack()
		{
			// Passing true captures file and line data, and where that data is unavailable
			// GetFileName gives null and the line number 0.
			StackTrace st = new StackTrace(true);
			StackFrame[] sf = st.GetFrames();
			string buff = string.Empty;
			
			// The first frame listed is GetCallStack itself, with each frame on its own
			// newline-terminated line.
			foreach (StackFrame frame in sf)
			{
				System.Reflection.MethodBase mb = frame.GetMethod();
				string temp = string.Format("{0}:{1} (at {2}:{3})", mb.DeclaringType, mb.Name, frame.GetFileName(), frame.GetFileLineNumber());
				buff += temp + "\n";
			}
			
			return buff;
		}

		static string Get(XmlElement xe, string path)
		{
			// SelectSingleNode returns null when the path matches nothing, which makes InnerText
			// throw NullReferenceException in every typed getter.
			return xe.SelectSingleNode(path).InnerText;
		}

		public static int GetInt(XmlElement xe, string path)
		{
			// int.Parse throws FormatException on non-numeric text and OverflowException outside
			// the int range.
			return int.Parse(Get(xe, path));
		}

		public static long GetLong(XmlElement xe, string path)
		{
			return long.Parse(Get(xe, path));
		}

		public static string GetString(XmlElement xe, string path)
		{
			return Get(xe, path);
		}

		public static string GetMD5HashFromFile(string fileName)
		{
			// A missing file yields an empty string instead of an exception.
			if (File.Exists(fileName) == false)
				return string.Empty;

			byte[] hashByte = null;
			using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
			{
				System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
				hashByte = md5.ComputeHash(file);
				file.Close();
			}

			System.Text.StringBuilder sbuilder = new System.Text.StringBuilder();
			for (int i = 0; i < hashByte.Length; i++)
			{
				// The "x2" format gives two lowercase hex digits per byte, so the 16-byte MD5
				// becomes 32 characters.
				sbuilder.Append(hashByte[i].ToString("x2"));
			}

			return sbuilder.ToString();
		}

		public static string PelvedexEscapeReplace( string org )
		{
			// Replaces literal two-character pairs with control characters, so "a\tb" written with
			// a real backslash becomes a, TAB, b.
			return org.Replace( "\\a", "\x07" ).Replace( "\\v", "\x0b" ).Replace( "\\b", "\x08" ).Replace( "\\t", "\x09" ).Replace( "\\n", "\x0a" );
		}
	}
}
