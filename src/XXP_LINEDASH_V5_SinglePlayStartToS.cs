/*
 * Carries a user number, a play count and a list of 64-bit item codes for starting a single play,
 * preceded by the message ID unless the sub-message flag is set. The list comes last as a
 * big-endian four-byte count followed by the codes, so GetLength adds 4 plus one long size per
 * code.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_SinglePlayStartToS : XDR.IMessage
{
	public const int nMsgID = 228512682;
	private bool bSubMessageFlag;
	public System.Int64 userNo;
	public System.UInt32 playCount;
	/// <summary>
	/// Duplicates are allowed, and the list is written exactly as held, in index order.
	/// </summary>
	public List<Int64> buyGameItemCodeList = new List<Int64>();

	public XXP_LINEDASH_V5_SinglePlayStartToS() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_SinglePlayStartToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetLongLength(userNo);
			length += Serializer.GetUIntLength(playCount);
			length += 4; // buyGameItemCodeList.Count
			foreach (Int64 item in buyGameItemCodeList)
			{
			length += Serializer.GetLongLength(item);
			}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, playCount);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 item in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_SinglePlayStartToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		playCount = Serializer.LoadUInt(stream);
		// Clearing first keeps codes from an earlier Load on the same instance out of the result;
		// a zero or negative count gives an empty list.
		buyGameItemCodeList.Clear();
		int nBuyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nBuyGameItemCodeListCount; i++)
		{
			System.Int64 item = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(item);
		}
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
