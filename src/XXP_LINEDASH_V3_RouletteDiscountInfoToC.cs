/*
 * Converts four single-byte fields, two betting values and their discounted counterparts, to and
 * from a binary stream. After the optional ID header, Save writes and Load reads them in one fixed
 * order: bettingCash, bettingCoin, discountBettingCash, discountBettingCoin. GetLength adds the
 * same four entries. Because the fields carry no tags, any reordering must change Save and Load
 * together.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_RouletteDiscountInfoToC : XDR.IMessage
{

	public const int nMsgID = 265577594;
	private bool bSubMessageFlag;
	/// <summary>
	/// Each of these holds 0 to 255. Assigning a larger int needs an explicit cast, which keeps
	/// only the low eight bits (300 becomes 44).
	/// </summary>
	public byte bettingCash;
	public byte bettingCoin;
	public byte discountBettingCash;
	public byte discountBettingCoin;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteDiscountInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteDiscountInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteDiscountInfoToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteDiscountInfoToC.nMsgID);

		// The total adds whatever GetByteLength reports for each field, so it follows the
		// serializer's encoding rather than any size fixed in this class.
		nLen += XDR.Translator.Serializer.GetByteLength(this.bettingCash);
		nLen += XDR.Translator.Serializer.GetByteLength(this.bettingCoin);
		nLen += XDR.Translator.Serializer.GetByteLength(this.discountBettingCash);
		nLen += XDR.Translator.Serializer.GetByteLength(this.discountBettingCoin);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteDiscountInfoToC.nMsgID));

		// These four writes define the wire layout. Swapping any two of them without changing Load
		// would make the reader put each value into the wrong field.
		XDR.Translator.Serializer.SaveByte(stream, this.bettingCash);
		XDR.Translator.Serializer.SaveByte(stream, this.bettingCoin);
		XDR.Translator.Serializer.SaveByte(stream, this.discountBettingCash);
		XDR.Translator.Serializer.SaveByte(stream, this.discountBettingCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteDiscountInfoToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteDiscountInfoToC.Load() - Invalid message identifier");
		}

		this.bettingCash = XDR.Translator.Serializer.LoadByte(stream);
		this.bettingCoin = XDR.Translator.Serializer.LoadByte(stream);
		this.discountBettingCash = XDR.Translator.Serializer.LoadByte(stream);
		this.discountBettingCoin = XDR.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_RouletteDiscountInfoToC
