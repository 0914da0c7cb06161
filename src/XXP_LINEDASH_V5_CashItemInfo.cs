/*
 * Describes one purchasable cash item and converts it to and from a binary stream. GetLength adds
 * up the field sizes in the same order that Save writes the fields and Load reads them back, so a
 * field that is added or moved must change in all three methods. The sub-message flag decides
 * whether a leading message ID is part of the encoding. When the flag is false, Load rejects any
 * stream whose first four bytes do not match nMsgID.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_CashItemInfo : XDR.IMessage
{
	public const int nMsgID = 172609946;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the ID header; all three must see the same
	/// value, or the computed size and the read offsets stop matching what was written.
	/// </summary>
	private bool bSubMessageFlag;
	public System.Int64 itemCode;
	public System.String productID;
	public System.UInt16 count;
	public System.UInt16 bonusCount;
	public System.UInt16 cashBackBonusCount;
	public System.UInt16 bonusCoin;
	public System.Boolean isSale;
	public System.UInt32 priceJPY;
	public System.Double priceUSD;

	public XXP_LINEDASH_V5_CashItemInfo() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_CashItemInfo";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetLongLength(itemCode);
			length += Serializer.GetStringLength(productID, "utf-8");
			length += Serializer.GetUShortLength(count);
			length += Serializer.GetUShortLength(bonusCount);
			length += Serializer.GetUShortLength(cashBackBonusCount);
			length += Serializer.GetUShortLength(bonusCoin);
			length += Serializer.GetBooleanLength(isSale);
			length += Serializer.GetUIntLength(priceJPY);
			length += Serializer.GetDoubleLength(priceUSD);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			// The ID is converted to big-endian before it is written, and Load undoes this with
			// NetworkToHostOrder, so the header bytes are the same on any host.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, itemCode);
		Serializer.SaveString(stream, productID, "utf-8");
		Serializer.SaveUShort(stream, count);
		Serializer.SaveUShort(stream, bonusCount);
		Serializer.SaveUShort(stream, cashBackBonusCount);
		Serializer.SaveUShort(stream, bonusCoin);
		Serializer.SaveBoolean(stream, isSale);
		Serializer.SaveUInt(stream, priceJPY);
		Serializer.SaveDouble(stream, priceUSD);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// A mismatch throws before any field is read, so the fields keep their old values; the
			// four ID bytes have already been consumed from the stream.
			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_CashItemInfo.Load() - Invalid message identifier");
			}
		}

		// Fields are read in exactly the order Save wrote them and carry no tags, so reordering on
		// one side shifts every later field.
		itemCode = Serializer.LoadLong(stream);
		productID = Serializer.LoadString(stream, "utf-8");
		count = Serializer.LoadUShort(stream);
		bonusCount = Serializer.LoadUShort(stream);
		cashBackBonusCount = Serializer.LoadUShort(stream);
		bonusCoin = Serializer.LoadUShort(stream);
		isSale = Serializer.LoadBoolean(stream);
		priceJPY = Serializer.LoadUInt(stream);
		priceUSD = Serializer.LoadDouble(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
