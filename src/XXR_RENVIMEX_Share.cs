/*
 * Defines seven small binary message classes that follow the same scheme as the mailbox messages:
 * an optional big-endian identifier, then fixed-order fields handled by the XDR Serializer. The
 * ToS-suffixed classes carry a user number and a friend's user number, and most of them add a
 * friend index. The ToC-suffixed classes carry an errCode, and some add friendIndex. In each class
 * GetLength, Save and Load must list the same fields in the same order, and Load throws
 * XDRException when the leading identifier is not nMsgID.
 */
using System.Net;
using System.IO;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Writes userNo, friendUserNo and friendIndex in that order; XXP_RENVIMEX_ShareNewRecordToS and
/// XXP_RENVIMEX_InviteFriendToS use exactly this layout, so only the identifier tells them apart in
/// the stream.
/// </summary>
public sealed class XXP_RENVIMEX_ShareLevelUpToS : IMessage
{
	/// <summary>
	/// Checked first in Load; when the sub-message flag is set, nothing tells this payload apart
	/// from the two other classes with the same fields.
	/// </summary>
	public const int nMsgID = 266599306;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	public long friendUserNo;
	public uint friendIndex;
	
	
	public XXP_RENVIMEX_ShareLevelUpToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareLevelUpToS";
	}
	
	
	/// <summary>
	/// With the flag at its default, the total is the identifier size plus two long sizes and one
	/// uint size, as the Serializer reports them.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(friendUserNo);
		nLength += Serializer.GetUIntLength(friendIndex);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Converted to network order before BinaryWriter writes it; Load converts it back
			// before comparing.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveUInt(stream, friendIndex);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Read with ReadInt32 directly rather than through the Serializer, mirroring how Save
			// writes it.
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareLevelUpToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		friendUserNo = Serializer.LoadLong(stream);
		friendIndex = Serializer.LoadUInt(stream);
	}
	
	
	/// <summary>
	/// Set this before calling GetLength, Save or Load; changing it between saving and loading the
	/// same bytes shifts every field by the identifier's four bytes.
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
/// An error code, then friendIndex; XXP_RENVIMEX_ShareNewRecordToC has the identical layout under
/// another identifier.
/// </summary>
public sealed class XXP_RENVIMEX_ShareLevelUpToC : IMessage
{
	public const int nMsgID = 130010794;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	public uint friendIndex;
	
	
	public XXP_RENVIMEX_ShareLevelUpToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareLevelUpToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(friendIndex);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, friendIndex);
	}
	
	
	/// <summary>
	/// On an identifier mismatch the throw comes before errCode or friendIndex is assigned, so both
	/// keep their old values.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareLevelUpToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		friendIndex = Serializer.LoadUInt(stream);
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
/// The same three fields in the same order as XXP_RENVIMEX_ShareLevelUpToS, under its own
/// identifier.
/// </summary>
public sealed class XXP_RENVIMEX_ShareNewRecordToS : IMessage
{
	public const int nMsgID = 176583578;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	public long friendUserNo;
	public uint friendIndex;
	
	
	public XXP_RENVIMEX_ShareNewRecordToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareNewRecordToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(friendUserNo);
		nLength += Serializer.GetUIntLength(friendIndex);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveUInt(stream, friendIndex);
	}
	
	
	/// <summary>
	/// The order here must match Save exactly, because nothing in the stream marks where one field
	/// ends and the next begins.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareNewRecordToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		friendUserNo = Serializer.LoadLong(stream);
		friendIndex = Serializer.LoadUInt(stream);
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
/// The same two-field layout as XXP_RENVIMEX_ShareLevelUpToC, under its own identifier.
/// </summary>
public sealed class XXP_RENVIMEX_ShareNewRecordToC : IMessage
{
	public const int nMsgID = 254835098;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	public uint friendIndex;
	
	
	public XXP_RENVIMEX_ShareNewRecordToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareNewRecordToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(friendIndex);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, friendIndex);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareNewRecordToC.Load() - Invalid message identifier");
			}
		}
		// The error code is read before friendIndex because Save wrote it first.
		errCode = Serializer.LoadInt(stream);
		friendIndex = Serializer.LoadUInt(stream);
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
/// Two longs only, with no friend index, unlike the other ToS-suffixed classes in this file.
/// </summary>
public sealed class XXP_RENVIMEX_ShareChangedRankingToS : IMessage
{
	public const int nMsgID = 142594122;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	public long friendUserNo;
	
	
	public XXP_RENVIMEX_ShareChangedRankingToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareChangedRankingToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(friendUserNo);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, friendUserNo);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareChangedRankingToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		friendUserNo = Serializer.LoadLong(stream);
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
/// Only an error code follows the identifier, so with the flag set the payload is that single int.
/// </summary>
public sealed class XXP_RENVIMEX_ShareChangedRankingToC : IMessage
{
	public const int nMsgID = 248662378;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	
	
	public XXP_RENVIMEX_ShareChangedRankingToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_ShareChangedRankingToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_ShareChangedRankingToC.Load() - Invalid message identifier");
			}
		}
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
/// The same userNo, friendUserNo and friendIndex layout as the other two three-field ToS-suffixed
/// classes; only nMsgID and the name differ.
/// </summary>
public sealed class XXP_RENVIMEX_InviteFriendToS : IMessage
{
	public const int nMsgID = 267201930;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	public long friendUserNo;
	public uint friendIndex;
	
	
	public XXP_RENVIMEX_InviteFriendToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_InviteFriendToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(friendUserNo);
		nLength += Serializer.GetUIntLength(friendIndex);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveUInt(stream, friendIndex);
	}
	
	
	/// <summary>
	/// The identifier check is what rejects a stream holding one of the same-layout classes; with
	/// the flag set that check is skipped.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_InviteFriendToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		friendUserNo = Serializer.LoadLong(stream);
		friendIndex = Serializer.LoadUInt(stream);
	}
	
	
	/// <summary>
	/// Shared by GetLength, Save and Load, so set it once before any of them runs for a given
	/// stream.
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
