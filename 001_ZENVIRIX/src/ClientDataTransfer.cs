using System;
using System.IO;


/// <summary>
/// 데이터 전송 작업 기본 class
/// 전송을 위한 rpc 조작 이외에는 사용되지 않으며 직접 사용하지 않고 상속 class
/// 이 객체를 상속 받아 전송을 위하여 수행할 작업을 정의한다.
/// </summary>
public abstract class ClientDataTransfer : IDisposable
{
	#region memberData

	protected BroadcastRpc.Client m_rpc = null;

	protected Stream m_readStream = null;

	/// <summary>
	/// Nothing in these classes clears this flag, so one failure stops every later send.
	/// </summary>
	protected bool m_errorDetected;

	#endregion

	#region interface

	/// <summary>
	/// 상속받은 class에서 데이터 전송 수행시 한번만 수행되어야 하는 작업을 시실 시킨다.
	/// </summary>
	/// <returns></returns>
	public abstract bool Begin();

	/// <summary>
	/// 데이터 전송을 실행시킨다.
	/// </summary>
	/// <returns>전송할 데이터가 있는 경우 true 전송할 데이터가 없는 경우에는 false를 리턴한다. </returns>
	public abstract bool Transfer();

	#endregion

	public ClientDataTransfer()
	{
		this.m_errorDetected = false;
		// The rpc client is taken at construction, so Rpc.Instance must be ready before a transfer
		// is created.
		this.m_rpc = Rpc.Instance.BroadcastRpc;
	}

	#region IDisposable
	public virtual void Dispose()
	{
		this.streamClose();
	}

	#endregion

	#region privatemethod

	/// <summary>
	/// stream을 닫는다.
	/// 파일등 stream 을 사용하여 작업을 수행하는 task 가 작업을 종료하는 경우 stream을 닫아야하며 이 행위를 수행한다.
	/// </summary>
	protected virtual void streamClose()
	{
		// The reference is dropped even if Close throws, so a second Dispose does nothing.
		if (null != this.m_readStream)
		{
			try
			{
				this.m_readStream.Close();
				this.m_readStream.Dispose();
				this.m_readStream = null;
			}
			catch
			{
				this.m_readStream = null;
			}
		}
	}

	#endregion

}
