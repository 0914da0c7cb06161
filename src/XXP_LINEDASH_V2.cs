/*
 * Defines a set of binary messages, each implementing IMessage with a constant identifier, a name,
 * a length calculation and matching Save and Load methods. Save writes an optional 4-byte
 * identifier header in network byte order, then each field in declaration order through
 * Serializer. Load reads the same sequence back and rejects a header that does not equal the
 * type's identifier. GetLength sums the sizes of the same pieces, so it must track Save field for
 * field. The sub-message flag, false by default, makes all three methods skip the header, and
 * lists go out as a raw 4-byte count followed by each element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Flat record of four UTF-8 strings and three numbers; it is also the element type of the
/// achievement list message below.
/// </summary>
public sealed class XXP_LINEDASH_AchivementInfo : IMessage
{
	/// <summary>
	/// Written first, in network byte order, when the sub-message flag is clear; Load compares the
	/// incoming header against this constant.
	/// </summary>
	public const int nMsgID = 112296762;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the 4-byte identifier; writer and reader must
	/// hold the same setting or every field is read four bytes off.
	/// </summary>
	private bool bSubMessageFlag;
	public string strEventID;
	public byte nNotiType;
	public byte nRewardType;
	public uint nRewardAmount;
	public string strUrl;
	public string strMsgEN;
	public string strMsgJP;

	public XXP_LINEDASH_AchivementInfo()
	{
		// New instances start as top-level messages, so the identifier header is counted, written
		// and checked.
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_AchivementInfo.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_AchivementInfo";
	}

	public override int GetLength()
	{
		// Must sum exactly what Save writes; a field added to Save but not here makes the reported
		// length too short.
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_AchivementInfo.nMsgID);
		}
		// Each string is measured with the same "utf-8" encoding name that Save and Load pass, so
		// the three call sites must change together.
		return length + Serializer.GetStringLength(strEventID, "utf-8") + Serializer.GetByteLength(nNotiType) + Serializer.GetByteLength(nRewardType) + Serializer.GetUIntLength(nRewardAmount) + Serializer.GetStringLength(strUrl, "utf-8") + Serializer.GetStringLength(strMsgEN, "utf-8") + Serializer.GetStringLength(strMsgJP, "utf-8");
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the most significant byte first; on a little-endian host it
			// reverses the four bytes before BinaryWriter.Write emits them.
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_AchivementInfo.nMsgID));
		}
		// Field order here is the wire format: Load reads in exactly this order, so reordering
		// either side alone misreads every later field.
		Serializer.SaveString(stream, strEventID, "utf-8");
		Serializer.SaveByte(stream, nNotiType);
		Serializer.SaveByte(stream, nRewardType);
		Serializer.SaveUInt(stream, nRewardAmount);
		Serializer.SaveString(stream, strUrl, "utf-8");
		Serializer.SaveString(stream, strMsgEN, "utf-8");
		Serializer.SaveString(stream, strMsgJP, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Converts the raw 4-byte header back to host order before comparing it with nMsgID.
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_AchivementInfo.nMsgID)
			{
				// By this point the four header bytes are consumed but no field has been assigned,
				// so the object keeps its previous values.
				throw new XDRException("XXP_LINEDASH_AchivementInfo.Load() - Invalid message identifier");
			}
		}
		strEventID = Serializer.LoadString(stream, "utf-8");
		nNotiType = Serializer.LoadByte(stream);
		nRewardType = Serializer.LoadByte(stream);
		nRewardAmount = Serializer.LoadUInt(stream);
		strUrl = Serializer.LoadString(stream, "utf-8");
		strMsgEN = Serializer.LoadString(stream, "utf-8");
		strMsgJP = Serializer.LoadString(stream, "utf-8");
	}

	/// <summary>
	/// Callers embedding this message must set this before GetLength, Save or Load, since each of
	/// them tests the flag first.
	/// </summary>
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
/// Carries an error code followed by a variable-length linked list of AchivementInfo entries.
/// </summary>
public sealed class XXP_LINEDASH_AchivementInfoListToC : IMessage
{
	public const int nMsgID = 231417738;
	private bool bSubMessageFlag;
	public int errCode;
	/// <summary>
	/// Initialized at construction so GetLength and Save can enumerate it with no entries added; an
	/// empty list serializes as a count of zero.
	/// </summary>
	public LinkedList<XXP_LINEDASH_AchivementInfo> achivementList = new LinkedList<XXP_LINEDASH_AchivementInfo>();

	public XXP_LINEDASH_AchivementInfoListToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_AchivementInfoListToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_AchivementInfoListToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_AchivementInfoListToC.nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		// The four bytes of the element count that Save writes directly with
		// BinaryWriter.Write(int), outside Serializer.
		length += 4;
		using (LinkedList<XXP_LINEDASH_AchivementInfo>.Enumerator enumerator = achivementList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				// Each element's size comes from Serializer.GetMessageLength, matching the
				// Serializer.SaveMessage call used for it in Save.
				length += Serializer.GetMessageLength(current);
			}
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_AchivementInfoListToC.nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		// The count goes out as a raw 4-byte int in network order before the elements; with three
		// entries, Load reads 3 and then loads three elements.
		stream.Write(IPAddress.HostToNetworkOrder(achivementList.Count));
		using (LinkedList<XXP_LINEDASH_AchivementInfo>.Enumerator enumerator = achivementList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				Serializer.SaveMessage(stream, current);
			}
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_AchivementInfoListToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_AchivementInfoListToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		// Cleared first so loading into a reused instance replaces, rather than appends to,
		// earlier entries.
		achivementList.Clear();
		// A zero or negative count leaves the list empty, because the loop condition fails at
		// once.
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			// A fresh instance per entry, so each list node holds its own object.
			XXP_LINEDASH_AchivementInfo info = new XXP_LINEDASH_AchivementInfo();
			Serializer.LoadMessage(stream, info);
			achivementList.AddLast(info);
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
/// <summary>
/// Three fixed fields: a boolean, a 16-bit rank and a 32-bit coin value, with no strings or lists.
/// </summary>
public sealed class XXP_LINEDASH_LastRankingRewardInfoToC : IMessage
{
	public const int nMsgID = 111657882;
	private bool bSubMessageFlag;
	public bool bRankingReward;
	public ushort nRank;
	public uint nRewardCoin;

	public XXP_LINEDASH_LastRankingRewardInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_LastRankingRewardInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_LastRankingRewardInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_LastRankingRewardInfoToC.nMsgID);
		}
		// Sums the same three fields in the order Save writes them: boolean, unsigned short,
		// unsigned int.
		return length + Serializer.GetBooleanLength(bRankingReward) + Serializer.GetUShortLength(nRank) + Serializer.GetUIntLength(nRewardCoin);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_LastRankingRewardInfoToC.nMsgID));
		}
		Serializer.SaveBoolean(stream, bRankingReward);
		Serializer.SaveUShort(stream, nRank);
		Serializer.SaveUInt(stream, nRewardCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_LastRankingRewardInfoToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_LastRankingRewardInfoToC.Load() - Invalid message identifier");
			}
		}
		bRankingReward = Serializer.LoadBoolean(stream);
		nRank = Serializer.LoadUShort(stream);
		nRewardCoin = Serializer.LoadUInt(stream);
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
/// <summary>
/// Smallest message in the set: the optional header and one unsigned 16-bit value.
/// </summary>
public sealed class XXP_LINEDASH_GachaInfoToC : IMessage
{
	public const int nMsgID = 163510778;
	private bool bSubMessageFlag;
	/// <summary>
	/// Unsigned 16-bit, so it holds 0 to 65535.
	/// </summary>
	public ushort chargeCoin;

	public XXP_LINEDASH_GachaInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_GachaInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_GachaInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_GachaInfoToC.nMsgID);
		}
		return length + Serializer.GetUShortLength(chargeCoin);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_GachaInfoToC.nMsgID));
		}
		Serializer.SaveUShort(stream, chargeCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_GachaInfoToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_GachaInfoToC.Load() - Invalid message identifier");
			}
		}
		chargeCoin = Serializer.LoadUShort(stream);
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
/// <summary>
/// Five numeric fields with errCode last; unlike the list message above, the error code does not
/// lead the payload.
/// </summary>
public sealed class XXP_LINEDASH_V2_GachaToC : IMessage
{
	public const int nMsgID = 126707050;
	private bool bSubMessageFlag;
	public byte rewardType;
	public ushort amount;
	public uint cash;
	public uint coin;
	public int errCode;

	public XXP_LINEDASH_V2_GachaToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_GachaToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_GachaToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_GachaToC.nMsgID);
		}
		// Summed in the same order Save writes: byte, ushort, two uints, then int.
		return length + Serializer.GetByteLength(rewardType) + Serializer.GetUShortLength(amount) + Serializer.GetUIntLength(cash) + Serializer.GetUIntLength(coin) + Serializer.GetIntLength(errCode);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_GachaToC.nMsgID));
		}
		Serializer.SaveByte(stream, rewardType);
		Serializer.SaveUShort(stream, amount);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, coin);
		// The error code is the final field on the wire, so Load reads it only after the four
		// reward values.
		Serializer.SaveInt(stream, errCode);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_GachaToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_GachaToC.Load() - Invalid message identifier");
			}
		}
		rewardType = Serializer.LoadByte(stream);
		amount = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		coin = Serializer.LoadUInt(stream);
		errCode = Serializer.LoadInt(stream);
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
/// <summary>
/// Nine numeric fields mixing byte, ushort and uint widths; it is also the whole payload of the
/// main-UI message below.
/// </summary>
public sealed class XXP_LINEDASH_V2_MyInfo : IMessage
{
	public const int nMsgID = 188185482;
	private bool bSubMessageFlag;
	/// <summary>
	/// Single byte, so it holds 0 to 255, as does expRate.
	/// </summary>
	public byte lv;
	public byte expRate;
	public uint cash;
	public ushort hp;
	public ushort remainHPSec;
	public uint coin;
	public byte newMailCount;
	public uint playCount;
	public uint bestScore;

	public XXP_LINEDASH_V2_MyInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_MyInfo.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_MyInfo";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_MyInfo.nMsgID);
		}
		return length + Serializer.GetByteLength(lv) + Serializer.GetByteLength(expRate) + Serializer.GetUIntLength(cash) + Serializer.GetUShortLength(hp) + Serializer.GetUShortLength(remainHPSec) + Serializer.GetUIntLength(coin) + Serializer.GetByteLength(newMailCount) + Serializer.GetUIntLength(playCount) + Serializer.GetUIntLength(bestScore);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_MyInfo.nMsgID));
		}
		// Widths alternate between byte, uint and ushort; a Load that reads a different width at
		// any position shifts all later fields.
		Serializer.SaveByte(stream, lv);
		Serializer.SaveByte(stream, expRate);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainHPSec);
		Serializer.SaveUInt(stream, coin);
		Serializer.SaveByte(stream, newMailCount);
		Serializer.SaveUInt(stream, playCount);
		Serializer.SaveUInt(stream, bestScore);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_MyInfo.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_MyInfo.Load() - Invalid message identifier");
			}
		}
		// Mirrors Save's order exactly, including newMailCount sitting between coin and playCount.
		lv = Serializer.LoadByte(stream);
		expRate = Serializer.LoadByte(stream);
		cash = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
		remainHPSec = Serializer.LoadUShort(stream);
		coin = Serializer.LoadUInt(stream);
		newMailCount = Serializer.LoadByte(stream);
		playCount = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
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
/// <summary>
/// Wraps a single MyInfo as its entire payload after the optional header.
/// </summary>
public sealed class XXP_LINEDASH_V2_MainUIToC : IMessage
{
	public const int nMsgID = 255448810;
	private bool bSubMessageFlag;
	/// <summary>
	/// Created with the wrapper so Load can fill it in place and GetLength and Save have an object
	/// to measure and write.
	/// </summary>
	public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();

	public XXP_LINEDASH_V2_MainUIToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_MainUIToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_MainUIToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_MainUIToC.nMsgID);
		}
		// The nested size comes from Serializer.GetMessageLength, matching the
		// Serializer.SaveMessage call in Save.
		return length + Serializer.GetMessageLength(myInfo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_MainUIToC.nMsgID));
		}
		Serializer.SaveMessage(stream, myInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_MainUIToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_MainUIToC.Load() - Invalid message identifier");
			}
		}
		// Loads into the existing myInfo object, so any reference a caller kept to it sees the new
		// values.
		Serializer.LoadMessage(stream, myInfo);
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
/// <summary>
/// Two single-byte fields; the element type of the list message that follows.
/// </summary>
public sealed class XXP_LINEDASH_V2_HiddenBonusInfo : IMessage
{
	public const int nMsgID = 182186186;
	private bool bSubMessageFlag;
	public byte selectItemCounts;
	public byte bonusScoreRate;

	public XXP_LINEDASH_V2_HiddenBonusInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_HiddenBonusInfo.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_HiddenBonusInfo";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_HiddenBonusInfo.nMsgID);
		}
		return length + Serializer.GetByteLength(selectItemCounts) + Serializer.GetByteLength(bonusScoreRate);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_HiddenBonusInfo.nMsgID));
		}
		Serializer.SaveByte(stream, selectItemCounts);
		Serializer.SaveByte(stream, bonusScoreRate);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_HiddenBonusInfo.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_HiddenBonusInfo.Load() - Invalid message identifier");
			}
		}
		selectItemCounts = Serializer.LoadByte(stream);
		bonusScoreRate = Serializer.LoadByte(stream);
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
/// <summary>
/// A count-prefixed List of HiddenBonusInfo and no other fields.
/// </summary>
public sealed class XXP_LINEDASH_V2_HiddenBonusInfoToC : IMessage
{
	public const int nMsgID = 212566426;
	private bool bSubMessageFlag;
	public List<XXP_LINEDASH_V2_HiddenBonusInfo> hiddenBonusList = new List<XXP_LINEDASH_V2_HiddenBonusInfo>();

	public XXP_LINEDASH_V2_HiddenBonusInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_HiddenBonusInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_HiddenBonusInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_HiddenBonusInfoToC.nMsgID);
		}
		// The count prefix is counted even for an empty list, so an empty top-level message
		// reports the header length plus 4.
		length += 4;
		using (List<XXP_LINEDASH_V2_HiddenBonusInfo>.Enumerator enumerator = hiddenBonusList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				length += Serializer.GetMessageLength(current);
			}
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_HiddenBonusInfoToC.nMsgID));
		}
		// Count first, in network order, so Load knows how many elements to read.
		stream.Write(IPAddress.HostToNetworkOrder(hiddenBonusList.Count));
		using (List<XXP_LINEDASH_V2_HiddenBonusInfo>.Enumerator enumerator = hiddenBonusList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				Serializer.SaveMessage(stream, current);
			}
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_HiddenBonusInfoToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_HiddenBonusInfoToC.Load() - Invalid message identifier");
			}
		}
		// Cleared before reading so a reused instance does not keep entries from a previous Load.
		hiddenBonusList.Clear();
		// A count of zero or below yields an empty list.
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			XXP_LINEDASH_V2_HiddenBonusInfo bonusInfo = new XXP_LINEDASH_V2_HiddenBonusInfo();
			Serializer.LoadMessage(stream, bonusInfo);
			hiddenBonusList.Add(bonusInfo);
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
/// <summary>
/// Carries a 64-bit user number, a play counter and a count-prefixed list of 64-bit item codes.
/// </summary>
public sealed class XXP_LINEDASH_V2_SinglePlayStartToS : IMessage
{
	public const int nMsgID = 231310250;
	private bool bSubMessageFlag;
	public long userNo;
	public uint playCount;
	public List<long> buyGameItemCodeList = new List<long>();

	public XXP_LINEDASH_V2_SinglePlayStartToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_SinglePlayStartToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_SinglePlayStartToS";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_SinglePlayStartToS.nMsgID);
		}
		length += Serializer.GetLongLength(userNo);
		length += Serializer.GetUIntLength(playCount);
		// 4 bytes for the count prefix, then one long length per code; two codes add the prefix
		// plus two long lengths.
		length += 4;
		foreach (long itemCode in buyGameItemCodeList)
		{
			length += Serializer.GetLongLength(itemCode);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_SinglePlayStartToS.nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, playCount);
		// The count is written between playCount and the codes, matching where Load reads it.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long itemCode in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, itemCode);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_SinglePlayStartToS.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_SinglePlayStartToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		playCount = Serializer.LoadUInt(stream);
		// Cleared before the count is read so a reused instance holds only the codes from this
		// stream.
		buyGameItemCodeList.Clear();
		// A zero or negative count leaves the list empty.
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			long itemCode = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(itemCode);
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
/// <summary>
/// Largest message here: eight scalar fields, then a long list, a nested
/// _LINEDASH_Level_GameInfoData message and a ushort list, in that order.
/// </summary>
public sealed class XXP_LINEDASH_V2_SinglePlayStartToC : IMessage
{
	public const int nMsgID = 195499226;
	private bool bSubMessageFlag;
	public int errCode;
	public bool isEnoughHP;
	public ushort hp;
	public ushort remainSec;
	public uint cash;
	public byte lv;
	public uint bestScore;
	public uint playCount;
	public List<long> buyGameItemCodeList = new List<long>();
	/// <summary>
	/// Nested message placed between the two lists on the wire; it is created with the outer
	/// message so Load can fill it in place.
	/// </summary>
	public _LINEDASH_Level_GameInfoData lvGameInfoData = new _LINEDASH_Level_GameInfoData();
	public List<ushort> itemExposeTimeData = new List<ushort>();

	public XXP_LINEDASH_V2_SinglePlayStartToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V2_SinglePlayStartToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V2_SinglePlayStartToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(XXP_LINEDASH_V2_SinglePlayStartToC.nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetBooleanLength(isEnoughHP);
		length += Serializer.GetUShortLength(hp);
		length += Serializer.GetUShortLength(remainSec);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetByteLength(lv);
		length += Serializer.GetUIntLength(bestScore);
		length += Serializer.GetUIntLength(playCount);
		// First count prefix, for buyGameItemCodeList.
		length += 4;
		foreach (long itemCode in buyGameItemCodeList)
		{
			length += Serializer.GetLongLength(itemCode);
		}
		length += Serializer.GetMessageLength(lvGameInfoData);
		// Second count prefix, for itemExposeTimeData; each list has its own 4 bytes even when
		// empty, so two empty lists still add 8.
		length += 4;
		foreach (ushort exposeTime in itemExposeTimeData)
		{
			length += Serializer.GetUShortLength(exposeTime);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEDASH_V2_SinglePlayStartToC.nMsgID));
		}
		// errCode leads the payload here, followed by seven scalars in the order Load reads them.
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainSec);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveUInt(stream, playCount);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long itemCode in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, itemCode);
		}
		// The nested message sits between the two count-prefixed lists, so Load must read it at
		// this same point.
		Serializer.SaveMessage(stream, lvGameInfoData);
		// The second count is written only after the nested message, not alongside the first
		// count.
		stream.Write(IPAddress.HostToNetworkOrder(itemExposeTimeData.Count));
		foreach (ushort exposeTime in itemExposeTimeData)
		{
			Serializer.SaveUShort(stream, exposeTime);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != XXP_LINEDASH_V2_SinglePlayStartToC.nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_V2_SinglePlayStartToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		isEnoughHP = Serializer.LoadBoolean(stream);
		hp = Serializer.LoadUShort(stream);
		remainSec = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		lv = Serializer.LoadByte(stream);
		bestScore = Serializer.LoadUInt(stream);
		playCount = Serializer.LoadUInt(stream);
		// Cleared just before its count is read so a reused instance does not keep old codes.
		buyGameItemCodeList.Clear();
		int itemCodeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < itemCodeCount; i++)
		{
			long itemCode = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(itemCode);
		}
		// Loaded into the existing lvGameInfoData instance rather than a new one.
		Serializer.LoadMessage(stream, lvGameInfoData);
		itemExposeTimeData.Clear();
		// Read only after the nested message; a zero or negative value leaves itemExposeTimeData
		// empty.
		int exposeTimeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < exposeTimeCount; j++)
		{
			ushort exposeTime = Serializer.LoadUShort(stream);
			itemExposeTimeData.Add(exposeTime);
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
