/*
 * Encodes the request that starts a single play and the reply to it. The request holds a user
 * number and a list of item codes. The reply holds an error code, HP state, cash, level, best
 * score, owned item codes, a nested level record and a list of exposure times. Both classes use
 * one layout: an optional 4-byte big-endian message ID, the scalar fields, then each list as a
 * 4-byte big-endian count followed by its elements. GetLength, Save and Load walk the fields in
 * the same order, so a field reordered in one method must be reordered in all three, or every
 * later field is read from the wrong offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// DESC : 요청/응답 공통 헤더
/// </summary>
public sealed class XXP_LINEDASH_SinglePlayStartToS : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 203988346;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	public long userNo;
	/// <summary>
	/// Sent as a count followed by one long per code. Duplicate codes are kept as separate entries,
	/// because nothing here filters them.
	/// </summary>
	public List<long> buyGameItemCodeList = new List<long>();



	public XXP_LINEDASH_SinglePlayStartToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_SinglePlayStartToS";
	}
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetLongLength(userNo);


		// buyGameItemCodeList
		senderLen += 4;
		// The 4 is the count prefix. For three codes, the list contributes 4 plus three
		// GetLongLength values.
		foreach (long buyGameItemCodeList_t in buyGameItemCodeList)
		{
			senderLen += XDR.Translator.Serializer.GetLongLength(buyGameItemCodeList_t); // loop value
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

		// 요청/응답 공통 헤더
		XDR.Translator.Serializer.SaveLong(stream, userNo);

		// buyGameItemCodeList
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		// The count written just above must equal the number of longs that follow, because Load
		// reads exactly that many.
		foreach (long buyGameItemCodeList_t in buyGameItemCodeList)
		{
			XDR.Translator.Serializer.SaveLong(stream, buyGameItemCodeList_t);
		}


	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_SinglePlayStartToS.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		userNo = XDR.Translator.Serializer.LoadLong(stream);

		// buyGameItemCodeList
		buyGameItemCodeList.Clear();
		// Read in network byte order to match the HostToNetworkOrder write in Save. A zero or
		// negative count leaves the list empty after Clear().
		int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < buyGameItemCodeListCount; i++)
		{
			long buyGameItemCodeList_t;
			buyGameItemCodeList_t = XDR.Translator.Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCodeList_t);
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

/// <summary>
/// DESC : 싱글 플레이 시작 응답
/// </summary>
public sealed class XXP_LINEDASH_SinglePlayStartToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 127245658;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	public int errCode;


	/// <summary>
	/// DESC : 에너지(HP) 충분 여부( true : 일정 이상 존재, false : 에너지 없음 )
	/// </summary>
	public bool isEnoughHP;


	/// <summary>
	/// DESC : 에너지(HP)
	/// </summary>
	public ushort hp;


	/// <summary>
	/// DESC : 에너지 남은 시간(sec)
	/// </summary>
	public ushort remainSec;


	/// <summary>
	/// DESC : 보유 캐쉬
	/// </summary>
	public uint cash;


	/// <summary>
	/// DESC : 게임 레벨
	/// </summary>
	public byte lv;


	/// <summary>
	/// DESC : 베스트 스코어
	/// </summary>
	public uint bestScore;


	/// <summary>
	/// DESC : 보유 중인 인 게임 아이템 코드 데이터
	/// </summary>
	public List<long> buyGameItemCodeList = new List<long>();


	/// <summary>
	/// DESC : 레벨에 따른 게임 정보
	/// </summary>
	public _LINEDASH_Level_GameInfoData lvGameInfoData = new _LINEDASH_Level_GameInfoData();


	/// <summary>
	/// DESC : 아이템 노출 시간 데이터(sec)
	/// </summary>
	public List<ushort> itemExposeTimeData = new List<ushort>();



	/// <summary>
	/// The lists and lvGameInfoData are created by field initializers, so a freshly built reply
	/// serializes as empty lists and a default nested record.
	/// </summary>
	public XXP_LINEDASH_SinglePlayStartToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_SinglePlayStartToC";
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


		senderLen += XDR.Translator.Serializer.GetBooleanLength(isEnoughHP);


		senderLen += XDR.Translator.Serializer.GetUShortLength(hp);


		senderLen += XDR.Translator.Serializer.GetUShortLength(remainSec);


		senderLen += XDR.Translator.Serializer.GetUIntLength(cash);


		senderLen += XDR.Translator.Serializer.GetByteLength(lv);


		senderLen += XDR.Translator.Serializer.GetUIntLength(bestScore);


		// buyGameItemCodeList
		senderLen += 4;
		foreach (long buyGameItemCodeList_t in buyGameItemCodeList)
		{
			senderLen += XDR.Translator.Serializer.GetLongLength(buyGameItemCodeList_t); // loop value
		}


		// The nested record's length sits between the two lists, matching its position in Save and
		// Load.
		senderLen += XDR.Translator.Serializer.GetMessageLength(lvGameInfoData);


		// itemExposeTimeData
		senderLen += 4;
		// Each ushort entry adds its own length on top of the 4-byte count added just above.
		foreach (ushort itemExposeTimeData_t in itemExposeTimeData)
		{
			senderLen += XDR.Translator.Serializer.GetUShortLength(itemExposeTimeData_t); // loop value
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

		// 요청/응답 공통 헤더
		XDR.Translator.Serializer.SaveInt(stream, errCode);

		XDR.Translator.Serializer.SaveBoolean(stream, isEnoughHP);

		XDR.Translator.Serializer.SaveUShort(stream, hp);

		XDR.Translator.Serializer.SaveUShort(stream, remainSec);

		XDR.Translator.Serializer.SaveUInt(stream, cash);

		XDR.Translator.Serializer.SaveByte(stream, lv);

		XDR.Translator.Serializer.SaveUInt(stream, bestScore);

		// buyGameItemCodeList
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long buyGameItemCodeList_t in buyGameItemCodeList)
		{
			XDR.Translator.Serializer.SaveLong(stream, buyGameItemCodeList_t);
		}


		// Written after buyGameItemCodeList and before itemExposeTimeData, and Load reads it at
		// that same point.
		XDR.Translator.Serializer.SaveMessage(stream, lvGameInfoData);

		// itemExposeTimeData
		stream.Write(IPAddress.HostToNetworkOrder(itemExposeTimeData.Count));
		foreach (ushort itemExposeTimeData_t in itemExposeTimeData)
		{
			XDR.Translator.Serializer.SaveUShort(stream, itemExposeTimeData_t);
		}


	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_SinglePlayStartToC.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		errCode = XDR.Translator.Serializer.LoadInt(stream);

		isEnoughHP = XDR.Translator.Serializer.LoadBoolean(stream);

		hp = XDR.Translator.Serializer.LoadUShort(stream);

		remainSec = XDR.Translator.Serializer.LoadUShort(stream);

		cash = XDR.Translator.Serializer.LoadUInt(stream);

		lv = XDR.Translator.Serializer.LoadByte(stream);

		bestScore = XDR.Translator.Serializer.LoadUInt(stream);

		// buyGameItemCodeList
		buyGameItemCodeList.Clear();
		// This count is read only after bestScore, so a stream that omits or reorders an earlier
		// scalar field shifts this read onto the wrong bytes.
		int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < buyGameItemCodeListCount; i++)
		{
			long buyGameItemCodeList_t;
			buyGameItemCodeList_t = XDR.Translator.Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCodeList_t);
		}

		// LoadMessage fills the existing lvGameInfoData instance rather than a newly created one.
		XDR.Translator.Serializer.LoadMessage(stream, lvGameInfoData);

		// itemExposeTimeData
		itemExposeTimeData.Clear();
		// Follows the same count-then-elements pattern as the list above. The Clear() comes first,
		// so a reused reply object does not keep exposure times from a previous Load.
		int itemExposeTimeDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < itemExposeTimeDataCount; i++)
		{
			ushort itemExposeTimeData_t;
			itemExposeTimeData_t = XDR.Translator.Serializer.LoadUShort(stream);
			itemExposeTimeData.Add(itemExposeTimeData_t);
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
