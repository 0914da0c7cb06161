/*
 * Describes a sellable in-game item (code, type byte, level limit and price) and a shop reply that
 * carries a list of such items. The shop reply writes the item count as a 4-byte big-endian int,
 * then writes each item through XDR.Translator.Serializer.SaveMessage. Its Load reads the count,
 * builds a fresh XXP_LINEDASH_GameItemInfo for each entry and fills it with LoadMessage. Both
 * classes keep GetLength, Save and Load in the same field order, and each checks its own message
 * ID on Load unless it is marked as a sub-message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// DESC : 인 게임 아이템 정보
/// </summary>
public sealed class XXP_LINEDASH_GameItemInfo : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 215656890;



	// 인 게임 아이템 정보
	private bool bSubMessageFlag;
	public long itemCode;


	/// <summary>
	/// DESC : 인 게임 아이템 타입( 4 : 하트, 5 : 휴지 )
	/// </summary>
	public byte itemType;


	/// <summary>
	/// DESC : 레벨 제한
	/// </summary>
	public byte lvLimit;


	/// <summary>
	/// DESC : 가격(C)
	/// </summary>
	public uint price;



	public XXP_LINEDASH_GameItemInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_GameItemInfo";
	}
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 인 게임 아이템 정보
		senderLen += XDR.Translator.Serializer.GetLongLength(itemCode);


		// itemType and lvLimit are single bytes, so each can only hold values from 0 to 255.
		senderLen += XDR.Translator.Serializer.GetByteLength(itemType);


		senderLen += XDR.Translator.Serializer.GetByteLength(lvLimit);


		senderLen += XDR.Translator.Serializer.GetUIntLength(price);


		return senderLen;
	}
	public override void Save(BinaryWriter stream)
	{
		// sender message
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 인 게임 아이템 정보
		XDR.Translator.Serializer.SaveLong(stream, itemCode);

		// The two bytes sit between itemCode and price, and Load reads them back in this same
		// order.
		XDR.Translator.Serializer.SaveByte(stream, itemType);

		XDR.Translator.Serializer.SaveByte(stream, lvLimit);

		XDR.Translator.Serializer.SaveUInt(stream, price);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_GameItemInfo.Load() - Invalid message identifier");
			}
		}

		// 인 게임 아이템 정보
		itemCode = XDR.Translator.Serializer.LoadLong(stream);

		itemType = XDR.Translator.Serializer.LoadByte(stream);

		lvLimit = XDR.Translator.Serializer.LoadByte(stream);

		price = XDR.Translator.Serializer.LoadUInt(stream);

	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

/// <summary>
/// DESC : 노멀 게임 아이템 상점 목록 응답
/// </summary>
public sealed class XXP_LINEDASH_GameItemShopToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 34898314;



	private bool bSubMessageFlag;
	/// <summary>
	/// The field initializer means Save and GetLength never see a null list. An empty list still
	/// writes its 4-byte count of zero.
	/// </summary>
	public List<XXP_LINEDASH_GameItemInfo> saleGameItemList = new List<XXP_LINEDASH_GameItemInfo>();



	public XXP_LINEDASH_GameItemShopToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_GameItemShopToC";
	}
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// saleGameItemList
		senderLen += 4;
		// The 4 added just above is the count prefix that Save writes with stream.Write(int), and
		// each element then adds its own nested length. With two items the result is the ID
		// length, plus 4, plus the lengths of both items.
		foreach (XDR.IMessage saleGameItemList_t in saleGameItemList)
		{
			senderLen += XDR.Translator.Serializer.GetMessageLength(saleGameItemList_t); // loop value
		}


		return senderLen;
	}
	public override void Save(BinaryWriter stream)
	{
		// sender message
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// saleGameItemList
		stream.Write(IPAddress.HostToNetworkOrder(saleGameItemList.Count));
		// Elements are written in list order, which is also the order in which Load rebuilds them.
		foreach (XDR.IMessage saleGameItemList_t in saleGameItemList)
		{
			XDR.Translator.Serializer.SaveMessage(stream, saleGameItemList_t);
		}


	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_GameItemShopToC.Load() - Invalid message identifier");
			}
		}

		// saleGameItemList
		saleGameItemList.Clear();
		// The Clear() above makes Load replace earlier contents rather than append to them. A
		// count of zero or below skips the loop and leaves the list empty.
		int saleGameItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < saleGameItemListCount; i++)
		{
			XXP_LINEDASH_GameItemInfo saleGameItemList_t;
			// A new object is created for each entry, so every list element is independent and
			// none reuses a previously loaded item.
			saleGameItemList_t = new XXP_LINEDASH_GameItemInfo();
			XDR.Translator.Serializer.LoadMessage(stream, saleGameItemList_t);
			saleGameItemList.Add(saleGameItemList_t);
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
};
