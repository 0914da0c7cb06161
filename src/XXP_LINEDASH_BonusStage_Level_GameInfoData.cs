/*
 * Holds five unsigned 16-bit values and converts them to and from a binary stream through the
 * IMessage overrides. GetLength, Save and Load walk the fields in the same order, so the reported
 * size, the written bytes and the read bytes stay in step. The sub-message flag decides whether a
 * big-endian message ID comes before the values. It is false after construction and must be set
 * the same way on the writing and reading sides.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_BonusStage_Level_GameInfoData : IMessage
{

	public const int nMsgID = 86954298;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the message ID header.
	/// </summary>
	private bool bSubMessageFlag;

	public UInt16  bossHP;
	public UInt16  bossBombGoalBlocks;
	public UInt16  mrsBossHP;
	public UInt16  mrsBossAttackBlocks;
	public UInt16  mrsBossAttackPeriod;

	public XXP_LINEDASH_BonusStage_Level_GameInfoData() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_BonusStage_Level_GameInfoData";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetUShortLength( bossHP );
		nSize += Serializer.GetUShortLength( bossBombGoalBlocks );
		nSize += Serializer.GetUShortLength( mrsBossHP );
		nSize += Serializer.GetUShortLength( mrsBossAttackBlocks );
		nSize += Serializer.GetUShortLength( mrsBossAttackPeriod );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveUShort(stream, bossHP);
		Serializer.SaveUShort(stream, bossBombGoalBlocks);
		Serializer.SaveUShort(stream, mrsBossHP);
		Serializer.SaveUShort(stream, mrsBossAttackBlocks);
		Serializer.SaveUShort(stream, mrsBossAttackPeriod);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			// A leading ID other than nMsgID stops the read with an XDRException before any field
			// is changed.
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_BonusStage_Level_GameInfoData.Load() - Invalid message identifier");
			}
		}
		bossHP = Serializer.LoadUShort(stream);
		bossBombGoalBlocks = Serializer.LoadUShort(stream);
		mrsBossHP = Serializer.LoadUShort(stream);
		mrsBossAttackBlocks = Serializer.LoadUShort(stream);
		mrsBossAttackPeriod = Serializer.LoadUShort(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
