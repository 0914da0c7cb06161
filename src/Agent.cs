/*
 * Defines seven message classes on XDR.IMessage, each a set of public fields plus matching
 * GetLength, Save and Load methods. Save writes a 32-bit message ID through HostToNetworkOrder and
 * then each field through XDR.Translator.Serializer. Load reads the ID back with
 * NetworkToHostOrder, throws XDRException on a mismatch, then reads the fields in the same order.
 * The sub-message flag, set through SetSubMessageFlag before Save or Load, drops the ID from all
 * three methods. The friend-ranking reply also nests a counted list of FriendRankingInfo messages
 * after its fixed fields.
 */
using System.IO;

/// <summary>
/// Carries a user number and a uint ranking offset; GetLength, Save and Load list these two fields
/// in the same order, and a field added to one must be added to all three at the same position.
/// </summary>
public sealed class XXP_LINEDASH_V6_FriendRankingToS : XDR.IMessage
{
	/// <summary>
	/// Written ahead of every field unless the sub-message flag is set; Load compares the incoming
	/// value against it.
	/// </summary>
	public const int nMsgID = 86738666;
	/// <summary>
	/// False from the constructor, so a fresh instance reads and writes the ID header until
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;
	public uint rankingOffset;		// 친구 랭킹 가져오는 시작점

	public XXP_LINEDASH_V6_FriendRankingToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_V6_FriendRankingToS";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		// The ID is counted only when Save will actually write it, which keeps this total equal to
		// what Save emits.
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Each field adds whatever its Serializer length call returns, so the total follows the
		// Serializer's encoding rather than the C# field sizes.
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);	
		nLength += XDR.Translator.Serializer.GetUIntLength(rankingOffset);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			// The ID is byte-swapped with HostToNetworkOrder here and restored with
			// NetworkToHostOrder in Load, so both ends must use this same pair.
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUInt(stream, rankingOffset);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any field is read, but the four ID bytes have already been
			// consumed from the stream.
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_V6_FriendRankingToS.Load() - Invalid message identifier");
			}
		}
		userNo			= XDR.Translator.Serializer.LoadLong(stream);
		rankingOffset	= XDR.Translator.Serializer.LoadUInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Writer and reader must agree on this flag: if only one side includes the ID, the reader
		// either takes ID bytes as field data or fails the ID check.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Reply with an error code, a countdown in seconds, a flag, and a variable-length list of
/// FriendRankingInfo entries written after the fixed fields.
/// </summary>
public sealed class XXP_LINEDASH_V6_FriendRankingToC : XDR.IMessage
{
	public const int nMsgID = 81659082;
	private bool bSubMessageFlag;

	/// <summary>
	/// Initialized empty so Save and GetLength can iterate it without a null check; Load refills
	/// this same list instance.
	/// </summary>
	public System.Collections.Generic.List<XXP_LINEDASH_V6_FriendRankingInfo> friendRankingList = new System.Collections.Generic.List<XXP_LINEDASH_V6_FriendRankingInfo>();

	public int errCode;
	public int remainInitSec;		// 초기화까지 남은 시간(단위 : 초) : -1 이면 연기 됨
	public bool isDormantGiftLimitCnt;		//n일간 접속 없는 친구들 HP 선물 보내기 제한 누적개수 : false : 없음 / true : 있음

