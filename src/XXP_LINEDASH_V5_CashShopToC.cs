/*
 * Carries the list of cash items on sale, encoded as a four-byte big-endian count followed by each
 * item through the shared message serializer. Save, Load and GetLength each handle the optional
 * message ID header first and then the list, in the same order.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_CashShopToC : XDR.IMessage
{
	public const int nMsgID = 60198282;
	private bool bSubMessageFlag;
	public List<XXP_LINEDASH_V5_CashItemInfo> saleCashItemList = new List<XXP_LINEDASH_V5_CashItemInfo>();

	public XXP_LINEDASH_V5_CashShopToC() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_CashShopToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += 4; // saleCashItemList.Count
			// Each item adds its own encoded size on top of the fixed count prefix, so an empty
			// list adds only the four count bytes.
			foreach (XDR.IMessage item in saleCashItemList)
			{
			length += Serializer.GetMessageLength(item);
			}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(saleCashItemList.Count));
		foreach (XXP_LINEDASH_V5_CashItemInfo item in saleCashItemList)
		{
			Serializer.SaveMessage(stream, item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_CashShopToC.Load() - Invalid message identifier");
			}
		}

		// Clearing first means that loading into a reused instance replaces the old list instead
		// of appending to it.
		saleCashItemList.Clear();
		int nSaleCashItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count reads no items and leaves the list empty.
		for (int i = 0; i < nSaleCashItemListCount; i++)
		{
			// A new item is created for each entry, so list elements never share state.
			XXP_LINEDASH_V5_CashItemInfo item = new XXP_LINEDASH_V5_CashItemInfo();
			Serializer.LoadMessage(stream, item);
			saleCashItemList.Add(item);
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
