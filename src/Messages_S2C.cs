/*
 * Defines response and data messages, each serialising its public fields through Serializer in one
 * fixed order. As in the requests, GetLength, Save and Load share a private sub-message flag that
 * decides whether an Int32 identifier header is counted, written and checked. Several messages
 * nest others. MainUIToC embeds an XXP_LINEDASH_V2_MyInfo, and FriendRankingToC holds a counted
 * list of FriendRankingInfo entries. SinglePlayBonusStageStartToC ends with a counted list of item
 * codes followed by two nested game-info messages. Nested objects are created along with their
 * owner and filled in place by Serializer.LoadMessage.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Response of errCode, remainInitSec and a nested myInfo. myInfo is created with the message, so a
/// fresh instance already has an object for Load to fill.
/// </summary>
public sealed class XXP_RENVIMEX_V4_MainUIToC : IMessage
{
	public const Int32 nMsgID = 127471018;

	public XXP_RENVIMEX_V4_MainUIToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_MainUIToC";
	}

	public Int32 errCode;
	public Int32 remainInitSec;
	public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetIntLength(remainInitSec);
		// The nested message's size comes entirely from Serializer.GetMessageLength, so whether a
		// header is counted for myInfo is decided there rather than by this class's flag.
		nLength += Serializer.GetMessageLength(myInfo);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, remainInitSec);
		Serializer.SaveMessage(stream, myInfo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_MainUIToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_MainUIToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		remainInitSec = Serializer.LoadInt(stream);
		// Fills the existing myInfo object instead of replacing it, so anything still holding a
		// reference to that object sees the newly loaded values.
		Serializer.LoadMessage(stream, myInfo);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Carries one ranking entry. FriendRankingToC builds a list of these, yet this class also has its
/// own identifier and can be saved or loaded alone.
/// </summary>
public sealed class XXP_RENVIMEX_V4_FriendRankingInfo : IMessage
{
	public const Int32 nMsgID = 161023274;

	public XXP_RENVIMEX_V4_FriendRankingInfo()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_FriendRankingInfo";
	}

	/// <summary>
	/// rank is a UInt16, so positions above 65535 cannot be expressed in an entry.
	/// </summary>
	public UInt16 rank;
	public Int64 userNo;
	/// <summary>
	/// nick and photoURL are the only strings here. Both use the "utf-8" encoding name in
	/// GetLength, Save and Load, and the three must agree or the computed length and the decoded
	/// text will not match the written bytes.
	/// </summary>
	public String nick;
	public Byte lv;
	public UInt32 rankingScore;
	public UInt32 bestScore;
	public String photoURL;
	/// <summary>
	/// The two Booleans each go through SaveBoolean and LoadBoolean, so their size on the wire is
	/// whatever GetBooleanLength reports.
	/// </summary>
	public Boolean isDormant;
	public Boolean isDormantGift;
	/// <summary>
	/// Read last by Load, so it is the final value of each entry inside a FriendRankingToC list.
	/// </summary>
	public UInt16 remainGiveHPSec;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetUShortLength(rank);
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetStringLength(nick, "utf-8");
		nLength += Serializer.GetByteLength(lv);
		nLength += Serializer.GetUIntLength(rankingScore);
		nLength += Serializer.GetUIntLength(bestScore);
		nLength += Serializer.GetStringLength(photoURL, "utf-8");
		nLength += Serializer.GetBooleanLength(isDormant);
		nLength += Serializer.GetBooleanLength(isDormantGift);
		nLength += Serializer.GetUShortLength(remainGiveHPSec);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Written unless this entry is marked as a sub-message. Whether list entries inside
			// FriendRankingToC carry this header depends on Serializer.SaveMessage.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Save order is rank, userNo, nick, lv, rankingScore, bestScore, photoURL, isDormant,
		// isDormantGift, remainGiveHPSec, and Load reads back exactly this sequence.
		Serializer.SaveUShort(stream, rank);
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveString(stream, nick, "utf-8");
		Serializer.SaveByte(stream, lv);
		Serializer.SaveUInt(stream, rankingScore);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveString(stream, photoURL, "utf-8");
		Serializer.SaveBoolean(stream, isDormant);
		Serializer.SaveBoolean(stream, isDormantGift);
		Serializer.SaveUShort(stream, remainGiveHPSec);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_FriendRankingInfo.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_FriendRankingInfo.Load() - Invalid message identifier");
			}
		}

		rank = Serializer.LoadUShort(stream);
		userNo = Serializer.LoadLong(stream);
		nick = Serializer.LoadString(stream, "utf-8");
		lv = Serializer.LoadByte(stream);
		rankingScore = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
		photoURL = Serializer.LoadString(stream, "utf-8");
		isDormant = Serializer.LoadBoolean(stream);
		isDormantGift = Serializer.LoadBoolean(stream);
		remainGiveHPSec = Serializer.LoadUShort(stream);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Response with errCode, remainInitSec, isDormantGiftLimitCnt and a counted list of ranking
/// entries, written in that order.
/// </summary>
public sealed class XXP_RENVIMEX_V4_FriendRankingToC : IMessage
{
	public const Int32 nMsgID = 31102554;

	public XXP_RENVIMEX_V4_FriendRankingToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_FriendRankingToC";
	}

	public Int32 errCode;
	public Int32 remainInitSec;
	public List<XXP_RENVIMEX_V4_FriendRankingInfo> friendRankingList = new List<XXP_RENVIMEX_V4_FriendRankingInfo>();
	public Boolean isDormantGiftLimitCnt;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetIntLength(remainInitSec);
		// Summed before the array, matching Save, which writes this Boolean between remainInitSec
		// and the list's count prefix.
		nLength += Serializer.GetBooleanLength(isDormantGiftLimitCnt);

		// Additional length for Array count
		nLength += 4;
		// Each entry adds what GetMessageLength reports for it. With two rankings, the total is
		// the header, errCode, remainInitSec, the Boolean, 4 for the count, and the two entry
		// lengths.
		foreach (IMessage message in friendRankingList)
		{
			nLength += Serializer.GetMessageLength(message);
		}

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, remainInitSec);
		Serializer.SaveBoolean(stream, isDormantGiftLimitCnt);
		// The Int32 count goes out through BinaryWriter after HostToNetworkOrder, the same way as
		// the identifier. That is what the 4 in GetLength accounts for.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(friendRankingList.Count));
		foreach (IMessage message in friendRankingList)
		{
			Serializer.SaveMessage(stream, message);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// A header mismatch throws before the list is cleared, so a failed load leaves the
			// previous entries in place.
			if (nMsgID != XXP_RENVIMEX_V4_FriendRankingToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_FriendRankingToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		remainInitSec = Serializer.LoadInt(stream);
		isDormantGiftLimitCnt = Serializer.LoadBoolean(stream);

		// Emptied before reading, so a reused response holds only the entries from this stream.
		friendRankingList.Clear();

		Int32 Size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < Size; i++)
		{
			// A new entry object per item keeps list elements from sharing state. Size comes
			// straight from the stream, and a zero or negative count yields an empty list.
			XXP_RENVIMEX_V4_FriendRankingInfo friendRankingInfo = new XXP_RENVIMEX_V4_FriendRankingInfo();
			Serializer.LoadMessage(stream, friendRankingInfo);
			friendRankingList.Add(friendRankingInfo);
		}
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Response of errCode, friendIndex, cash and doGiveAnotherFriend. friendIndex is an Int32 here, as
/// it is in GiveCashFriendToS.
/// </summary>
public sealed class XXP_RENVIMEX_V4_GiveCashFriendToC : IMessage
{
	public const Int32 nMsgID = 88828746;

	public XXP_RENVIMEX_V4_GiveCashFriendToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_GiveCashFriendToC";
	}

	public Int32 errCode;
	public Int32 friendIndex;
	public UInt32 cash;
	public Boolean doGiveAnotherFriend;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetIntLength(friendIndex);
		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetBooleanLength(doGiveAnotherFriend);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, friendIndex);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveBoolean(stream, doGiveAnotherFriend);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_GiveCashFriendToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_GiveCashFriendToC.Load() - Invalid message identifier");
			}
		}

		// The four fields are read back in the order Save wrote them: errCode, friendIndex, cash,
		// doGiveAnotherFriend.
		errCode = Serializer.LoadInt(stream);
		friendIndex = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
		doGiveAnotherFriend = Serializer.LoadBoolean(stream);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Notice carrying userNo and a one-byte rewardCash.
/// </summary>
public sealed class XXP_RENVIMEX_V4_DormantLoginNoticeToC : IMessage
{
	public const Int32 nMsgID = 173145594;

	public XXP_RENVIMEX_V4_DormantLoginNoticeToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_DormantLoginNoticeToC";
	}

	public Int64 userNo;
	/// <summary>
	/// Held and sent as a Byte, so only 0 through 255 fit.
	/// </summary>
	public Byte rewardCash;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(userNo);
		// Counted with GetByteLength to mirror SaveByte and LoadByte below; all three must change
		// together if the field's type changes.
		nLength += Serializer.GetByteLength(rewardCash);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveByte(stream, rewardCash);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_DormantLoginNoticeToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_DormantLoginNoticeToC.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		rewardCash = Serializer.LoadByte(stream);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Response of errCode and a UInt32 cash. Unlike the Byte rewardCash in DormantLoginNoticeToC, this
/// amount is 32 bits wide.
/// </summary>
public sealed class XXP_RENVIMEX_V4_DormantRewardToC : IMessage
{
	public const Int32 nMsgID = 37126266;

	public XXP_RENVIMEX_V4_DormantRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_DormantRewardToC";
	}

	public Int32 errCode;
	public UInt32 cash;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(cash);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, cash);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_DormantRewardToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_DormantRewardToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Six UInt16 values, each limited to 0 through 65535, written and read in declaration order. This
/// message is nested inside SinglePlayBonusStageStartToC.
/// </summary>
public sealed class XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData : IMessage
{
	public const Int32 nMsgID = 232557610;

	public XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData";
	}

	public UInt16 bossHP;
	public UInt16 bossBombGoalBlocks;
	public UInt16 mrsBossHP;
	public UInt16 mrsBossAttackBlocks;
	public UInt16 mrsBossAttackPeriod;
	public UInt16 charmingBossAttackBlocks;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetUShortLength(bossHP);
		nLength += Serializer.GetUShortLength(bossBombGoalBlocks);
		nLength += Serializer.GetUShortLength(mrsBossHP);
		nLength += Serializer.GetUShortLength(mrsBossAttackBlocks);
		nLength += Serializer.GetUShortLength(mrsBossAttackPeriod);
		nLength += Serializer.GetUShortLength(charmingBossAttackBlocks);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveUShort(stream, bossHP);
		Serializer.SaveUShort(stream, bossBombGoalBlocks);
		Serializer.SaveUShort(stream, mrsBossHP);
		Serializer.SaveUShort(stream, mrsBossAttackBlocks);
		Serializer.SaveUShort(stream, mrsBossAttackPeriod);
		Serializer.SaveUShort(stream, charmingBossAttackBlocks);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData.Load() - Invalid message identifier");
			}
		}

		// Fields are assigned one at a time, so if a read partway through throws, the fields
		// before it already hold the new values.
		bossHP = Serializer.LoadUShort(stream);
		bossBombGoalBlocks = Serializer.LoadUShort(stream);
		mrsBossHP = Serializer.LoadUShort(stream);
		mrsBossAttackBlocks = Serializer.LoadUShort(stream);
		mrsBossAttackPeriod = Serializer.LoadUShort(stream);
		charmingBossAttackBlocks = Serializer.LoadUShort(stream);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Largest response here: four scalar fields, a counted list of item codes, then two nested
/// messages, in that order on the wire.
/// </summary>
public sealed class XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC : IMessage
{
	public const Int32 nMsgID = 86821674;

	public XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC";
	}

	public Int32 errCode;
	public UInt16 hp;
	public UInt16 remainSec;
	public UInt32 cash;
	public List<Int64> buyGameItemCodeList = new List<Int64>();
	/// <summary>
	/// Both nested messages are created with the owner, so Load fills them in place rather than
	/// allocating new ones.
	/// </summary>
	public _LINEDASH_Level_GameInfoData lvGameInfoData = new _LINEDASH_Level_GameInfoData();
	public XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData bonusStageLvGameInfoData = new XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData();

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(errCode);
		// hp and remainSec are UInt16 and cash is UInt32, matching the Serializer routine each one
		// uses in Save and Load.
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUShortLength(remainSec);
		nLength += Serializer.GetUIntLength(cash);

		// Additional length for Array count
		nLength += 4;
		// The 4 covers the Int32 count Save writes before the codes. With no codes, the list still
		// costs those 4 bytes, since the count is always written.
		foreach (Int64 item in buyGameItemCodeList)
		{
			nLength += Serializer.GetLongLength(item);
		}
		nLength += Serializer.GetMessageLength(lvGameInfoData);
		nLength += Serializer.GetMessageLength(bonusStageLvGameInfoData);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Write order is errCode, hp, remainSec, cash, count, codes, lvGameInfoData,
		// bonusStageLvGameInfoData, and Load mirrors it step for step.
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainSec);
		Serializer.SaveUInt(stream, cash);
		// The count is written even when the list is empty, so the receiver always finds four
		// bytes here before the nested messages.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 item in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, item);
		}
		// The nested messages follow the list, so Load must consume exactly Size codes before
		// starting on lvGameInfoData. A count that disagrees with the items shifts every later
		// byte.
		Serializer.SaveMessage(stream, lvGameInfoData);
		Serializer.SaveMessage(stream, bonusStageLvGameInfoData);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Same header check as every other class; a mismatch throws before errCode or any
			// other field changes.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		hp = Serializer.LoadUShort(stream);
		remainSec = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);

		// Cleared so a reused instance does not keep codes from an earlier load.
		buyGameItemCodeList.Clear();

		Int32 Size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < Size; i++)
		{
			Int64 buyGameItemCode = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCode);
		}
		// lvGameInfoData and bonusStageLvGameInfoData are read into the objects the fields already
		// hold, in the same order Save wrote them.
		Serializer.LoadMessage(stream, lvGameInfoData);
		Serializer.LoadMessage(stream, bonusStageLvGameInfoData);
	}

	private bool bSubMessageFlag;

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
