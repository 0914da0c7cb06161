/*
 * Defines the binary wire messages for player info, friend rankings, a single long-valued request,
 * rare items and per-level settings. Each one is a sealed XDR.IMessage whose public fields go
 * through the XDR Serializer in one fixed order. Every class follows the same pattern: GetLength
 * sums the encoded sizes, Save writes the fields, and Load reads them back, all three walking the
 * fields in the same sequence. Unless the sub-message flag is set, a four-byte message ID in
 * network byte order leads the payload, and Load throws XDRException if that ID does not match.
 * Container messages nest XXP_LINEDASH_MyInfo and lists of XXP_LINEDASH_FriendRankingInfo through
 * Serializer's message helpers, with each list preceded by a four-byte element count.
 */
using System;
using System.Net;
using System.IO;

using System.Collections.Generic;

using XDR;
using XDR.Translator;


////////////////////////////////////////////////////////////////////////////
//
// Messages Definition
//
////////////////////////////////////////////////////////////////////////////
public sealed class XXP_LINEDASH_MyInfo : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 130914138;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	/// <summary>
	/// Fields are encoded in declaration order, which is also the order GetLength, Save and Load
	/// visit them. Reordering or inserting a field means changing all three the same way; otherwise
	/// a peer reads shifted bytes.
	/// </summary>
	public byte lv = 0;
	public byte expRate = 0;
	public uint cash = 0;
	public ushort hp = 0;
	public ushort remainSec = 0;
	public byte newMailCount = 0;
	public uint playCount = 0;
	public uint bestScore = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_MyInfo()
	{
		// A new instance starts as a top-level message, so Save prefixes nMsgID and Load expects
		// it until SetSubMessageFlag(true) is called.
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// Returns a string literal rather than reflecting the type, so renaming the class does not
	/// change this value.
	/// </summary>
	public override string GetName()
	{
		return "XXP_LINEDASH_MyInfo";
	}
	
	/// <summary>
	/// Adds the encoded size of each field in the same order Save writes them; the total has to
	/// match what Save actually emits for the two to stay in step.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		// The ID is counted only under the same condition that makes Save write it.
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetByteLength(lv);
		nLength += Serializer.GetByteLength(expRate);
		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUShortLength(remainSec);
		nLength += Serializer.GetByteLength(newMailCount);
		nLength += Serializer.GetUIntLength(playCount);
		nLength += Serializer.GetUIntLength(bestScore);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		// HostToNetworkOrder turns the ID into network byte order before BinaryWriter writes it,
		// and Load undoes this with NetworkToHostOrder. For a sub-message the ID is left out
		// entirely.
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveByte(stream, lv);
		Serializer.SaveByte(stream, expRate);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainSec);
		Serializer.SaveByte(stream, newMailCount);
		Serializer.SaveUInt(stream, playCount);
		Serializer.SaveUInt(stream, bestScore);
	}
	
	/// <summary>
	/// Overwrites each field from the stream in Save's order. The bytes must come from a writer
	/// using the same sub-message flag; otherwise the ID word is either missing or read as field
	/// data.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before any field is assigned, so the instance keeps the
			// values it had before the call.
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_MyInfo.Load() - Invalid message identifier");
			}
		}
		// From here on, each Load helper must be the counterpart of the Save helper used for the
		// same field, or the reader consumes the wrong number of bytes.
		lv = Serializer.LoadByte(stream);
		expRate = Serializer.LoadByte(stream);
		cash = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
		remainSec = Serializer.LoadUShort(stream);
		newMailCount = Serializer.LoadByte(stream);
		playCount = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
	}
	
	/// <summary>
	/// Controls whether the ID header is written and expected. Writer and reader must set it the
	/// same way before calling Save or Load.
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
/// One ranking row that mixes fixed-size numbers with two UTF-8 strings, so its encoded length
/// varies with the text it carries.
/// </summary>
public sealed class XXP_LINEDASH_FriendRankingInfo : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 75450954;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public ushort rank = 0;
	public long userNo = 0;
	/// <summary>
	/// nick and photoURL start as null, unlike the numeric fields, which start at zero.
	/// </summary>
	public string nick;
	public byte lv = 0;
	public uint rankingScore = 0;
	public uint bestScore = 0;
	public string photoURL;
	public ushort remainGiveHPSec = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_FriendRankingInfo()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_FriendRankingInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetUShortLength(rank);
		nLength += Serializer.GetLongLength(userNo);
		// Strings are measured in UTF-8, so the byte count can exceed the character count; for
		// example, "é" is one character but two bytes.
		nLength += Serializer.GetStringLength(nick, "utf-8");
		nLength += Serializer.GetByteLength(lv);
		nLength += Serializer.GetUIntLength(rankingScore);
		nLength += Serializer.GetUIntLength(bestScore);
		nLength += Serializer.GetStringLength(photoURL, "utf-8");
		nLength += Serializer.GetUShortLength(remainGiveHPSec);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveUShort(stream, rank);
		Serializer.SaveLong(stream, userNo);
		// The encoding name here must match the one used in GetLength and Load, or the computed
		// length and the decoded text disagree with what was written.
		Serializer.SaveString(stream, nick, "utf-8");
		Serializer.SaveByte(stream, lv);
		Serializer.SaveUInt(stream, rankingScore);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveString(stream, photoURL, "utf-8");
		Serializer.SaveUShort(stream, remainGiveHPSec);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// The ID is read with a raw ReadInt32 and converted from network order, mirroring the
			// raw Write in Save.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_FriendRankingInfo.Load() - Invalid message identifier");
			}
		}
		rank = Serializer.LoadUShort(stream);
		userNo = Serializer.LoadLong(stream);
		// Strings are rebuilt with the same UTF-8 encoding they were saved with, and in the same
		// position between userNo and lv.
		nick = Serializer.LoadString(stream, "utf-8");
		lv = Serializer.LoadByte(stream);
		rankingScore = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
		photoURL = Serializer.LoadString(stream, "utf-8");
		remainGiveHPSec = Serializer.LoadUShort(stream);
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
/// Top-level response laid out as errCode, remainInitSec, an embedded XXP_LINEDASH_MyInfo, then a
/// count and that many XXP_LINEDASH_FriendRankingInfo entries.
/// </summary>
public sealed class XXP_LINEDASH_MainUIToC : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 49295226;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public int errCode = 0;
	public int remainInitSec = 0;
	/// <summary>
	/// Created together with the instance and reused by Load, which fills this existing object
	/// instead of allocating a new one.
	/// </summary>
	public XXP_LINEDASH_MyInfo myInfo = new XXP_LINEDASH_MyInfo();
	/// <summary>
	/// Starts empty. Save always writes its Count, so an empty list still produces a four-byte
	/// count of zero.
	/// </summary>
	public List<XXP_LINEDASH_FriendRankingInfo> friendRankingList = new List<XXP_LINEDASH_FriendRankingInfo>();
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_MainUIToC()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_MainUIToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetIntLength(remainInitSec);
		// The nested message is sized through Serializer rather than as a fixed number because its
		// content and header handling belong to the nested type.
		nLength += Serializer.GetMessageLength(myInfo);
		// Reserves four bytes for the list count, which Save writes with a raw stream.Write
		// instead of a Serializer helper.
		nLength += sizeof(int);
		// Each entry is sized on its own because every FriendRankingInfo carries strings of
		// varying length.
		foreach(IMessage itr in friendRankingList)
		{
			nLength += Serializer.GetMessageLength(itr);
		}
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, remainInitSec);
		Serializer.SaveMessage(stream, myInfo);
		// The count is byte-swapped and written as a raw int; on a little-endian host a list of 3
		// entries goes out as bytes 00 00 00 03.
		stream.Write(IPAddress.HostToNetworkOrder(friendRankingList.Count));
		foreach(IMessage itr in friendRankingList)
		{
			Serializer.SaveMessage(stream, itr);
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_MainUIToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		remainInitSec = Serializer.LoadInt(stream);
		Serializer.LoadMessage(stream, myInfo);
		// Clearing first stops a reused instance from appending new rows to those left by an
		// earlier Load.
		friendRankingList.Clear();
		// Read in the same raw network-order form Save used. A zero or negative value leaves the
		// list empty, because the loop body never runs.
		int nfriendRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nfriendRankingListCount; ++i)
		{
			// A fresh object for each entry, so every row in the list is a separate instance
			// filled by its own LoadMessage call.
			XXP_LINEDASH_FriendRankingInfo item = new XXP_LINEDASH_FriendRankingInfo();
			Serializer.LoadMessage(stream, item);
			friendRankingList.Add(item);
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
/// Response carrying only a ranking list, laid out as the optional ID, a count, then the entries.
/// </summary>
public sealed class XXP_LINEDASH_FriendPastRankingToC : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 215561626;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public List<XXP_LINEDASH_FriendRankingInfo> friendRankingList = new List<XXP_LINEDASH_FriendRankingInfo>();
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_FriendPastRankingToC()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_FriendPastRankingToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// Worked example: with the ID present and an empty list, Save emits eight bytes, four for
		// the ID and four for a zero count; each entry then adds its own GetMessageLength.
		nLength += sizeof(int);
		foreach(IMessage itr in friendRankingList)
		{
			nLength += Serializer.GetMessageLength(itr);
		}
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// Unlike the scalar fields elsewhere, the count bypasses Serializer and is byte-swapped
		// here, matching the raw ReadInt32 in Load.
		stream.Write(IPAddress.HostToNetworkOrder(friendRankingList.Count));
		foreach(IMessage itr in friendRankingList)
		{
			Serializer.SaveMessage(stream, itr);
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_FriendPastRankingToC.Load() - Invalid message identifier");
			}
		}
		// The list is reset before the count is read, so a failed read partway through leaves only
		// the entries loaded so far.
		friendRankingList.Clear();
		// The count decides how many entries are read next; the stream must hold exactly that many
		// FriendRankingInfo records.
		int nfriendRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nfriendRankingListCount; ++i)
		{
			XXP_LINEDASH_FriendRankingInfo item = new XXP_LINEDASH_FriendRankingInfo();
			Serializer.LoadMessage(stream, item);
			friendRankingList.Add(item);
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
/// Request message with a long and a uint field and no strings or lists, so its length does not
/// depend on field values.
/// </summary>
public sealed class XXP_LINEDASH_FriendRankingToS : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 199140010;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public long userNo = 0;
	/// <summary>
	/// rankingOffset is unsigned and goes through the UInt helpers on both sides.
	/// </summary>
	public uint rankingOffset = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_FriendRankingToS()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_FriendRankingToS";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(rankingOffset);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		// userNo comes before rankingOffset on the wire; Load reads them in the same order.
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, rankingOffset);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_FriendRankingToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		rankingOffset = Serializer.LoadUInt(stream);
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
/// Same list layout as XXP_LINEDASH_MainUIToC but without the embedded MyInfo: errCode,
/// remainInitSec, count, then the entries.
/// </summary>
public sealed class XXP_LINEDASH_FriendRankingToC : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 215921722;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public int errCode = 0;
	public int remainInitSec = 0;
	public List<XXP_LINEDASH_FriendRankingInfo> friendRankingList = new List<XXP_LINEDASH_FriendRankingInfo>();
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_FriendRankingToC()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_FriendRankingToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetIntLength(remainInitSec);
		// Four bytes for the raw list count that Save writes after the two int fields.
		nLength += sizeof(int);
		foreach(IMessage itr in friendRankingList)
		{
			nLength += Serializer.GetMessageLength(itr);
		}
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, remainInitSec);
		// The count sits between the two ints and the entries, so Load must read it at exactly
		// this point.
		stream.Write(IPAddress.HostToNetworkOrder(friendRankingList.Count));
		foreach(IMessage itr in friendRankingList)
		{
			Serializer.SaveMessage(stream, itr);
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_FriendRankingToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		remainInitSec = Serializer.LoadInt(stream);
		// Reset so that repeated Load calls on the same object replace the list rather than extend
		// it.
		friendRankingList.Clear();
		// A zero or negative count yields an empty list.
		int nfriendRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nfriendRankingListCount; ++i)
		{
			XXP_LINEDASH_FriendRankingInfo item = new XXP_LINEDASH_FriendRankingInfo();
			Serializer.LoadMessage(stream, item);
			friendRankingList.Add(item);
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
/// Request with a single long field; with the header present, its payload is the ID followed by
/// userNo.
/// </summary>
public sealed class XXP_LINEDASH_AddHPToS : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 267391610;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public long userNo = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_AddHPToS()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_AddHPToS";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(userNo);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// The only field, so its helper must match LoadLong in Load.
		Serializer.SaveLong(stream, userNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_AddHPToS.Load() - Invalid message identifier");
			}
		}
		// Reads the single field after the optional ID check.
		userNo = Serializer.LoadLong(stream);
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
/// Response of an int followed by two ushort fields, all fixed-size.
/// </summary>
public sealed class XXP_LINEDASH_AddHPToC : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 15948010;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public int errCode = 0;
	public ushort hp = 0;
	public ushort remainHPSec = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_AddHPToC()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_AddHPToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUShortLength(remainHPSec);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// errCode goes first, followed by hp and remainHPSec in that order.
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUShort(stream, remainHPSec);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_AddHPToC.Load() - Invalid message identifier");
			}
		}
		// Fields are read in the exact order Save writes them.
		errCode = Serializer.LoadInt(stream);
		hp = Serializer.LoadUShort(stream);
		remainHPSec = Serializer.LoadUShort(stream);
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
/// Fixed-size record of a long, a byte and a uint, with its own message ID like the other classes.
/// </summary>
public sealed class XXP_LINEDASH_RareItemInfo : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 147034618;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public long itemCode = 0;
	public byte itemType = 0;
	public uint price = 0;
	
	////////////////////////
	// Constructors/Destructors
	public XXP_LINEDASH_RareItemInfo()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEDASH_RareItemInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(itemCode);
		nLength += Serializer.GetByteLength(itemType);
		nLength += Serializer.GetUIntLength(price);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, itemCode);
		// itemType sits between the long and the uint, so its byte-sized helper shifts the offset
		// of price.
		Serializer.SaveByte(stream, itemType);
		Serializer.SaveUInt(stream, price);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("XXP_LINEDASH_RareItemInfo.Load() - Invalid message identifier");
			}
		}
		itemCode = Serializer.LoadLong(stream);
		itemType = Serializer.LoadByte(stream);
		price = Serializer.LoadUInt(stream);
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
/// Per-level settings record. nBonusPointRate is a float and goes through the float helpers, while
/// the other six fields are ints.
/// </summary>
public sealed class _LINEDASH_Level_GameInfoData : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 265339850;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public int nLevel = 0;
	public float nBonusPointRate = 0;
	public int nBlockType = 0;
	public int nPayItemExposeRange = 0;
	public int nComboLimitState = 0;
	public int nPlayLimitTime = 0;
	public int nRemoveBlockCnt = 0;
	
	////////////////////////
	// Constructors/Destructors
	public _LINEDASH_Level_GameInfoData()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "_LINEDASH_Level_GameInfoData";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(nLevel);
		// Uses the float length helper, matching SaveFloat and LoadFloat for the same field.
		nLength += Serializer.GetFloatLength(nBonusPointRate);
		nLength += Serializer.GetIntLength(nBlockType);
		nLength += Serializer.GetIntLength(nPayItemExposeRange);
		nLength += Serializer.GetIntLength(nComboLimitState);
		nLength += Serializer.GetIntLength(nPlayLimitTime);
		nLength += Serializer.GetIntLength(nRemoveBlockCnt);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, nLevel);
		// Must stay SaveFloat even though its neighbours are ints; switching helpers would shift
		// all later fields.
		Serializer.SaveFloat(stream, nBonusPointRate);
		Serializer.SaveInt(stream, nBlockType);
		Serializer.SaveInt(stream, nPayItemExposeRange);
		Serializer.SaveInt(stream, nComboLimitState);
		Serializer.SaveInt(stream, nPlayLimitTime);
		Serializer.SaveInt(stream, nRemoveBlockCnt);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("_LINEDASH_Level_GameInfoData.Load() - Invalid message identifier");
			}
		}
		nLevel = Serializer.LoadInt(stream);
		// Read as a float at the second position, matching Save.
		nBonusPointRate = Serializer.LoadFloat(stream);
		nBlockType = Serializer.LoadInt(stream);
		nPayItemExposeRange = Serializer.LoadInt(stream);
		nComboLimitState = Serializer.LoadInt(stream);
		nPlayLimitTime = Serializer.LoadInt(stream);
		nRemoveBlockCnt = Serializer.LoadInt(stream);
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
/// Carries the same first seven fields as _LINEDASH_Level_GameInfoData, in the same order, followed
/// by six floats. The two classes have different IDs, so a top-level Load of one from the other's
/// bytes throws.
/// </summary>
public sealed class _LINEDASH_Level_GameInfoDataEx : XDR.IMessage
{	
	////////////////////////
	// Constants Definition
	public const int nMsgID = 119222922;
	
