/*
 * Serializes two byte counters, currentCounts then spinEnableCounts, after an optional
 * network-order message ID, and reads them back in the same order.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V3_RouletteEableInfoToC : IMessage
{

	public const int nMsgID = 267982874;
	private bool bSubMessageFlag;

	/// <summary>
	/// Each counter is a byte, so it holds 0 to 255. An int value needs an explicit narrowing cast
	/// before assignment, since C# does not narrow implicitly.
	/// </summary>
	public byte  currentCounts;
	public byte  spinEnableCounts;

	public XXP_LINEDASH_V3_RouletteEableInfoToC() {
		bSubMessageFlag = false;
	}
	public override int GetID() {
		return nMsgID;
	}
	public override string GetName() {
		return "XXP_LINEDASH_V3_RouletteEableInfoToC";
	}
	public override int GetLength() {
		int nSize = 0;
		if(!bSubMessageFlag) {
			 nSize += Serializer.GetIntLength( nMsgID );
		}
		nSize += Serializer.GetByteLength( currentCounts );
		nSize += Serializer.GetByteLength( spinEnableCounts );
		return nSize;
	}
	public override void Save(BinaryWriter stream) {
		if(!bSubMessageFlag) {
			// IPAddress.HostToNetworkOrder makes the ID big-endian whatever the host byte order,
			// matching the NetworkToHostOrder call in Load.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID ));
		}
		Serializer.SaveByte(stream, currentCounts);
		Serializer.SaveByte(stream, spinEnableCounts);
	}
	public override void Load(BinaryReader stream) {
		if(!bSubMessageFlag) {
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nRecvMsgID != nMsgID) {
				throw new XDRException("XXP_LINEDASH_V3_RouletteEableInfoToC.Load() - Invalid message identifier");
			}
		}
		currentCounts = Serializer.LoadByte(stream);
		spinEnableCounts = Serializer.LoadByte(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

}
