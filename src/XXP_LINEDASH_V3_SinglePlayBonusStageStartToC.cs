/*
 * Holds a start response: an error code, hp, remaining seconds, cash, a list of 64-bit item codes
 * and two nested level data messages, serialized in that order after an optional big-endian
 * message ID. The list travels as a 4-byte big-endian count followed by each element through
 * SaveLong. The two nested objects, a _LINEDASH_Level_GameInfoData and an
 * XXP_LINEDASH_BonusStage_Level_GameInfoData, are measured, written and read in place through the
 * Serializer message helpers, in the same order in all three methods.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayBonusStageStartToC : IMessage
{

	public const int nMsgID = 237300202;
	private bool bSubMessageFlag;

	public int  errCode;
	public UInt16  hp;
	public UInt16  remainSec;
	public UInt32  cash;
	/// <summary>
	/// Created empty with the object, so a new message sends a count of 0 and no elements.
	/// </summary>
	public List<Int64>  buyGameItemCodeList = new List<Int64>();
	public _LINEDASH_Level_GameInfoData  lvGameInfoData = new _LINEDASH_Level_GameInfoData();
	public XXP_LINEDASH_BonusStage_Level_GameInfoData  bonusStageLvGameInfoData = new XXP_LINEDASH_BonusStage_Level_GameInfoData();

	public XXP_LINEDASH_V3_SinglePlayBonusStageStartToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayBonusStageStartToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetIntLength( errCode );
		nSize += Serializer.GetUShortLength( hp );
		nSize += Serializer.GetUShortLength( remainSec );
		nSize += Serializer.GetUIntLength( cash );
		// Four bytes for the element count. With three codes, the list part is 4 plus the three
		// GetLongLength results.
		nSize += 4;
		foreach (Int64 buyGameItemCodeListListElement in buyGameItemCodeList) {
			nSize += Serializer.GetLongLength( buyGameItemCodeListListElement );
		}
		nSize += Serializer.GetMessageLength( lvGameInfoData );
		nSize += Serializer.GetMessageLength( bonusStageLvGameInfoData );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainSec);
		Serializer.SaveUInt(stream, cash);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 buyGameItemCodeListListElement in buyGameItemCodeList) {
			Serializer.SaveLong(stream, buyGameItemCodeListListElement);
		}
		Serializer.SaveMessage(stream, lvGameInfoData);
		Serializer.SaveMessage(stream, bonusStageLvGameInfoData);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayBonusStageStartToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		hp = Serializer.LoadUShort(stream);
		remainSec = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		// Cleared first so that loading into a reused message replaces the old codes instead of
		// appending. A zero or negative count leaves the list empty.
		buyGameItemCodeList.Clear();
		int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int buyGameItemCodeListIndex=0; buyGameItemCodeListIndex<buyGameItemCodeListCount; ++buyGameItemCodeListIndex) {
			Int64 buyGameItemCodeListElement = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCodeListElement);
		}
		// Both nested messages must be read in the order Save wrote them, level data before
		// bonus-stage data.
		Serializer.LoadMessage(stream, lvGameInfoData);
		Serializer.LoadMessage(stream, bonusStageLvGameInfoData);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
