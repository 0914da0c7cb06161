/*
 * Converts a message of level-up data to and from a binary stream. The fields are a byte level,
 * reward type and amount, a double bonus rate, a byte bonus time, cash and coin balances and a
 * ushort hp. After the optional ID header, they travel in declaration order with no tags, and
 * GetLength adds one size per field in that same order. Mixed widths mean any reordering in Save
 * and Load together changes the byte layout.
 */
using System.IO;

public sealed class XXP_LINEDASH_V4_SinglePlayLvUpResultToC : XDR.IMessage
{

	public const int nMsgID = 27579034;
	private bool bSubMessageFlag;
	public byte lv;
	public uint lvUpRewardType;
	public uint lvUpRewardAmount;
	/// <summary>
	/// The only floating-point field here; it goes through SaveDouble and LoadDouble and is counted
	/// with GetDoubleLength.
	/// </summary>
	public double lvUpBonusRate;
	public byte lvUpBouusTime;
	public uint cash;
	public uint coin;
	/// <summary>
	/// Sixteen-bit unsigned, so hp can hold 0 to 65535.
	/// </summary>
	public ushort hp;

	// Constructor				
	public XXP_LINEDASH_V4_SinglePlayLvUpResultToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V4_SinglePlayLvUpResultToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V4_SinglePlayLvUpResultToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V4_SinglePlayLvUpResultToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetByteLength(this.lv);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.lvUpRewardType);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.lvUpRewardAmount);
		nLen += XDR.Translator.Serializer.GetDoubleLength(this.lvUpBonusRate);
		nLen += XDR.Translator.Serializer.GetByteLength(this.lvUpBouusTime);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.cash);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.coin);
		// Each line here must have a matching write in Save. Leaving one out makes the length
		// disagree with the bytes actually written.
		nLen += XDR.Translator.Serializer.GetUShortLength(this.hp);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V4_SinglePlayLvUpResultToC.nMsgID));

		// The write order follows the field declarations exactly; Load below mirrors it one for
		// one.
		XDR.Translator.Serializer.SaveByte(stream, this.lv);
		XDR.Translator.Serializer.SaveUInt(stream, this.lvUpRewardType);
		XDR.Translator.Serializer.SaveUInt(stream, this.lvUpRewardAmount);
		XDR.Translator.Serializer.SaveDouble(stream, this.lvUpBonusRate);
		XDR.Translator.Serializer.SaveByte(stream, this.lvUpBouusTime);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
		XDR.Translator.Serializer.SaveUInt(stream, this.coin);
		XDR.Translator.Serializer.SaveUShort(stream, this.hp);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V4_SinglePlayLvUpResultToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V4_SinglePlayLvUpResultToC.Load() - Invalid message identifier");
		}

		// Reading stops after hp. Any bytes after it in the stream are left for whoever reads
		// next.
		this.lv = XDR.Translator.Serializer.LoadByte(stream);
		this.lvUpRewardType = XDR.Translator.Serializer.LoadUInt(stream);
		this.lvUpRewardAmount = XDR.Translator.Serializer.LoadUInt(stream);
		this.lvUpBonusRate = XDR.Translator.Serializer.LoadDouble(stream);
		this.lvUpBouusTime = XDR.Translator.Serializer.LoadByte(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
		this.coin = XDR.Translator.Serializer.LoadUInt(stream);
		this.hp = XDR.Translator.Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V4_SinglePlayLvUpResultToC