	public XXP_LINEDASH_V6_FriendRankingToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_V6_FriendRankingToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(errCode);
		nLength += XDR.Translator.Serializer.GetIntLength(remainInitSec);
		nLength += XDR.Translator.Serializer.GetBooleanLength(isDormantGiftLimitCnt);
		// The count is a raw 4-byte int written directly by Save, so sizeof(int) is used here;
		// with three entries the list adds 4 plus the three GetMessageLength results.
		nLength += sizeof(int);		// nFriendRankingInfoList List<FriendRankingInfo> size
		foreach(XXP_LINEDASH_V6_FriendRankingInfo each in friendRankingList)
		{
			nLength += XDR.Translator.Serializer.GetMessageLength(each);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveInt(stream, remainInitSec);
		XDR.Translator.Serializer.SaveBoolean(stream, isDormantGiftLimitCnt);
		// The count precedes the entries so Load knows how many messages to read; it is taken from
		// friendRankingList.Count at the moment of saving.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(friendRankingList.Count));
		foreach(XXP_LINEDASH_V6_FriendRankingInfo each in friendRankingList)
		{
			XDR.Translator.Serializer.SaveMessage(stream, each);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_V6_FriendRankingToC.Load() - Invalid message identifier");
			}
		}
		errCode		= XDR.Translator.Serializer.LoadInt(stream);
		remainInitSec		= XDR.Translator.Serializer.LoadInt(stream);
		isDormantGiftLimitCnt			= XDR.Translator.Serializer.LoadBoolean(stream);
		// Cleared first so loading into a reused instance replaces earlier entries instead of
		// appending to them.
		friendRankingList.Clear();
		// Read with ReadInt32 and NetworkToHostOrder, mirroring how Save wrote the count rather
		// than going through the Serializer.
		int nFriendRankingInfoCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or a negative count runs no iterations and leaves the list empty.
		for( int nFriendRankingInfoIndex = 0; nFriendRankingInfoIndex < nFriendRankingInfoCount; ++nFriendRankingInfoIndex )
		{
			// A fresh instance per entry, since the list keeps a reference to each loaded message.
			XXP_LINEDASH_V6_FriendRankingInfo message = new XXP_LINEDASH_V6_FriendRankingInfo();
			XDR.Translator.Serializer.LoadMessage(stream, message);
			friendRankingList.Add(message);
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
/// One-field message: after the optional ID header only the boolean bOpen is on the wire.
/// </summary>
public sealed class XXP_LINEDASH_LuckyBagEventOpenToC : XDR.IMessage
{
	public const int nMsgID = 42855146;
	private bool bSubMessageFlag;

	public bool bOpen;	// 럭키백 이벤트를 시간이용해서 오픈 했는지 여부

	public XXP_LINEDASH_LuckyBagEventOpenToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_LuckyBagEventOpenToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetBooleanLength(bOpen);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveBoolean(stream, bOpen);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_LuckyBagEventOpenToC.Load() - Invalid message identifier");
			}
		}
		bOpen	= XDR.Translator.Serializer.LoadBoolean(stream);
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
/// Request naming a mailbox entry by both a uint index and an int ID, together with a lucky-bag
/// type byte.
/// </summary>
public sealed class XXP_LINEDASH_OpenLuckyBagInMailBoxToS : XDR.IMessage
{
	public const int nMsgID = 225383290;
	private bool bSubMessageFlag;

	public long userNo;
	public uint mailIndex;
	public int mailID;
	/// <summary>
	/// A byte, so only values 0 through 255 can be sent.
	/// </summary>
	public byte luckyBagType;		// 럭키백 타입 - LINEDASH_LUCKYBAG_TYPE

	public XXP_LINEDASH_OpenLuckyBagInMailBoxToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_OpenLuckyBagInMailBoxToS";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);	
		nLength += XDR.Translator.Serializer.GetUIntLength(mailIndex);	
		nLength += XDR.Translator.Serializer.GetIntLength(mailID);	
		nLength += XDR.Translator.Serializer.GetByteLength(luckyBagType);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
		XDR.Translator.Serializer.SaveInt(stream, mailID);
		XDR.Translator.Serializer.SaveByte(stream, luckyBagType);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_OpenLuckyBagInMailBoxToS.Load() - Invalid message identifier");
			}
		}
		// Read back in the order Save wrote them: userNo, mailIndex, mailID, then luckyBagType.
		userNo			= XDR.Translator.Serializer.LoadLong(stream);
		mailIndex		= XDR.Translator.Serializer.LoadUInt(stream);
		mailID			= XDR.Translator.Serializer.LoadInt(stream);
		luckyBagType	= XDR.Translator.Serializer.LoadByte(stream);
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
/// Reply to the mailbox lucky-bag request; it returns mailIndex and luckyBagType, a new mail count,
/// the reward type with its amount, and three separate extra reward totals.
/// </summary>
public sealed class XXP_LINEDASH_OpenLuckyBagInMailBoxToC : XDR.IMessage
{
	public const int nMsgID = 184455914;
	private bool bSubMessageFlag;

	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public byte rewardType;		// 럭키백 보상 타입 - LINEDASH_LUCKYBAG_REWARD_TYPE
	/// <summary>
	/// A ushort, so an amount above 65535 cannot be carried in this field.
	/// </summary>
	public ushort amount;		// COIN / HP / CASH 에 들어있는 보상 개수
	public uint cash;		// 추가 CASH 보상 - 연속 상품 보상 이벤트 시 사용
	public uint coin;		//추가 COIN 보상 - 연속 상품 보상 이벤트 시 사용
	public uint hp;			// 추가 HP 보상 - 연속 상품 보상 이벤트 시 사용
	public byte luckyBagType;		// 럭키백 타입 - LINEDASH_LUCKYBAG_TYPE

