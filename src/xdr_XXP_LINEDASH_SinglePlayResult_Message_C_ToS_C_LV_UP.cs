using System.IO;
using System.Net;

/// <summary>
/// DESC : 요청/응답 공통 헤더
/// </summary>
public sealed class XXP_LINEDASH_SinglePlayResultToS : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 212016714;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	/// <summary>
	/// Request layout: userNo then score, a uint. A negative or oversized score cannot be
	/// represented.
	/// </summary>
	public long userNo;


	/// <summary>
	/// DESC : 스코어
	/// </summary>
	public uint score;



	public XXP_LINEDASH_SinglePlayResultToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_SinglePlayResultToS";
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


		senderLen += XDR.Translator.Serializer.GetUIntLength(score);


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

		XDR.Translator.Serializer.SaveUInt(stream, score);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_SinglePlayResultToS.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		userNo = XDR.Translator.Serializer.LoadLong(stream);

		score = XDR.Translator.Serializer.LoadUInt(stream);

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
/// DESC : 싱글 플레이 결과 응답
/// </summary>
public sealed class XXP_LINEDASH_SinglePlayResultToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 142521754;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	/// <summary>
	/// errCode leads, followed by eight fixed-width fields and then myInfo. Every field's width and
	/// position must match the server.
	/// </summary>
	public int errCode;


	/// <summary>
	/// DESC : 베스트 스코어(점수)
	/// </summary>
	public uint score;


	/// <summary>
	/// DESC : 스코어 보너스
	/// </summary>
	public uint bonusScore;


	/// <summary>
	/// DESC : 스코어 보너스 비율(%)
	/// </summary>
	public byte bonusScoreRate;


	/// <summary>
	/// DESC : 인 게임 아이템을 사용하여 획득한 추가 스코어
	/// </summary>
	public uint itemBonusScore;


	/// <summary>
	/// DESC : 인 게임 아이템을 사용하여 획득한 추가 스코어 배율(원배율 대비 % 비율)
	/// </summary>
	public uint itemBonusScoreRate;


	/// <summary>
	/// DESC : 보상 경험치(점수 / 30)
	/// </summary>
	public uint rewardExp;


	/// <summary>
	/// DESC : 베스트 스코어(점수)
	/// </summary>
	public uint bestScore;


	/// <summary>
	/// DESC : 다시 시작 유무
	/// </summary>
	public bool doRestart;


	/// <summary>
	/// DESC : 플레이어 정보
	/// </summary>
	public XXP_LINEDASH_MyInfo myInfo = new XXP_LINEDASH_MyInfo();



	public XXP_LINEDASH_SinglePlayResultToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_SinglePlayResultToC";
	}
	/// <summary>
	/// Example: the size is the ID length plus one int, six uints, one byte and one boolean, plus
	/// the nested myInfo length.
	/// </summary>
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetIntLength(errCode);


		senderLen += XDR.Translator.Serializer.GetUIntLength(score);


		senderLen += XDR.Translator.Serializer.GetUIntLength(bonusScore);


		senderLen += XDR.Translator.Serializer.GetByteLength(bonusScoreRate);


		senderLen += XDR.Translator.Serializer.GetUIntLength(itemBonusScore);


		senderLen += XDR.Translator.Serializer.GetUIntLength(itemBonusScoreRate);


		senderLen += XDR.Translator.Serializer.GetUIntLength(rewardExp);


		senderLen += XDR.Translator.Serializer.GetUIntLength(bestScore);


		senderLen += XDR.Translator.Serializer.GetBooleanLength(doRestart);


		senderLen += XDR.Translator.Serializer.GetMessageLength(myInfo);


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

		XDR.Translator.Serializer.SaveUInt(stream, score);

		XDR.Translator.Serializer.SaveUInt(stream, bonusScore);

		XDR.Translator.Serializer.SaveByte(stream, bonusScoreRate);

		XDR.Translator.Serializer.SaveUInt(stream, itemBonusScore);

		XDR.Translator.Serializer.SaveUInt(stream, itemBonusScoreRate);

		XDR.Translator.Serializer.SaveUInt(stream, rewardExp);

		XDR.Translator.Serializer.SaveUInt(stream, bestScore);

		XDR.Translator.Serializer.SaveBoolean(stream, doRestart);

		// myInfo goes last, so any size mismatch inside it only affects trailing bytes of this
		// message.
		XDR.Translator.Serializer.SaveMessage(stream, myInfo);

	}
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_SinglePlayResultToC.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		errCode = XDR.Translator.Serializer.LoadInt(stream);

		score = XDR.Translator.Serializer.LoadUInt(stream);

		bonusScore = XDR.Translator.Serializer.LoadUInt(stream);

		bonusScoreRate = XDR.Translator.Serializer.LoadByte(stream);

		itemBonusScore = XDR.Translator.Serializer.LoadUInt(stream);

		itemBonusScoreRate = XDR.Translator.Serializer.LoadUInt(stream);

		rewardExp = XDR.Translator.Serializer.LoadUInt(stream);

		bestScore = XDR.Translator.Serializer.LoadUInt(stream);

		doRestart = XDR.Translator.Serializer.LoadBoolean(stream);

		// Loads into the existing myInfo instance rather than creating a new one.
		XDR.Translator.Serializer.LoadMessage(stream, myInfo);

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
/// DESC : 싱글 플레이 레벨 업 결과 응답
/// </summary>
public sealed class XXP_LINEDASH_SinglePlayLvUpResultToC : XDR.IMessage
{


	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 107740394;



