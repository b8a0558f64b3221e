/// <summary>
/// Names three token kinds with implicit values: Comma 0, Quote 1, Value 2.
/// </summary>
public enum TokenType
{
	Comma ,
	Quote ,
	Value ,
	
}
