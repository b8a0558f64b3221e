/// <summary>
/// One piece of table text that StreamTokenizer yields: its kind and its text.
/// </summary>
public class Token
{
	public TokenType Type { get; private set; }
	public string Value { get; private set; }

	public Token(TokenType type, string value)
	{
		Type = type;
		Value = value;
	}
}
