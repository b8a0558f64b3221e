/*
 * Splits CSV text into field strings by walking StreamTokenizer tokens. A comma outside quotes
 * ends the current field, and a comma inside quotes is kept as text. Quote marks only toggle the
 * quoted state and never reach the output.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;

public class CsvParser : IEnumerable<string>
{
	StreamTokenizer _tokenizer;

	public CsvParser(Stream data)
	{
		_tokenizer = new StreamTokenizer(new StreamReader(data));
	}

	public CsvParser(string data)
	{
		_tokenizer = new StreamTokenizer(new StringReader(data));
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public IEnumerator<string> GetEnumerator()
	{
		var inQuote = false;
		var result = new StringBuilder();

		foreach (var token in _tokenizer)
		{
			switch (token.Type)
			{
			case TokenType.Comma:
				if (inQuote)
				{
					result.Append(token.Value);
				}
				else
				{
					yield return result.ToString();
					result.Length = 0;
				}
				break;
			case TokenType.Quote:
				inQuote = !inQuote;
				break;
			case TokenType.Value:
				result.Append(token.Value);
				break;
			default:
				throw new InvalidOperationException("Unknown token type: " + token.Type);
			}
		}

		// A trailing comma leaves the builder empty, so "a," yields only "a", while "a,,b" yields
		// "a", "" and "b".
		if (result.Length > 0)
		{
			yield return result.ToString();
		}
	}
}
