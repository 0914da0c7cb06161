/*
 * Sends a 64-bit user number and a list of 64-bit item codes after an optional big-endian message
 * ID. The list is framed by its count as a 4-byte big-endian integer, followed by each code
 * through SaveLong. Load rebuilds the list from that count.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_SinglePlayBonusStageStartToS : IMessage
{

	public const int nMsgID = 253739498;
	private bool bSubMessageFlag;

	public Int64  userNo;
	public List<Int64>  buyGameItemCodeList = new List<Int64>();

	public XXP_LINEDASH_V3_SinglePlayBonusStageStartToS() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_SinglePlayBonusStageStartToS";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetLongLength( userNo );
		// Fixed 4 bytes for the count that Save writes with stream.Write on an int.
		nSize += 4;
		foreach (Int64 buyGameItemCodeListListElement in buyGameItemCodeList) {
			nSize += Serializer.GetLongLength( buyGameItemCodeListListElement );
		}
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveLong(stream, userNo);
		// The count is written with IPAddress.HostToNetworkOrder and read back with
		// NetworkToHostOrder, so both ends agree on byte order.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 buyGameItemCodeListListElement in buyGameItemCodeList) {
			Serializer.SaveLong(stream, buyGameItemCodeListListElement);
		}
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_SinglePlayBonusStageStartToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		// Clearing first makes Load replace, not append to, the codes from an earlier read.
		buyGameItemCodeList.Clear();
		int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int buyGameItemCodeListIndex=0; buyGameItemCodeListIndex<buyGameItemCodeListCount; ++buyGameItemCodeListIndex) {
			Int64 buyGameItemCodeListElement = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCodeListElement);
		}
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
