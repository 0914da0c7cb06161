/*
 * Defines a request carrying a user number and an item code, and a reply carrying an error code
 * and a cash amount, both encoded as XDR.IMessage records. Each class writes its message ID in
 * network byte order unless it is flagged as a sub-message, then writes its fields in a fixed
 * order. Load reads the same order and rejects a mismatched ID with XDR.XDRException. GetLength
 * must add up exactly the bytes Save emits, so a field added to one of the three methods must be
 * added to the other two at the same position.
 */
using System.IO;
using System.Net;

/// <summary>
/// DESC : 요청/응답 공통 헤더
/// </summary>
public sealed class XXP_LINEDASH_BuyRareItemToS : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 211385546;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	/// <summary>
	/// First field after the optional ID in both Save and Load, and its position must stay the same
	/// in both.
	/// </summary>
	public long userNo;


	/// <summary>
	/// DESC : 구매할 레어 아이템 코드
	/// </summary>
	public long itemCode;



	public XXP_LINEDASH_BuyRareItemToS()
	{
		// Starts false, so by default Save writes the ID and Load expects one.
		// SetSubMessageFlag(true) drops the ID from GetLength, Save and Load together.
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_BuyRareItemToS";
	}
	public override int GetLength()
	{
		int senderLen = 0;
		// The ID's length is counted only when Save will also write it, which keeps the returned
		// size equal to the bytes written.
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetLongLength(userNo);


		senderLen += XDR.Translator.Serializer.GetLongLength(itemCode);


		return senderLen;
	}
	public override void Save(BinaryWriter stream)
	{
		// sender message
		if (bSubMessageFlag == false)
		{
			// HostToNetworkOrder gives the ID a big-endian byte order whatever the host's
			// endianness, and Load reverses it with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 요청/응답 공통 헤더
		XDR.Translator.Serializer.SaveLong(stream, userNo);

		XDR.Translator.Serializer.SaveLong(stream, itemCode);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch means the stream holds a different message or is misaligned. Throwing
			// here stops Load before any field is overwritten.
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_BuyRareItemToS.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		userNo = XDR.Translator.Serializer.LoadLong(stream);

		itemCode = XDR.Translator.Serializer.LoadLong(stream);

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
/// DESC : 레어 아이템 구매 응답
/// </summary>
public sealed class XXP_LINEDASH_BuyRareItemToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 141329290;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	public int errCode;


	/// <summary>
	/// DESC : 보유 캐쉬
	/// </summary>
	public uint cash;



	public XXP_LINEDASH_BuyRareItemToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_BuyRareItemToC";
	}
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetIntLength(errCode);


		senderLen += XDR.Translator.Serializer.GetUIntLength(cash);


		return senderLen;
	}
	public override void Save(BinaryWriter stream)
	{
		// sender message
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 요청/응답 공통 헤더
		XDR.Translator.Serializer.SaveInt(stream, errCode);

		XDR.Translator.Serializer.SaveUInt(stream, cash);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_BuyRareItemToC.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		errCode = XDR.Translator.Serializer.LoadInt(stream);

		cash = XDR.Translator.Serializer.LoadUInt(stream);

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
