/*
 * Holds a result made of an error code, a completion flag, a string-to-int map and a nested
 * XXP_LINEDASH_V2_MyInfo message, and serializes them in that order. The map is framed by a 4-byte
 * big-endian count, followed by each key as a UTF-8 string and its int value. The nested message
 * is sized, written and read through the Serializer message helpers. Load empties the map before
 * filling it, so a reused instance does not keep earlier entries.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayBonusStageResultToC : IMessage
{

	public const int nMsgID = 100584522;
	private bool bSubMessageFlag;

	public int  errCode;
	public bool  isComplete;
	public Dictionary<string, int>  extraData = new Dictionary<string, int>();
	public XXP_LINEDASH_V2_MyInfo  myInfo = new XXP_LINEDASH_V2_MyInfo();

	public XXP_LINEDASH_V3_SinglePlayBonusStageResultToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayBonusStageResultToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetIntLength( errCode );
		nSize += Serializer.GetBooleanLength( isComplete );
		// The fixed 4 counts the map's entry count, which Save writes as a raw Int32 through
		// BinaryWriter.
		nSize += 4;
		foreach (KeyValuePair<string, int> kvp in extraData) {
			nSize += Serializer.GetStringLength( kvp.Key, "utf-8" );
			nSize += Serializer.GetIntLength( kvp.Value );
		}
		nSize += Serializer.GetMessageLength( myInfo );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveBoolean(stream, isComplete);
		stream.Write(IPAddress.HostToNetworkOrder(extraData.Count));
		foreach (KeyValuePair<string, int> kvp in extraData) {
			// Keys are written as UTF-8, the same encoding LoadString is given in Load.
			Serializer.SaveString(stream, kvp.Key, "utf-8");
			Serializer.SaveInt(stream, kvp.Value);
		}
		Serializer.SaveMessage(stream, myInfo);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayBonusStageResultToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		isComplete = Serializer.LoadBoolean(stream);
		extraData.Clear();
		int extraDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int extraDataIndex=0; extraDataIndex<extraDataCount; ++extraDataIndex) {
			string extraDataKey = Serializer.LoadString(stream, "utf-8");
			int extraDataValue = Serializer.LoadInt(stream);
			// Add throws ArgumentException if the same key arrives twice. A zero or negative count
			// skips the loop and leaves the map empty.
			extraData.Add(extraDataKey, extraDataValue);
		}
		Serializer.LoadMessage(stream, myInfo);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
