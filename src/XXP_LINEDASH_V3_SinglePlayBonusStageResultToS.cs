/*
 * Carries a 64-bit user number and a completion flag. They are written through SaveLong and
 * SaveBoolean after an optional big-endian message ID and read back in the same order.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayBonusStageResultToS : IMessage
{

	public const int nMsgID = 125486346;
	/// <summary>
	/// Starts false, so by default GetLength includes the ID header and Load demands it. A writer
	/// and a reader with different settings would misread the first 4 bytes.
	/// </summary>
	private bool bSubMessageFlag;

	public Int64  userNo;
	public bool  isComplete;

	public XXP_LINEDASH_V3_SinglePlayBonusStageResultToS() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayBonusStageResultToS";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetLongLength( userNo );
		nSize += Serializer.GetBooleanLength( isComplete );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveBoolean(stream, isComplete);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			// The fields are read only after this ID check passes.
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayBonusStageResultToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		isComplete = Serializer.LoadBoolean(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
