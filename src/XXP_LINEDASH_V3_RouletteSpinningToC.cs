/*
 * Converts a reply made of an error code, a byte index and two unsigned balances to and from a
 * binary stream. After the optional ID header, Save writes errCode, resultNumberIndex, cash and
 * coin in that order, Load reads them back in the same order, and GetLength adds the same four
 * sizes. The values are positional, so the order is the whole contract between the two sides.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_RouletteSpinningToC : XDR.IMessage
{

	public const int nMsgID = 56490218;
	private bool bSubMessageFlag;
	/// <summary>
	/// The error code is signed, unlike the balances, and goes through SaveInt and LoadInt rather
	/// than the UInt variants.
	/// </summary>
	public int errCode;
	/// <summary>
	/// Stored as a byte, so the index can only be 0 to 255.
	/// </summary>
	public byte resultNumberIndex;
	public uint cash;
	public uint coin;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteSpinningToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteSpinningToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteSpinningToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteSpinningToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetIntLength(this.errCode);
		nLen += XDR.Translator.Serializer.GetByteLength(this.resultNumberIndex);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.cash);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.coin);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteSpinningToC.nMsgID));

		// The writes must stay in the same sequence as the reads in Load, since a swap would
		// silently exchange values of the same width.
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveByte(stream, this.resultNumberIndex);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
		XDR.Translator.Serializer.SaveUInt(stream, this.coin);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteSpinningToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteSpinningToC.Load() - Invalid message identifier");
		}

		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.resultNumberIndex = XDR.Translator.Serializer.LoadByte(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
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

} // class XXP_LINEDASH_V3_RouletteSpinningToC
