using System.IO;
using System.Net;

/// <summary>
/// DESC : 요청/응답 공통 헤더
/// </summary>
public sealed class XXP_LINEDASH_MainPlayStartToS : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 215361114;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	public long userNo;



	/// <summary>
	/// A new message starts as a top-level message, so Save writes the message ID first and Load
	/// expects it, unless SetSubMessageFlag(true) is called.
	/// </summary>
	public XXP_LINEDASH_MainPlayStartToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_MainPlayStartToS";
	}
	/// <summary>
	/// The length must match the bytes Save writes field for field. A top-level message counts the
	/// ID, a sub-message does not.
	/// </summary>
	public override int GetLength()
	{
		int senderLen = 0;
		// This must use the same flag test as Save and Load. Otherwise the computed length and the
		// written bytes disagree by the ID field.
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetLongLength(userNo);


		return senderLen;
	}
	public override void Save(BinaryWriter stream)
	{
		// sender message
		if (bSubMessageFlag == false)
		{
			// The ID is written as a raw 4-byte int in network order. Load reads it back with
			// ReadInt32 and NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 요청/응답 공통 헤더
		XDR.Translator.Serializer.SaveLong(stream, userNo);

	}
	/// <summary>
	/// Fields are read in the order Save writes them. Reordering either side shifts every later
	/// field.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID stops the read before any field is touched, so userNo keeps its
			// previous value.
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_MainPlayStartToS.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		userNo = XDR.Translator.Serializer.LoadLong(stream);

	}
	/// <summary>
	/// Set this before GetLength, Save or Load. All three branch on it, and mixing states gives a
	/// length that does not match the stream.
	/// </summary>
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
/// DESC : 메인 화면 시작 응답
/// </summary>
public sealed class XXP_LINEDASH_MainPlayStartToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 190156186;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	/// <summary>
	/// The header field here is a 4-byte errCode, while the request's header is an 8-byte userNo.
	/// Request and response layouts are not interchangeable.
	/// </summary>
	public int errCode;


	/// <summary>
	/// DESC : 인 게임 아이템 구매 가능 여부( 명예의 전당 )
	/// </summary>
	public bool enableGameItem;


	/// <summary>
	/// DESC : 레어 아이템 구매 가능 여부( 원스토아에서 상품 불러오는 기능 성공 여부 )
	/// </summary>
	public bool enableRareItem;


	/// <summary>
	/// DESC : 구매중인 레어 아이템 정보
	/// </summary>
	public XXP_LINEDASH_RareItemInfo rareItemInfo = new XXP_LINEDASH_RareItemInfo();



	public XXP_LINEDASH_MainPlayStartToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_MainPlayStartToC";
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


		senderLen += XDR.Translator.Serializer.GetBooleanLength(enableGameItem);


		senderLen += XDR.Translator.Serializer.GetBooleanLength(enableRareItem);


		// rareItemInfo is created on construction and is loaded in place, not replaced. Assigning
		// null makes the length and save calls receive null.
		senderLen += XDR.Translator.Serializer.GetMessageLength(rareItemInfo);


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

		XDR.Translator.Serializer.SaveBoolean(stream, enableGameItem);

		XDR.Translator.Serializer.SaveBoolean(stream, enableRareItem);

		// The nested message goes last. Its own sub-message flag decides whether its ID is written
		// here, so it must agree with how the peer reads it.
		XDR.Translator.Serializer.SaveMessage(stream, rareItemInfo);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_MainPlayStartToC.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		errCode = XDR.Translator.Serializer.LoadInt(stream);

		enableGameItem = XDR.Translator.Serializer.LoadBoolean(stream);

		enableRareItem = XDR.Translator.Serializer.LoadBoolean(stream);

		// Reads into the existing rareItemInfo instance. A caller holding a reference to it sees
		// the new values.
		XDR.Translator.Serializer.LoadMessage(stream, rareItemInfo);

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
