/*
 * Holds level-up results: the level, reward type and amount, bonus rate and time, cash, coin and
 * hp, serialized in that order after an optional big-endian message ID. Byte fields use SaveByte,
 * 32-bit fields use SaveUInt and hp uses SaveUShort. GetLength adds the matching Get...Length for
 * each field, so the length it reports lines up with what Save writes.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayLvUpResultToC : IMessage
{

	public const int nMsgID = 42618538;
	private bool bSubMessageFlag;

	/// <summary>
	/// lv, lvUpBonusRate and lvUpBouusTime are single bytes, so each holds only 0 to 255.
	/// </summary>
	public byte  lv;
	public UInt32  lvUpRewardType;
	public UInt32  lvUpRewardAmount;
	public byte  lvUpBonusRate;
	public byte  lvUpBouusTime;
	public UInt32  cash;
	public UInt32  coin;
	public UInt16  hp;

	public XXP_LINEDASH_V3_SinglePlayLvUpResultToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayLvUpResultToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetByteLength( lv );
		nSize += Serializer.GetUIntLength( lvUpRewardType );
		nSize += Serializer.GetUIntLength( lvUpRewardAmount );
		nSize += Serializer.GetByteLength( lvUpBonusRate );
		nSize += Serializer.GetByteLength( lvUpBouusTime );
		nSize += Serializer.GetUIntLength( cash );
		nSize += Serializer.GetUIntLength( coin );
		nSize += Serializer.GetUShortLength( hp );
		return nSize;
	}
	/// <summary>
	/// Any new field must go into GetLength, Save and Load at the same position. Otherwise every
	/// later field lands in the wrong place on the reading side.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveByte(stream, lv);
		Serializer.SaveUInt(stream, lvUpRewardType);
		Serializer.SaveUInt(stream, lvUpRewardAmount);
		Serializer.SaveByte(stream, lvUpBonusRate);
		Serializer.SaveByte(stream, lvUpBouusTime);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, coin);
		Serializer.SaveUShort(stream, hp);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws before any field is read.
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayLvUpResultToC.Load() - Invalid message identifier");
			}
		}
		lv = Serializer.LoadByte(stream);
		lvUpRewardType = Serializer.LoadUInt(stream);
		lvUpRewardAmount = Serializer.LoadUInt(stream);
		lvUpBonusRate = Serializer.LoadByte(stream);
		lvUpBouusTime = Serializer.LoadByte(stream);
		cash = Serializer.LoadUInt(stream);
		coin = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
