/*
 * Reads and writes a batch of compressed entries on an XDR stream. The layout is an optional
 * message id, then a big-endian count, then each entry through the serializer. GetLength has to
 * add up the same parts that Save writes. The sub-message flag leaves out the id when this batch
 * travels inside another message.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// A batch of compressed messages. CaramelBehaviour.LoadMessages inflates each entry and decodes
/// it in place of the batch.
/// </summary>
public sealed class XXP_COMM_CompressMsgListToC : XDR.IMessage
{

	public const int nMsgID = 36998522;
	private bool bSubMessageFlag;
	public List<_COMM_CompressMsg> vecMsg = new List<_COMM_CompressMsg>();

	// Constructor
	public XXP_COMM_CompressMsgListToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_COMM_CompressMsgListToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_COMM_CompressMsgListToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_COMM_CompressMsgListToC.nMsgID);

		// These are the four bytes of the count. For example, two entries take 4 bytes plus each
		// entry's length, plus the id's length when this is not a sub-message.
		nLen += 4;
		foreach (_COMM_CompressMsg _obj in this.vecMsg)
			nLen += XDR.Translator.Serializer.GetMessageLength(_obj);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_COMM_CompressMsgListToC.nMsgID));

		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecMsg.Count));
		foreach (_COMM_CompressMsg _obj in this.vecMsg)
			XDR.Translator.Serializer.SaveMessage(stream, _obj);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong id throws before any entry is read, so the list keeps what it held before.
			if (nID != XXP_COMM_CompressMsgListToC.nMsgID)
				throw new XDR.XDRException("XXP_COMM_CompressMsgListToC.Load() - Invalid message identifier");
		}

		// Clearing first means a reused instance holds only the entries just read. A count of zero
		// or below leaves the list empty.
		this.vecMsg.Clear();
		int lenVecMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lenVecMsg; i++)
		{
			_COMM_CompressMsg _obj = new _COMM_CompressMsg();
			XDR.Translator.Serializer.LoadMessage(stream, _obj);
			this.vecMsg.Add(_obj);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_COMM_CompressMsgListToC
