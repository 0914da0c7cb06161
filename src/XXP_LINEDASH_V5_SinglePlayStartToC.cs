/*
 * Holds the data for starting a single play: an error code, HP state with remaining seconds, cash,
 * level, best score, play count, fairy values, two lists and a nested _LINEDASH_Level_GameInfoData
 * message. Each list is encoded as a four-byte big-endian count followed by its elements, written
 * with the 64-bit or the 16-bit helpers, and the nested message ends the encoding. GetLength, Save
 * and Load follow the same field order. Load clears both lists before refilling them, so a reused
 * instance holds only the values just read.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_SinglePlayStartToC : XDR.IMessage
{
	public const int nMsgID = 6301482;
	private bool bSubMessageFlag;
	public System.Int32 errCode;
	public System.Boolean isEnoughHP;
	public System.UInt16 hp;
	public System.UInt16 remainSec;
	public System.UInt32 cash;
	/// <summary>
	/// A single byte, so only values from 0 to 255 fit; GetLength uses the byte-length helper to
	/// match.
	/// </summary>
	public System.Byte lv;
	public System.UInt32 bestScore;
	public System.UInt32 playCount;
	public System.Int32 fairyId;
	public System.UInt32 fairyBonusBlockPoint;
	public List<Int64> buyGameItemCodeList = new List<Int64>();
	public List<System.UInt16> itemExposeTimeData = new List<System.UInt16>();
	/// <summary>
	/// Load reads into this existing instance, and it is the last thing written and read.
	/// </summary>
	public _LINEDASH_Level_GameInfoData lvGameInfoData = new _LINEDASH_Level_GameInfoData();

	public XXP_LINEDASH_V5_SinglePlayStartToC() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_SinglePlayStartToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetIntLength(errCode);
			length += Serializer.GetBooleanLength(isEnoughHP);
			length += Serializer.GetUShortLength(hp);
			length += Serializer.GetUShortLength(remainSec);
			length += Serializer.GetUIntLength(cash);
			length += Serializer.GetByteLength(lv);
			length += Serializer.GetUIntLength(bestScore);
			length += Serializer.GetUIntLength(playCount);
			length += Serializer.GetIntLength(fairyId);
			length += Serializer.GetUIntLength(fairyBonusBlockPoint);
			length += 4; // buyGameItemCodeList.Count
			// For example, three item codes add the 4-byte count prefix plus three long lengths.
			foreach (Int64 item in buyGameItemCodeList)
			{
			length += Serializer.GetLongLength(item);
			}
			length += 4; // itemExposeTimeData.Count
			foreach (System.UInt16 item in itemExposeTimeData)
			{
			length += Serializer.GetUShortLength(item);
			}
			length += Serializer.GetMessageLength(lvGameInfoData);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainSec);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveUInt(stream, playCount);
		Serializer.SaveInt(stream, fairyId);
		Serializer.SaveUInt(stream, fairyBonusBlockPoint);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 item in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, item);
		}
		// The second list follows right after the first, so Load must read all of the first list's
		// elements before it reads the second count.
		stream.Write(IPAddress.HostToNetworkOrder(itemExposeTimeData.Count));
		foreach (System.UInt16 item in itemExposeTimeData)
		{
			Serializer.SaveUShort(stream, item);
		}
		Serializer.SaveMessage(stream, lvGameInfoData);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_SinglePlayStartToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		isEnoughHP = Serializer.LoadBoolean(stream);
		hp = Serializer.LoadUShort(stream);
		remainSec = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		lv = Serializer.LoadByte(stream);
		bestScore = Serializer.LoadUInt(stream);
		playCount = Serializer.LoadUInt(stream);
		fairyId = Serializer.LoadInt(stream);
		fairyBonusBlockPoint = Serializer.LoadUInt(stream);
		buyGameItemCodeList.Clear();
		// This count must equal the number of longs that follow; otherwise every later field is
		// read from the wrong offset.
		int nBuyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nBuyGameItemCodeListCount; i++)
		{
			System.Int64 item = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(item);
		}
		itemExposeTimeData.Clear();
		int nItemExposeTimeDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nItemExposeTimeDataCount; i++)
		{
			// Elements are 16-bit, so values above 65535 cannot be carried.
			System.UInt16 item = Serializer.LoadUShort(stream);
			itemExposeTimeData.Add(item);
		}
		Serializer.LoadMessage(stream, lvGameInfoData);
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
