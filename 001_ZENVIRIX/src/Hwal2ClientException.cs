/*
 * Exception for client-side failures that carries a Hwal2ClientErrorCode with the message and
 * inner exception. The constructor without a code sets it to None.
 */
using System;

public class Hwal2ClientException : Exception
{
	public Hwal2ClientException(string debugMessage = null, Exception innerException = null)
		: base(debugMessage, innerException)
	{
		ErrorCode = Hwal2ClientErrorCode.None;
	}
	
	public Hwal2ClientException(Hwal2ClientErrorCode errorCode, string debugMessage = null, Exception innerException = null)
		: base(debugMessage, innerException)
	{
		ErrorCode = errorCode;
	}

	public Hwal2ClientErrorCode ErrorCode { get; private set; }
}
