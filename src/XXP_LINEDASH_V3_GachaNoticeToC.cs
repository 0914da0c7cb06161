/*
 * Converts a message holding one unsigned value, coin, to and from a binary stream. An ID header
 * comes first unless the sub-message flag is set. Save and Load handle the same fields in the same
 * order, and GetLength sums them.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_GachaNoticeToC : XDR.IMessage
{

	public const int nMsgID = 211636842;
	private bool bSubMessageFlag;
	public uint coin;

	// Constructor				
	public XXP_LINEDASH_V3_GachaNoticeToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_GachaNoticeToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_GachaNoticeToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_GachaNoticeToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetUIntLength(this.coin);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_GachaNoticeToC.nMsgID));

		XDR.Translator.Serializer.SaveUInt(stream, this.coin);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// This read must mirror the write in Save: four bytes, converted back from network
			// order before the ID is compared.
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_GachaNoticeToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_GachaNoticeToC.Load() - Invalid message identifier");
		}

		this.coin = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_GachaNoticeToC