	////////////////////////
	// Member Variables Definition
	private bool bSubMessageFlag;
	public int nLevel = 0;
	public float nBonusPointRate = 0;
	public int nBlockType = 0;
	public int nPayItemExposeRange = 0;
	public int nComboLimitState = 0;
	public int nPlayLimitTime = 0;
	public int nRemoveBlockCnt = 0;
	public float nRemoveBlockPB1 = 0;
	public float nRemoveBlockPB2 = 0;
	public float nRemoveBlockPB3 = 0;
	public float nRemoveBlockPB4 = 0;
	public float nRemoveBlockPB5 = 0;
	public float nRemoveBlockPB6 = 0;
	
	////////////////////////
	// Constructors/Destructors
	public _LINEDASH_Level_GameInfoDataEx()
	{
		bSubMessageFlag = false;
	}
	
	////////////////////////
	// Member Functions (Inherited From XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "_LINEDASH_Level_GameInfoDataEx";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		
		if(!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(nLevel);
		nLength += Serializer.GetFloatLength(nBonusPointRate);
		nLength += Serializer.GetIntLength(nBlockType);
		nLength += Serializer.GetIntLength(nPayItemExposeRange);
		nLength += Serializer.GetIntLength(nComboLimitState);
		nLength += Serializer.GetIntLength(nPlayLimitTime);
		nLength += Serializer.GetIntLength(nRemoveBlockCnt);
		// The six trailing floats follow the shared prefix; GetLength, Save and Load must keep
		// them in order 1 through 6.
		nLength += Serializer.GetFloatLength(nRemoveBlockPB1);
		nLength += Serializer.GetFloatLength(nRemoveBlockPB2);
		nLength += Serializer.GetFloatLength(nRemoveBlockPB3);
		nLength += Serializer.GetFloatLength(nRemoveBlockPB4);
		nLength += Serializer.GetFloatLength(nRemoveBlockPB5);
		nLength += Serializer.GetFloatLength(nRemoveBlockPB6);
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt(stream, nLevel);
		Serializer.SaveFloat(stream, nBonusPointRate);
		Serializer.SaveInt(stream, nBlockType);
		Serializer.SaveInt(stream, nPayItemExposeRange);
		Serializer.SaveInt(stream, nComboLimitState);
		Serializer.SaveInt(stream, nPlayLimitTime);
		Serializer.SaveInt(stream, nRemoveBlockCnt);
		// The float block is written after nRemoveBlockCnt, so the prefix layout stays the same as
		// in _LINEDASH_Level_GameInfoData.
		Serializer.SaveFloat(stream, nRemoveBlockPB1);
		Serializer.SaveFloat(stream, nRemoveBlockPB2);
		Serializer.SaveFloat(stream, nRemoveBlockPB3);
		Serializer.SaveFloat(stream, nRemoveBlockPB4);
		Serializer.SaveFloat(stream, nRemoveBlockPB5);
		Serializer.SaveFloat(stream, nRemoveBlockPB6);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nID != nMsgID)
			{
				throw new XDRException("_LINEDASH_Level_GameInfoDataEx.Load() - Invalid message identifier");
			}
		}
		nLevel = Serializer.LoadInt(stream);
		nBonusPointRate = Serializer.LoadFloat(stream);
		nBlockType = Serializer.LoadInt(stream);
		nPayItemExposeRange = Serializer.LoadInt(stream);
		nComboLimitState = Serializer.LoadInt(stream);
		nPlayLimitTime = Serializer.LoadInt(stream);
		nRemoveBlockCnt = Serializer.LoadInt(stream);
		// Reads the six floats in the same numbered order Save wrote them.
		nRemoveBlockPB1 = Serializer.LoadFloat(stream);
		nRemoveBlockPB2 = Serializer.LoadFloat(stream);
		nRemoveBlockPB3 = Serializer.LoadFloat(stream);
		nRemoveBlockPB4 = Serializer.LoadFloat(stream);
		nRemoveBlockPB5 = Serializer.LoadFloat(stream);
		nRemoveBlockPB6 = Serializer.LoadFloat(stream);
	}
	
	/// <summary>
	/// Set this the same way on the writing and reading sides when the record is embedded inside
	/// another message.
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
