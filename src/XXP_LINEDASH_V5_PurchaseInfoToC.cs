/*
 * Holds four unsigned 32-bit balances, paid and free cash and paid and free HP, and encodes them
 * after the optional message ID. The four values are written and read in a fixed order with no
 * field tags, so GetLength, Save and Load must list them identically.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_PurchaseInfoToC : XDR.IMessage
{
	public const int nMsgID = 16678186;
	private bool bSubMessageFlag;
	public System.UInt32 paidCash;
	public System.UInt32 freeCash;
	public System.UInt32 paidHP;
	public System.UInt32 freeHP;

	public XXP_LINEDASH_V5_PurchaseInfoToC() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_PurchaseInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetUIntLength(paidCash);
			length += Serializer.GetUIntLength(freeCash);
			length += Serializer.GetUIntLength(paidHP);
			length += Serializer.GetUIntLength(freeHP);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The order on the wire is paidCash, freeCash, paidHP, freeHP, and Load assigns them back
		// in the same sequence.
		Serializer.SaveUInt(stream, paidCash);
		Serializer.SaveUInt(stream, freeCash);
		Serializer.SaveUInt(stream, paidHP);
		Serializer.SaveUInt(stream, freeHP);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// Thrown when the first four bytes, converted from network order, are not this
			// message's ID, for example when another message type was sent or the sub-message flag
			// does not match the writer's.
			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_PurchaseInfoToC.Load() - Invalid message identifier");
			}
		}

		paidCash = Serializer.LoadUInt(stream);
		freeCash = Serializer.LoadUInt(stream);
		paidHP = Serializer.LoadUInt(stream);
		freeHP = Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
