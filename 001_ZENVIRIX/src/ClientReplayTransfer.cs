using System;
using System.IO;

/// <summary>
/// 뉴비리플레이 데이터 전송
/// </summary>
public class ClientReplayTransfer : ClientDataTransfer
{
	#region member

	/// <summary>
	/// rpc로 전송하는 데이터의 크기.
	/// 데이터 stream을 열어서 파일의 끝까지 읽은 다음 rpc 로 전송하는 경우에는 열어서 읽는 작업 자체의 문제점은 없지만
	/// rpc로 전송시 한번에 데이터의 단위가 0x7fff 를 초과하면 stack overflow 가 발생하기 때문에 이에 대비한 작업을 해야하게 된다.
	/// </summary>
	private const int cnst_ChunkSize = 30 * 1024;

	private BinaryReader m_binary = null;

	private long m_txid;

	private long m_when;

	private int m_total;

	private int m_sent;

	#endregion

	public ClientReplayTransfer(BattleRecord br)
	{
		this.m_txid = br.BasicInfo.RoomNo;
		this.m_when = br.BasicInfo.SaveTimeString;
		FileInfo finfo = new FileInfo(br.GetReplayPath());
		this.m_total = (int)finfo.Length;
		this.m_sent = 0;
		this.m_binary = new BinaryReader(finfo.OpenRead());
		this.m_readStream = this.m_binary.BaseStream;
	}

	#region privatemethod

	protected override void streamClose()
	{
		// m_readStream is the reader's BaseStream, so the base closes the file before the reader
		// is closed.
		base.streamClose();
		try
		{
			if (null != this.m_binary)
			{
				this.m_binary.Close();
				this.m_binary = null;
			}
		}
		catch
		{
			this.m_binary = null;
		}
	}
	#endregion

	#region ClientDataTransfer Memebr

	public override bool Begin()
	{
		try
		{
			this.m_rpc.TransferBegin(this.m_txid, this.m_when, this.m_total, new System.Action<System.Exception>((Action) => 
			{
				// The flag only goes from false to true; a later call with a null exception leaves
				// an earlier failure in place.
				if (true !=this.m_errorDetected)
				{
					this.m_errorDetected = ((null == Action) ? false : true);
				}
			}));
		}
		catch
		{
			this.m_errorDetected = true;
			return false;
		}
		return true;
	}

	public override bool Transfer()
	{
		if (false == this.transferImpl())
		{
			return false;
		}
		return true;
	}
	#endregion

	#region Implement

	private bool transferImpl()
	{
		if (true == this.m_errorDetected)
		{
			return false;
		}
		try
		{
			// A chunk is the smaller of the remaining bytes and 30720, below 0x7fff. For example,
			// 70000 bytes go as 30720, 30720 and 8560.
			int length = (this.m_total - this.m_sent) < ClientReplayTransfer.cnst_ChunkSize ? (this.m_total - this.m_sent) : ClientReplayTransfer.cnst_ChunkSize;
			if(0 < length)
			{
				byte[] b = this.m_binary.ReadBytes(length);
				this.m_rpc.TransferData(this.m_txid, b);
				this.m_sent += b.Length;
				if(this.m_sent >= this.m_total)
				{
					// An empty array marks the end of the replay; an empty file sends only this.
					this.m_rpc.TransferData(this.m_txid, new byte[0]);
					return false;
				}
			}
			else 
			{
				this.m_rpc.TransferData(this.m_txid, new byte[0]);
				return false;
			}
		}
		catch
		{
			this.m_errorDetected = true;
			return false;
		}
		return true;
	}
	#endregion

}
