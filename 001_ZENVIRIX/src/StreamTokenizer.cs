/*
 * Turns text read line by line into Value, Quote and Comma tokens. Pending text is flushed as a
 * Value before each quote or comma and at the end, so a,"b,c" yields Value a, Comma, Quote, Value
 * b, Comma, Value c, Quote.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class StreamTokenizer : IEnumerable<Token>
{
	TextReader _reader;

	public StreamTokenizer(TextReader reader)
	{
		_reader = reader;
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public IEnumerator<Token> GetEnumerator()
	{
		var strBuilder = new StringBuilder();

		string line;
		while ((line = _reader.ReadLine()) != null)
		{
			var lineToRead = line;
			for (int index = 0; index < lineToRead.Length; index++)
			{
				var letter = lineToRead[index];
				switch (letter)
				{
				case '"':
				// Single and double quotes both produce a Quote token, so either one toggles
				// quoting in the parser.
				case '\'':
					if (strBuilder.Length > 0)
					{
						yield return new Token(TokenType.Value, strBuilder.ToString());
						strBuilder.Length = 0;
					}
					yield return new Token(TokenType.Quote, letter.ToString());
					break;
				case ',':
					if (strBuilder.Length > 0)
					{
						yield return new Token(TokenType.Value, strBuilder.ToString());
						strBuilder.Length = 0;
					}
					yield return new Token(TokenType.Comma, letter.ToString());
					break;
				default:
					strBuilder.Append(letter);
					break;
				}
			}
		}

		if (strBuilder.Length > 0)
		{
			yield return new Token(TokenType.Value, strBuilder.ToString());
		}
	}
}
