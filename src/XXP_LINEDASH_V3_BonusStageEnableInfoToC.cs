/*
 * Carries two unsigned 16-bit counts, achiveRemoveBlocks and goalRemoveBlocks, and serializes them
 * in that order after an optional big-endian message ID. GetLength, Save and Load must list the
 * fields in the same order. Swapping two lines in only one of these methods would make the reader
 * put each value into the other field.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_BonusStageEnableInfoToC : IMessage
{

	public const int nMsgID = 14326906;
	private bool bSubMessageFlag;

	public UInt16  achiveRemoveBlocks;
	public UInt16  goalRemoveBlocks;

	public XXP_LINEDASH_V3_BonusStageEnableInfoToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_BonusStageEnableInfoToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetUShortLength( achiveRemoveBlocks );
		nSize += Serializer.GetUShortLength( goalRemoveBlocks );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveUShort(stream, achiveRemoveBlocks);
		Serializer.SaveUShort(stream, goalRemoveBlocks);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			// The ID is read as a 4-byte integer and converted from network to host byte order
			// before the check. A mismatch throws and leaves both fields untouched.
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_BonusStageEnableInfoToC.Load() - Invalid message identifier");
			}
		}
		achiveRemoveBlocks = Serializer.LoadUShort(stream);
		goalRemoveBlocks = Serializer.LoadUShort(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
