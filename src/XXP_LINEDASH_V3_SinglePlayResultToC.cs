/*
 * Holds a single-play result: an error code, score and reward values, bonus and event rates, a
 * best score, a string-to-int map, a restart flag and a nested XXP_LINEDASH_V2_MyInfo message.
 * GetLength, Save and Load all process them in one wire order, which puts doRestart before myInfo
 * even though the fields are declared the other way round. The map is framed by a 4-byte
 * big-endian count and UTF-8 keys, and Load clears it before refilling. As in the other messages,
 * the sub-message flag decides whether a big-endian ID header comes first.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayResultToC : IMessage
{

	public const int nMsgID = 116140890;
	private bool bSubMessageFlag;

	public int  errCode;
	public UInt32  score;
	public UInt32  rewardCoin;
	public UInt32  rewardExp;
	public UInt32  bonusScore;
	/// <summary>
	/// bonusScoreRate is a single byte, unlike the other rate fields, and is written with SaveByte.
	/// </summary>
	public byte  bonusScoreRate;
	public UInt32  itemBonusScore;
	public UInt32  itemBonusScoreRate;
	public UInt32  bestScore;
	public UInt32  eventBonusScoreRate;
	public UInt32  eventBonusExpRate;
	public UInt32  eventBonusCoinRate;
	public Dictionary<string, int>  extraData = new Dictionary<string, int>();
	public XXP_LINEDASH_V2_MyInfo  myInfo = new XXP_LINEDASH_V2_MyInfo();
	public bool  doRestart;

	public XXP_LINEDASH_V3_SinglePlayResultToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayResultToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetIntLength( errCode );
		nSize += Serializer.GetUIntLength( score );
		nSize += Serializer.GetUIntLength( rewardCoin );
		nSize += Serializer.GetUIntLength( rewardExp );
		nSize += Serializer.GetUIntLength( bonusScore );
		nSize += Serializer.GetByteLength( bonusScoreRate );
		nSize += Serializer.GetUIntLength( itemBonusScore );
		nSize += Serializer.GetUIntLength( itemBonusScoreRate );
		nSize += Serializer.GetUIntLength( bestScore );
		nSize += Serializer.GetUIntLength( eventBonusScoreRate );
		nSize += Serializer.GetUIntLength( eventBonusExpRate );
		nSize += Serializer.GetUIntLength( eventBonusCoinRate );
		// Four bytes for the map's entry count. With two keys, this part is 4 plus each key's
		// UTF-8 string length and int length.
		nSize += 4;
		foreach (KeyValuePair<string, int> kvp in extraData) {
			nSize += Serializer.GetStringLength( kvp.Key, "utf-8" );
			nSize += Serializer.GetIntLength( kvp.Value );
		}
		// Counted before myInfo to match Save and Load, which handle doRestart ahead of the nested
		// message.
		nSize += Serializer.GetBooleanLength( doRestart );
		nSize += Serializer.GetMessageLength( myInfo );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, rewardCoin);
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, bonusScore);
		Serializer.SaveByte(stream, bonusScoreRate);
		Serializer.SaveUInt(stream, itemBonusScore);
		Serializer.SaveUInt(stream, itemBonusScoreRate);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveUInt(stream, eventBonusScoreRate);
		Serializer.SaveUInt(stream, eventBonusExpRate);
		Serializer.SaveUInt(stream, eventBonusCoinRate);
		// The count is written raw through BinaryWriter after HostToNetworkOrder, not through the
		// Serializer, so it is always 4 bytes and big-endian.
		stream.Write(IPAddress.HostToNetworkOrder(extraData.Count));
		foreach (KeyValuePair<string, int> kvp in extraData) {
			Serializer.SaveString(stream, kvp.Key, "utf-8");
			Serializer.SaveInt(stream, kvp.Value);
		}
		Serializer.SaveBoolean(stream, doRestart);
		Serializer.SaveMessage(stream, myInfo);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayResultToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		score = Serializer.LoadUInt(stream);
		rewardCoin = Serializer.LoadUInt(stream);
		rewardExp = Serializer.LoadUInt(stream);
		bonusScore = Serializer.LoadUInt(stream);
		bonusScoreRate = Serializer.LoadByte(stream);
		itemBonusScore = Serializer.LoadUInt(stream);
		itemBonusScoreRate = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
		eventBonusScoreRate = Serializer.LoadUInt(stream);
		eventBonusExpRate = Serializer.LoadUInt(stream);
		eventBonusCoinRate = Serializer.LoadUInt(stream);
		extraData.Clear();
		int extraDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int extraDataIndex=0; extraDataIndex<extraDataCount; ++extraDataIndex) {
			string extraDataKey = Serializer.LoadString(stream, "utf-8");
			int extraDataValue = Serializer.LoadInt(stream);
			// A key that appears twice in the stream makes Dictionary.Add throw ArgumentException.
			// The map is then left partly filled, and doRestart and myInfo are never read.
			extraData.Add(extraDataKey, extraDataValue);
		}
		doRestart = Serializer.LoadBoolean(stream);
		// myInfo is read last, into the existing instance held by the field.
		Serializer.LoadMessage(stream, myInfo);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
