/*
 * Converts a request made of userNo and a one-byte chargeType to and from a binary stream. After
 * the optional ID header, the long comes first and the byte follows. Save, Load and GetLength
 * handle the two fields in the same order.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_RouletteSpinningToS : XDR.IMessage
{

	public const int nMsgID = 58364682;
	private bool bSubMessageFlag;
	public long userNo;
	/// <summary>
	/// One byte, so only values 0 to 255 can be sent.
	/// </summary>
	public byte chargeType;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteSpinningToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteSpinningToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteSpinningToS";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteSpinningToS.nMsgID);

		nLen += XDR.Translator.Serializer.GetLongLength(this.userNo);
		nLen += XDR.Translator.Serializer.GetByteLength(this.chargeType);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteSpinningToS.nMsgID));

		// The long is written before the byte; Load must read them in the same order or it will
		// misread both.
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveByte(stream, this.chargeType);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteSpinningToS.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteSpinningToS.Load() - Invalid message identifier");
		}

		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.chargeType = XDR.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_RouletteSpinningToS