	public XXP_LINEDASH_OpenLuckyBagInMailBoxToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_OpenLuckyBagInMailBoxToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(errCode);
		nLength += XDR.Translator.Serializer.GetUIntLength(mailIndex);	
		nLength += XDR.Translator.Serializer.GetUIntLength(newMailCount);	
		nLength += XDR.Translator.Serializer.GetByteLength(rewardType);	
		nLength += XDR.Translator.Serializer.GetUShortLength(amount);	
		nLength += XDR.Translator.Serializer.GetUIntLength(cash);	
		nLength += XDR.Translator.Serializer.GetUIntLength(coin);	
		nLength += XDR.Translator.Serializer.GetUIntLength(hp);	
		nLength += XDR.Translator.Serializer.GetByteLength(luckyBagType);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		// Field order here, in Load and in GetLength must match exactly; luckyBagType is last in
		// all three.
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
		XDR.Translator.Serializer.SaveUInt(stream, newMailCount);
		XDR.Translator.Serializer.SaveByte(stream, rewardType);
		XDR.Translator.Serializer.SaveUShort(stream, amount);
		XDR.Translator.Serializer.SaveUInt(stream, cash);
		XDR.Translator.Serializer.SaveUInt(stream, coin);
		XDR.Translator.Serializer.SaveUInt(stream, hp);
		XDR.Translator.Serializer.SaveByte(stream, luckyBagType);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_OpenLuckyBagInMailBoxToC.Load() - Invalid message identifier");
			}
		}
		errCode			= XDR.Translator.Serializer.LoadInt(stream);
		mailIndex			= XDR.Translator.Serializer.LoadUInt(stream);
		newMailCount			= XDR.Translator.Serializer.LoadUInt(stream);
		rewardType			= XDR.Translator.Serializer.LoadByte(stream);
		amount			= XDR.Translator.Serializer.LoadUShort(stream);
		cash			= XDR.Translator.Serializer.LoadUInt(stream);
		coin			= XDR.Translator.Serializer.LoadUInt(stream);
		hp			= XDR.Translator.Serializer.LoadUInt(stream);
		luckyBagType			= XDR.Translator.Serializer.LoadByte(stream);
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
/// Purchase request of three longs on the wire, in this order: user number, item code and
/// transaction ID.
/// </summary>
public sealed class XXP_LINEDASH_V6_BuyCashItemInShopToS : XDR.IMessage
{
	public const int nMsgID = 135456522;
	private bool bSubMessageFlag;

	public long userNo;		// 유저 번호
	public long itemCode;		// 상품 코드
	public long transactionId;	// 아이템 구매시 발급받은 트랜잭션Id

	public XXP_LINEDASH_V6_BuyCashItemInShopToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_V6_BuyCashItemInShopToS";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetLongLength(userNo);	
		nLength += XDR.Translator.Serializer.GetLongLength(itemCode);	
		nLength += XDR.Translator.Serializer.GetLongLength(transactionId);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveLong(stream, itemCode);
		XDR.Translator.Serializer.SaveLong(stream, transactionId);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_V6_BuyCashItemInShopToS.Load() - Invalid message identifier");
			}
		}
		userNo			= XDR.Translator.Serializer.LoadLong(stream);
		itemCode			= XDR.Translator.Serializer.LoadLong(stream);
		transactionId			= XDR.Translator.Serializer.LoadLong(stream);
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
/// Purchase reply carrying an error code followed by two uint values, cash and buyCount.
/// </summary>
public sealed class XXP_LINEDASH_V6_BuyCashItemInShopToC : XDR.IMessage
{
	public const int nMsgID = 133523338;
	private bool bSubMessageFlag;

	public int errCode;
	public uint cash;
	public uint buyCount;

	public XXP_LINEDASH_V6_BuyCashItemInShopToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_V6_BuyCashItemInShopToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag )
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(errCode);	
		nLength += XDR.Translator.Serializer.GetUIntLength(cash);	
		nLength += XDR.Translator.Serializer.GetUIntLength(buyCount);	
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder(nMsgID) );
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, cash);
		XDR.Translator.Serializer.SaveUInt(stream, buyCount);
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageId != nMsgID )
			{
				throw new XDR.XDRException("XXP_LINEDASH_V6_BuyCashItemInShopToC.Load() - Invalid message identifier");
			}
		}
		// Reads errCode, cash and buyCount in the same order Save wrote them.
		errCode			= XDR.Translator.Serializer.LoadInt(stream);
		cash			= XDR.Translator.Serializer.LoadUInt(stream);
		buyCount			= XDR.Translator.Serializer.LoadUInt(stream);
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
