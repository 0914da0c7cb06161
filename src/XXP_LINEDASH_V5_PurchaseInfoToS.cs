/*
 * Carries a single 64-bit user number, preceded by the message ID unless the sub-message flag is
 * set.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_PurchaseInfoToS : XDR.IMessage
{
	public const int nMsgID = 19260698;
	private bool bSubMessageFlag;
	public System.Int64 userNo;

	public XXP_LINEDASH_V5_PurchaseInfoToS() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_PurchaseInfoToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			// Without the header, the encoded length is just the size of the user number.
			length += Serializer.GetLongLength(userNo);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// Any mismatch throws XDRException, and userNo keeps its previous value.
			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_PurchaseInfoToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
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
