/*
 * Uses the same layout as XXP_LINEDASH_V5_SinglePlayStartToS with one extra unsigned 32-bit
 * rareItemType placed between the play count and the item code list. The encoding is the optional
 * message ID, user number, play count, rareItemType, then a big-endian four-byte count and the
 * 64-bit item codes. Because the extra field comes before the list, reading this data with the
 * other layout would take rareItemType as the list count. The distinct nMsgID checked in Load
 * prevents that mix-up when the header is present.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_SingleRareitemPlayStartToS : XDR.IMessage
{
	public const int nMsgID = 83840602;
	private bool bSubMessageFlag;
	public System.Int64 userNo;
	public System.UInt32 playCount;
	public System.UInt32 rareItemType;
	public List<Int64> buyGameItemCodeList = new List<Int64>();

	public XXP_LINEDASH_V5_SingleRareitemPlayStartToS() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_SingleRareitemPlayStartToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetLongLength(userNo);
			length += Serializer.GetUIntLength(playCount);
			length += Serializer.GetUIntLength(rareItemType);
			length += 4; // buyGameItemCodeList.Count
			foreach (Int64 item in buyGameItemCodeList)
			{
			length += Serializer.GetLongLength(item);
			}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, playCount);
		// rareItemType must stay between playCount and the list count here, in GetLength and in
		// Load.
		Serializer.SaveUInt(stream, rareItemType);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 item in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_SingleRareitemPlayStartToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		playCount = Serializer.LoadUInt(stream);
		rareItemType = Serializer.LoadUInt(stream);
		// Cleared before reading, so only codes from this stream remain.
		buyGameItemCodeList.Clear();
		int nBuyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nBuyGameItemCodeListCount; i++)
		{
			// Each code is read with the long helper, mirroring SaveLong in Save.
			System.Int64 item = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(item);
		}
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
