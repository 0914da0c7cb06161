using System.IO;

/// <summary>
/// One compressed entry of XXP_COMM_CompressMsgListToC: the id of the message it holds and that
/// message's bytes, zlib-compressed. It travels only inside the list, as a sub-message.
/// </summary>
public sealed class _COMM_CompressMsg : XDR.IMessage
{

	// It travels only inside the list, as a sub-message, so it has no id of its own.
	public const int nMsgID = 0;
	private bool bSubMessageFlag;
	public int nMsgId;
	public byte[] vecData = new byte[0];

	// Constructor
	public _COMM_CompressMsg()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return _COMM_CompressMsg.nMsgID;
	}

	public override string GetName()
	{
		return "_COMM_CompressMsg";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(_COMM_CompressMsg.nMsgID);

		nLen += XDR.Translator.Serializer.GetIntLength(this.nMsgId);
		nLen += 4;
		nLen += this.vecData.Length;

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(_COMM_CompressMsg.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, this.nMsgId);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecData.Length));
		stream.Write(this.vecData);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _COMM_CompressMsg.nMsgID)
				throw new XDR.XDRException("_COMM_CompressMsg.Load() - Invalid message identifier");
		}

		this.nMsgId = XDR.Translator.Serializer.LoadInt(stream);
		int lenVecData = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		this.vecData = stream.ReadBytes(lenVecData < 0 ? 0 : lenVecData);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class _COMM_CompressMsg
