/*
 * Defines binary network messages, each a sealed IMessage with a fixed numeric identifier and its
 * own rules for sizing, writing and reading itself. GetLength adds up the bytes Save will produce.
 * Save writes a 4-byte big-endian identifier and then the fields in declaration order. Load reads
 * the identifier, throws XDRException if it does not match, then fills the fields in that same
 * order. Setting the private sub-message flag drops the identifier from all three methods, so only
 * the fields remain. FriendListToC carries a counted list of SimpleFriendInfo messages through
 * Serializer's message helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

//(15444602)XXP_LINEDASH_SinglePlayRankingResultToC : 싱글플레이 랭킹 정보를 보낸다.
public sealed class XXP_LINEDASH_SinglePlayRankingResultToC : IMessage
{
	/// <summary>
	/// Written first unless the sub-message flag is set; Load compares the incoming identifier
	/// against this value to reject bytes that belong to a different message, so sender and
	/// receiver must agree on it.
	/// </summary>
	public const int	nMsgID				= 15444602;
	/// <summary>
	/// False after construction; when true, GetLength, Save and Load all skip the 4-byte
	/// identifier, so the flag must be set the same way on the writing and the reading instance or
	/// every later field is read 4 bytes off.
	/// </summary>
	private bool		bSubMessageFlag;

	/// <summary>
	/// The wire carries no field names, only values in this order, so GetLength, Save and Load must
	/// list the fields in the same sequence and the peer must use it too; adding or moving a field
	/// here means changing all three methods.
	/// </summary>
	public long	userNo;
	public String	nick;
	public ushort	rank;
	public uint	score;
	public String	photoUrl;
	public long	otherUserNo;
	public String	otherUserNick;
	public ushort	otherUserRank;
	public uint	otherUserScore;
	public String	otherUserPhotoUrl;

	public XXP_LINEDASH_SinglePlayRankingResultToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_SinglePlayRankingResultToC";
	}

	/// <summary>
	/// Sums Serializer's size for each field in Save order, so the total should equal the bytes
	/// Save writes; the strings are sized with their UTF-8 encoding, so the total changes with the
	/// text in nick and the photo URLs.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		// With the flag clear, the identifier adds its int size up front, matching the 4 bytes
		// Save writes before userNo.
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetStringLength(nick, "utf-8");

		nLength += Serializer.GetUShortLength(rank);

		nLength += Serializer.GetUIntLength(score);

		nLength += Serializer.GetStringLength(photoUrl, "utf-8");

		nLength += Serializer.GetLongLength(otherUserNo);

		nLength += Serializer.GetStringLength(otherUserNick, "utf-8");

		nLength += Serializer.GetUShortLength(otherUserRank);

		nLength += Serializer.GetUIntLength(otherUserScore);

		nLength += Serializer.GetStringLength(otherUserPhotoUrl, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		// HostToNetworkOrder makes the identifier big-endian whatever the machine's byte order, so
		// an identifier of 1 goes out as 00 00 00 01; Load reverses this with NetworkToHostOrder.
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveString(stream, nick, "utf-8");

		Serializer.SaveUShort(stream, rank);

		Serializer.SaveUInt(stream, score);

		Serializer.SaveString(stream, photoUrl, "utf-8");

		Serializer.SaveLong(stream, otherUserNo);

		Serializer.SaveString(stream, otherUserNick, "utf-8");

		Serializer.SaveUShort(stream, otherUserRank);

		Serializer.SaveUInt(stream, otherUserScore);

		Serializer.SaveString(stream, otherUserPhotoUrl, "utf-8");
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			// ReadInt32 consumes exactly 4 bytes and throws EndOfStreamException if the stream
			// ends first, before the identifier check runs.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throwing here stops before any field is assigned, so an instance being reused keeps
			// the values from its last successful load.
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_SinglePlayRankingResultToC.Load() - Invalid message identifier"); }
		}

		// Each field is read by the matching typed helper in Save's order; reading a ushort where
		// Save wrote a uint, for example, would shift every field that follows.
		userNo = Serializer.LoadLong(stream);

		nick = Serializer.LoadString(stream, "utf-8");

		rank = Serializer.LoadUShort(stream);

		score = Serializer.LoadUInt(stream);

		photoUrl = Serializer.LoadString(stream, "utf-8");

		otherUserNo = Serializer.LoadLong(stream);

		otherUserNick = Serializer.LoadString(stream, "utf-8");

		otherUserRank = Serializer.LoadUShort(stream);

		otherUserScore = Serializer.LoadUInt(stream);

		otherUserPhotoUrl = Serializer.LoadString(stream, "utf-8");
	}

	/// <summary>
	/// Affects only this instance and only calls made after it, so set it before calling GetLength,
	/// Save or Load.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_SinglePlayRankingResultToC

//(223690650)XXP_LINEDASH_SinglePlayNewRecordResultToC : 싱글플레이에서 새로운 개인 기록을 경신했음.
public sealed class XXP_LINEDASH_SinglePlayNewRecordResultToC : IMessage
{
	public const int	nMsgID				= 223690650;
	private bool		bSubMessageFlag;

	/// <summary>
	/// The only payload; with the flag clear the message is the identifier followed by this uint.
	/// </summary>
	public uint	bestScore;

	public XXP_LINEDASH_SinglePlayNewRecordResultToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_SinglePlayNewRecordResultToC";
	}

	public override int GetLength(){
		int nLength = 0;
		// The length is the identifier size plus one uint size and does not depend on the value of
		// bestScore.
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetUIntLength(bestScore);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveUInt(stream, bestScore);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_SinglePlayNewRecordResultToC.Load() - Invalid message identifier"); }
		}

		// Assigned only after the identifier check passes, so a mismatched stream leaves bestScore
		// unchanged.
		bestScore = Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_SinglePlayNewRecordResultToC

//(124974554)XXP_LINEDASH_SinglePlayPreItemUnLockResultToC : 싱글 플레이 사전 잠금 해제 결과를 보낸다
public sealed class XXP_LINEDASH_SinglePlayPreItemUnLockResultToC : IMessage
{
	public const int	nMsgID				= 124974554;
	private bool		bSubMessageFlag;

	/// <summary>
	/// Three single-byte fields, each limited to 0 to 255, so larger values cannot be sent without
	/// changing the type on both ends.
	/// </summary>
	public byte	remainLevel;
	public byte	remainExpRate;
	public byte	itemType;

	public XXP_LINEDASH_SinglePlayPreItemUnLockResultToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_SinglePlayPreItemUnLockResultToC";
	}

	/// <summary>
	/// Every field is a byte, so apart from the optional identifier the length is fixed and
	/// content-independent.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetByteLength(remainLevel);

		nLength += Serializer.GetByteLength(remainExpRate);

		nLength += Serializer.GetByteLength(itemType);

		return nLength;
	}

	/// <summary>
	/// The order remainLevel, remainExpRate, itemType is the only thing telling the reader which
	/// byte is which.
	/// </summary>
	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveByte(stream, remainLevel);

		Serializer.SaveByte(stream, remainExpRate);

		Serializer.SaveByte(stream, itemType);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_SinglePlayPreItemUnLockResultToC.Load() - Invalid message identifier"); }
		}

		// Read back in the order Save wrote them; swapping two of these lines would silently swap
		// the values, since all three are bytes.
		remainLevel = Serializer.LoadByte(stream);

		remainExpRate = Serializer.LoadByte(stream);

		itemType = Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_SinglePlayPreItemUnLockResultToC

//(163621690)XXP_LINEDASH_SinglePlayItemUnLockResultToC : 싱글 플레이 아이템 잠금 해제 결과를 보낸다
public sealed class XXP_LINEDASH_SinglePlayItemUnLockResultToC : IMessage
{
	public const int	nMsgID				= 163621690;
	private bool		bSubMessageFlag;

	/// <summary>
	/// A single byte in the range 0 to 255.
	/// </summary>
	public byte	lv;

	public XXP_LINEDASH_SinglePlayItemUnLockResultToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_SinglePlayItemUnLockResultToC";
	}

	/// <summary>
	/// Identifier (unless flagged) plus one byte size; lv does not change the result.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetByteLength(lv);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveByte(stream, lv);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_SinglePlayItemUnLockResultToC.Load() - Invalid message identifier"); }
		}

		lv = Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_SinglePlayItemUnLockResultToC

//(236927610)XXP_LINEDASH_SimpleFriendInfo : 라인프렌즈 정보
public sealed class XXP_LINEDASH_SimpleFriendInfo : IMessage
{
	public const int	nMsgID				= 236927610;
	private bool		bSubMessageFlag;

	/// <summary>
	/// This message is also the element type of FriendListToC.friendList, where Serializer's
	/// message helpers frame each entry.
	/// </summary>
	public long	userNo;
	public String	nick;
	public String	photoURL;

	public XXP_LINEDASH_SimpleFriendInfo(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_SimpleFriendInfo";
	}

	/// <summary>
	/// The strings are sized with UTF-8, so the length grows with the bytes of nick and photoURL,
	/// not their character count; any change here changes the per-entry size FriendListToC adds up.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetStringLength(nick, "utf-8");

		nLength += Serializer.GetStringLength(photoURL, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveString(stream, nick, "utf-8");

		Serializer.SaveString(stream, photoURL, "utf-8");
	}

	/// <summary>
	/// When used as a list element, FriendListToC creates a fresh instance for each entry and
	/// passes it to Serializer.LoadMessage, which reads into it.
	/// </summary>
	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_SimpleFriendInfo.Load() - Invalid message identifier"); }
		}

		userNo = Serializer.LoadLong(stream);

		nick = Serializer.LoadString(stream, "utf-8");

		photoURL = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_SimpleFriendInfo

//(4225322)XXP_LINEDASH_FriendListToS : 친구 정보 요청
public sealed class XXP_LINEDASH_FriendListToS : IMessage
{
	public const int	nMsgID				= 4225322;
	private bool		bSubMessageFlag;

	public long	userNo;
	/// <summary>
	/// Signed byte in the range -128 to 127, saved and loaded with the SByte helpers; FriendListToC
	/// carries a field with the same name and type.
	/// </summary>
	public sbyte	reqType;
	/// <summary>
	/// Unsigned byte, so values are limited to 0 to 255.
	/// </summary>
	public byte	offset;

	public XXP_LINEDASH_FriendListToS(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_FriendListToS";
	}

	/// <summary>
	/// All three fields are fixed-size types, so the length depends only on the sub-message flag.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetSByteLength(reqType);

		nLength += Serializer.GetByteLength(offset);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveSByte(stream, reqType);

		Serializer.SaveByte(stream, offset);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_FriendListToS.Load() - Invalid message identifier"); }
		}

		userNo = Serializer.LoadLong(stream);

		reqType = Serializer.LoadSByte(stream);

		offset = Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_FriendListToS

//(176815930)XXP_LINEDASH_FriendListToC : 친구 정보를 반환한다
public sealed class XXP_LINEDASH_FriendListToC : IMessage
{
	public const int	nMsgID				= 176815930;
	private bool		bSubMessageFlag;

	/// <summary>
	/// Signed 32-bit code read before reqType and the list; this class does not interpret its
	/// values.
	/// </summary>
	public int	errCode;
	public sbyte	reqType;
	/// <summary>
	/// Created at construction so GetLength and Save work on a new instance without setup; an empty
	/// list is still written as a count of zero.
	/// </summary>
	public List<XXP_LINEDASH_SimpleFriendInfo> friendList = new List<XXP_LINEDASH_SimpleFriendInfo>();

	public XXP_LINEDASH_FriendListToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_FriendListToC";
	}

	/// <summary>
	/// The list's bytes are sized as a 4-byte count plus the size of each element.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetIntLength(errCode);

		nLength += Serializer.GetSByteLength(reqType);

		// These 4 bytes are the element count Save writes as a raw Int32; they are counted even
		// for an empty list, so three friends cost 4 bytes plus the three element sizes.
		nLength += 4;
		// Each element is sized through Serializer.GetMessageLength, the same helper family Save
		// uses through SaveMessage, so both sides use the same per-element framing.
		foreach(IMessage element in friendList){
			nLength += Serializer.GetMessageLength(element);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveInt(stream, errCode);

		Serializer.SaveSByte(stream, reqType);

		// The count is written directly as a big-endian Int32 rather than through Serializer,
		// which matches the literal 4 in GetLength and the raw ReadInt32 in Load; three entries go
		// out as 00 00 00 03.
		stream.Write(IPAddress.HostToNetworkOrder(friendList.Count));
		// Elements are written in list order, and Load adds them back in the same order, so
		// positions in friendList are kept across the wire.
		foreach(IMessage element in friendList){
			Serializer.SaveMessage(stream, element);
		}

	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_FriendListToC.Load() - Invalid message identifier"); }
		}

		errCode = Serializer.LoadInt(stream);

		reqType = Serializer.LoadSByte(stream);

		// Clearing first makes Load replace the entries of a reused instance instead of appending
		// to them.
		friendList.Clear();
		// The count comes back from network order; if it is zero or negative the loop body never
		// runs and friendList stays empty.
		int nSize2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nSize2; ++i){
			// A new SimpleFriendInfo for every entry keeps list items from sharing one object;
			// LoadMessage fills its fields from the stream.
			XXP_LINEDASH_SimpleFriendInfo value = new XXP_LINEDASH_SimpleFriendInfo();
			Serializer.LoadMessage(stream, value);
			friendList.Add(value);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_FriendListToC

//(41960362)XXP_LINEDASH_LinkUpLineToS : 라인프렌즈 연동 요청
public sealed class XXP_LINEDASH_LinkUpLineToS : IMessage
{
	public const int	nMsgID				= 41960362;
	private bool		bSubMessageFlag;

	/// <summary>
	/// The only payload; with the flag clear the message is the identifier followed by this long.
	/// </summary>
	public long	userNo;

	public XXP_LINEDASH_LinkUpLineToS(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_LinkUpLineToS";
	}

	/// <summary>
	/// Fixed length, because userNo is a long whatever its value.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_LinkUpLineToS.Load() - Invalid message identifier"); }
		}

		userNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_LinkUpLineToS

//(214762714)XXP_LINEDASH_LinkUpLineToC : 라인프렌즈 연동 결과
public sealed class XXP_LINEDASH_LinkUpLineToC : IMessage
{
	public const int	nMsgID				= 214762714;
	private bool		bSubMessageFlag;

	/// <summary>
	/// Single int result; the class does not interpret its values.
	/// </summary>
	public int	errCode;

	public XXP_LINEDASH_LinkUpLineToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_LinkUpLineToC";
	}

	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		// The identifier and errCode are both sized as ints; without the identifier only errCode
		// remains.
		nLength += Serializer.GetIntLength(errCode);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveInt(stream, errCode);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_LinkUpLineToC.Load() - Invalid message identifier"); }
		}

		errCode = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_LinkUpLineToC

//(169779690)XXP_LINEDASH_ReqHPFriendToS : 친구 목숨 요청 요청
public sealed class XXP_LINEDASH_ReqHPFriendToS : IMessage
{
	public const int	nMsgID				= 169779690;
	private bool		bSubMessageFlag;

	/// <summary>
	/// The order userNo, friendIndex, friendUserNo must match on both ends; the two longs are
	/// separated by the int, so moving friendIndex would make the reader split those bytes
	/// differently.
	/// </summary>
	public long	userNo;
	public int	friendIndex;
	public long	friendUserNo;

	public XXP_LINEDASH_ReqHPFriendToS(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_ReqHPFriendToS";
	}

	/// <summary>
	/// All fields are fixed-size, so the result depends only on the sub-message flag.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetIntLength(friendIndex);

		nLength += Serializer.GetLongLength(friendUserNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveInt(stream, friendIndex);

		Serializer.SaveLong(stream, friendUserNo);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_ReqHPFriendToS.Load() - Invalid message identifier"); }
		}

		// Read back in Save's order; if the stream ends early, the fields already assigned keep
		// their new values and the rest keep their old ones.
		userNo = Serializer.LoadLong(stream);

		friendIndex = Serializer.LoadInt(stream);

		friendUserNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_ReqHPFriendToS

//(66680378)XXP_LINEDASH_ReqHPFriendToC : 친구 목숨 요청 결과
public sealed class XXP_LINEDASH_ReqHPFriendToC : IMessage
{
	public const int	nMsgID				= 66680378;
	private bool		bSubMessageFlag;

	/// <summary>
	/// errCode is read before friendIndex, so the two ints can only be told apart by their
	/// position.
	/// </summary>
	public int	errCode;
	public int	friendIndex;

	public XXP_LINEDASH_ReqHPFriendToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_ReqHPFriendToC";
	}

	/// <summary>
	/// Two ints plus the optional identifier, so the length is the same for any field values.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetIntLength(errCode);

		nLength += Serializer.GetIntLength(friendIndex);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveInt(stream, errCode);

		Serializer.SaveInt(stream, friendIndex);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_ReqHPFriendToC.Load() - Invalid message identifier"); }
		}

		errCode = Serializer.LoadInt(stream);

		friendIndex = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_ReqHPFriendToC

//(49645162)XXP_LINEDASH_GiveHPFirendToS : 친구 목숨 주기 요청
public sealed class XXP_LINEDASH_GiveHPFirendToS : IMessage
{
	public const int	nMsgID				= 49645162;
	private bool		bSubMessageFlag;

	/// <summary>
	/// Same field layout and order as ReqHPFriendToS; only the identifier separates the two on the
	/// wire, so Load's identifier check is what keeps one from being read as the other.
	/// </summary>
	public long	userNo;
	public int	friendIndex;
	public long	friendUserNo;

	public XXP_LINEDASH_GiveHPFirendToS(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_GiveHPFirendToS";
	}

	/// <summary>
	/// Fixed-size fields only, so the length does not depend on the values.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetIntLength(friendIndex);

		nLength += Serializer.GetLongLength(friendUserNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveInt(stream, friendIndex);

		Serializer.SaveLong(stream, friendUserNo);
	}

	/// <summary>
	/// When the flag is set, nothing confirms that the bytes belong to this message type, because
	/// the identifier check is skipped.
	/// </summary>
	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_GiveHPFirendToS.Load() - Invalid message identifier"); }
		}

		userNo = Serializer.LoadLong(stream);

		friendIndex = Serializer.LoadInt(stream);

		friendUserNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_GiveHPFirendToS

//(240190250)XXP_LINEDASH_GiveHPFirendToC : 친구 목숨 주기 결과 ( 옵저버 패턴 )
public sealed class XXP_LINEDASH_GiveHPFirendToC : IMessage
{
	public const int	nMsgID				= 240190250;
	private bool		bSubMessageFlag;

	/// <summary>
	/// Same two-int layout as ReqHPFriendToC; with the identifier check skipped the two messages
	/// cannot be told apart.
	/// </summary>
	public int	errCode;
	public int	friendIndex;

	public XXP_LINEDASH_GiveHPFirendToC(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_GiveHPFirendToC";
	}

	/// <summary>
	/// Identifier (unless flagged) plus two int sizes.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetIntLength(errCode);

		nLength += Serializer.GetIntLength(friendIndex);

		return nLength;
	}

	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveInt(stream, errCode);

		Serializer.SaveInt(stream, friendIndex);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_GiveHPFirendToC.Load() - Invalid message identifier"); }
		}

		errCode = Serializer.LoadInt(stream);

		friendIndex = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_GiveHPFirendToC

//(146958026)XXP_LINEDASH_UseHPInMailBoxToS : 우편함에서 목숨 받기 요청
public sealed class XXP_LINEDASH_UseHPInMailBoxToS : IMessage
{
	public const int	nMsgID				= 146958026;
	private bool		bSubMessageFlag;

	/// <summary>
	/// mailIndex is unsigned and mailID signed; each uses its matching UInt or Int helper, so
	/// changing either type changes which helper runs and must be done on both ends.
	/// </summary>
	public long	userNo;
	public uint	mailIndex;
	public int	mailID;

	public XXP_LINEDASH_UseHPInMailBoxToS(){
		bSubMessageFlag = false;
	}

	public override int GetID(){
		return nMsgID;
	}

	public override string GetName(){
		return "XXP_LINEDASH_UseHPInMailBoxToS";
	}

	/// <summary>
	/// Every field is fixed-size, so the length is the same for any mail values.
	/// </summary>
	public override int GetLength(){
		int nLength = 0;
		if(!bSubMessageFlag){ nLength += Serializer.GetIntLength(nMsgID); }

		nLength += Serializer.GetLongLength(userNo);

		nLength += Serializer.GetUIntLength(mailIndex);

		nLength += Serializer.GetIntLength(mailID);

		return nLength;
	}

	/// <summary>
	/// Order on the wire is userNo, mailIndex, mailID after the optional identifier; Load reads
	/// them in the same order.
	/// </summary>
	public override void Save(BinaryWriter stream){
		if(!bSubMessageFlag){ stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); }

		Serializer.SaveLong(stream, userNo);

		Serializer.SaveUInt(stream, mailIndex);

		Serializer.SaveInt(stream, mailID);
	}

	public override void Load(BinaryReader stream){
		if(!bSubMessageFlag){
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID){ throw new XDRException("XXP_LINEDASH_UseHPInMailBoxToS.Load() - Invalid message identifier"); }
		}

		// Fields are assigned one at a time, so a read that fails partway leaves the earlier
		// fields updated and the later ones unchanged.
		userNo = Serializer.LoadLong(stream);

		mailIndex = Serializer.LoadUInt(stream);

		mailID = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag){ this.bSubMessageFlag = bSubMessageFlag; }

	public override bool GetSubMessageFlag(){ return bSubMessageFlag; }

}//class XXP_LINEDASH_UseHPInMailBoxToS
