/*
 * Sends a flag and a one-byte mode value after an optional big-endian message ID. isEnableMode
 * goes out through SaveBoolean and modeType through SaveByte, and Load reads them back in that
 * same order.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_BonusStageNotiToC : IMessage
{

	public const int nMsgID = 180122394;
	/// <summary>
	/// False from the constructor, so a standalone message writes the ID header and Load expects
	/// it; call SetSubMessageFlag(true) before Save or Load to drop the header on both sides.
	/// </summary>
	private bool bSubMessageFlag;

	public bool  isEnableMode;
	public byte  modeType;

	public XXP_LINEDASH_V3_BonusStageNotiToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_BonusStageNotiToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetBooleanLength( isEnableMode );
		nSize += Serializer.GetByteLength( modeType );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveBoolean(stream, isEnableMode);
		Serializer.SaveByte(stream, modeType);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_BonusStageNotiToC.Load() - Invalid message identifier");
			}
		}
		isEnableMode = Serializer.LoadBoolean(stream);
		modeType = Serializer.LoadByte(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