	// 요청/응답 공통 헤더
	private bool bSubMessageFlag;
	/// <summary>
	/// All four fields are single bytes. Level, reward cash, bonus rate and bonus seconds are each
	/// capped at 255.
	/// </summary>
	public byte lv;


	/// <summary>
	/// DESC : 레벨 업으로 인한 캐시량
	/// </summary>
	public byte lvUpRewardCash;


	/// <summary>
	/// DESC : 레벨 업으로 인한 보너스 비율(%)
	/// </summary>
	public byte lvUpBonusRate;


	/// <summary>
	/// DESC : 레벨 업으로 부여하는 보너스 타임(sec)
	/// </summary>
	public byte lvUpBouusTime;



	public XXP_LINEDASH_SinglePlayLvUpResultToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEDASH_SinglePlayLvUpResultToC";
	}
	/// <summary>
	/// Example: as a top-level message this is the ID length plus four byte lengths.
	/// </summary>
	public override int GetLength()
	{
		int senderLen = 0;
		if (bSubMessageFlag == false)
		{
			senderLen += XDR.Translator.Serializer.GetIntLength(nMsgID); // sender message
		}

		// 요청/응답 공통 헤더
		senderLen += XDR.Translator.Serializer.GetByteLength(lv);


		senderLen += XDR.Translator.Serializer.GetByteLength(lvUpRewardCash);


		senderLen += XDR.Translator.Serializer.GetByteLength(lvUpBonusRate);


		// The field name lvUpBouusTime is part of the public API. Renaming it breaks callers, not
		// the wire format.
		senderLen += XDR.Translator.Serializer.GetByteLength(lvUpBouusTime);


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
		XDR.Translator.Serializer.SaveByte(stream, lv);

		XDR.Translator.Serializer.SaveByte(stream, lvUpRewardCash);

		XDR.Translator.Serializer.SaveByte(stream, lvUpBonusRate);

		XDR.Translator.Serializer.SaveByte(stream, lvUpBouusTime);

	}
	/// <summary>
	/// The four bytes are read in declaration order, which must match Save.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_SinglePlayLvUpResultToC.Load() - Invalid message identifier");
			}
		}

		// 요청/응답 공통 헤더
		lv = XDR.Translator.Serializer.LoadByte(stream);

		lvUpRewardCash = XDR.Translator.Serializer.LoadByte(stream);

		lvUpBonusRate = XDR.Translator.Serializer.LoadByte(stream);

		lvUpBouusTime = XDR.Translator.Serializer.LoadByte(stream);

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
