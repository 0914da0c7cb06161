/*
 * Defines the mailbox message classes, which convert to and from a binary stream through the XDR
 * Serializer. Each class writes an optional 32-bit identifier in network byte order, then its
 * public fields in a fixed order. Load reads the fields back in that same order and throws
 * XDRException if the identifier does not equal nMsgID. GetLength adds up the field sizes in the
 * same order, so GetLength, Save and Load must change together. Setting the sub-message flag
 * removes the identifier from all three methods, and XXP_RENVIMEX_MailListToC holds a counted
 * sequence of XXP_RENVIMEX_MailInfo entries, each saved as a message of its own.
 */
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Carries an error code, a mail index, a new mail count and an hp value, always placed after the
/// identifier in exactly this order by GetLength, Save and Load; XXP_RENVIMEX_GiveHPInMailBoxToC
/// has the same layout under a different identifier.
/// </summary>
public sealed class XXP_RENVIMEX_UseHPInMailBoxToC : IMessage
{
	/// <summary>
	/// Written ahead of the fields and compared in Load, so a stream that starts with any other
	/// identifier makes Load throw instead of reading fields.
	/// </summary>
	public const int nMsgID = 78730730;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier; the writer and the reader must
	/// agree on this flag, or every later field is read four bytes off.
	/// </summary>
	private bool bSubMessageFlag = false;
	
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public ushort hp;
	
	
	public XXP_RENVIMEX_UseHPInMailBoxToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_UseHPInMailBoxToC";
	}
	
	
	/// <summary>
	/// Adds the identifier size only when this is not a sub-message, then each field's size as the
	/// Serializer reports it, in the order Save writes them.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetUIntLength(newMailCount);
		nLength += Serializer.GetUShortLength(hp);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder swaps the bytes on little-endian hosts so the identifier goes out
			// big-endian; Load undoes this with NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveUInt(stream, newMailCount);
		Serializer.SaveUShort(stream, hp);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is read raw with ReadInt32 and converted back to host order before
			// comparing; on a mismatch the throw happens before any field is assigned, so the
			// fields keep their earlier values.
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_UseHPInMailBoxToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		mailIndex = Serializer.LoadUInt(stream);
		newMailCount = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
	}
	
	
	/// <summary>
	/// Takes effect only for GetLength, Save or Load calls made after it; the default is false, so
	/// a newly built message always carries its identifier.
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
/// Carries a 64-bit user number, an unsigned mail index and a signed 32-bit mailID, in that order
/// after the identifier.
/// </summary>
public sealed class XXP_RENVIMEX_GiveHPInMailBoxToS : IMessage
{
	public const int nMsgID = 42036010;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	public uint mailIndex;
	public int mailID;
	
	
	public XXP_RENVIMEX_GiveHPInMailBoxToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_GiveHPInMailBoxToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetIntLength(mailID);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveInt(stream, mailID);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_GiveHPInMailBoxToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		mailIndex = Serializer.LoadUInt(stream);
		mailID = Serializer.LoadInt(stream);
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
/// Same fields and order as XXP_RENVIMEX_UseHPInMailBoxToC; only nMsgID and the name differ, so the
/// identifier check is the only thing that stops one class from parsing the other's bytes, and with
/// the flag set both would read each other's payload.
/// </summary>
public sealed class XXP_RENVIMEX_GiveHPInMailBoxToC : IMessage
{
	public const int nMsgID = 242879114;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public ushort hp;
	
	
	public XXP_RENVIMEX_GiveHPInMailBoxToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_GiveHPInMailBoxToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetUIntLength(newMailCount);
		nLength += Serializer.GetUShortLength(hp);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveUInt(stream, newMailCount);
		Serializer.SaveUShort(stream, hp);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_GiveHPInMailBoxToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		mailIndex = Serializer.LoadUInt(stream);
		newMailCount = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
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
/// Holds only a user number; with the flag clear, the payload is the identifier followed by that
/// long.
/// </summary>
public sealed class XXP_RENVIMEX_AcceptAllMailToS : IMessage
{
	public const int nMsgID = 224718906;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	
	
	public XXP_RENVIMEX_AcceptAllMailToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_AcceptAllMailToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_AcceptAllMailToS.Load() - Invalid message identifier");
			}
		}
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
/// Replies with an error code and an hp value, without the mail index or new mail count that the
/// single-mail classes above carry.
/// </summary>
public sealed class XXP_RENVIMEX_AcceptAllMailToC : IMessage
{
	public const int nMsgID = 255500538;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	public ushort hp;
	
	
	public XXP_RENVIMEX_AcceptAllMailToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_AcceptAllMailToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUShortLength(hp);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUShort(stream, hp);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_AcceptAllMailToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		hp = Serializer.LoadUShort(stream);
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
/// Describes one mail entry: a 64-bit id, a signed-byte type, another user's number and two
/// strings; XXP_RENVIMEX_MailListToC nests it as a list element.
/// </summary>
public sealed class XXP_RENVIMEX_MailInfo : IMessage
{
	public const int nMsgID = 144236154;
	private bool bSubMessageFlag = false;
	
	public long mailID;
	public sbyte mailType;
	public long friendUserNo;
	public string friendNick;
	public string friendPhotoUrl;
	
	
	public XXP_RENVIMEX_MailInfo()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_MailInfo";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(mailID);
		nLength += Serializer.GetSByteLength(mailType);
		nLength += Serializer.GetLongLength(friendUserNo);
		// The value and encoding name are both passed, so the size follows the text's UTF-8 form;
		// Save and Load use the same "utf-8" name, and all three must keep it in step.
		nLength += Serializer.GetStringLength(friendNick, "utf-8");
		nLength += Serializer.GetStringLength(friendPhotoUrl, "utf-8");
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, mailID);
		Serializer.SaveSByte(stream, mailType);
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveString(stream, friendNick, "utf-8");
		Serializer.SaveString(stream, friendPhotoUrl, "utf-8");
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_MailInfo.Load() - Invalid message identifier");
			}
		}
		mailID = Serializer.LoadLong(stream);
		mailType = Serializer.LoadSByte(stream);
		friendUserNo = Serializer.LoadLong(stream);
		friendNick = Serializer.LoadString(stream, "utf-8");
		friendPhotoUrl = Serializer.LoadString(stream, "utf-8");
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
/// Has the same single-long layout as XXP_RENVIMEX_AcceptAllMailToS; only the identifier differs.
/// </summary>
public sealed class XXP_RENVIMEX_MailListToS : IMessage
{
	public const int nMsgID = 94665082;
	private bool bSubMessageFlag = false;
	
	public long userNo;
	
	
	public XXP_RENVIMEX_MailListToS()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_MailListToS";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(userNo);
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_MailListToS.Load() - Invalid message identifier");
			}
		}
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
/// An error code followed by a count-prefixed list of XXP_RENVIMEX_MailInfo entries, where each
/// entry goes through the Serializer message calls instead of being written field by field.
/// </summary>
public sealed class XXP_RENVIMEX_MailListToC : IMessage
{
	public const int nMsgID = 49756074;
	private bool bSubMessageFlag = false;
	
	public int errCode;
	/// <summary>
	/// Starts empty, not null, so Save on a new object writes a count of zero; Load replaces the
	/// contents.
	/// </summary>
	public List<XXP_RENVIMEX_MailInfo> mailList = new List<XXP_RENVIMEX_MailInfo>();
	
	
	public XXP_RENVIMEX_MailListToC()
	{
	}
	
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	
	public override string GetName()
	{
		return "XXP_RENVIMEX_MailListToC";
	}
	
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(errCode);
		// Space for the entry count, which Save writes as a bare Int32 outside the Serializer and
		// so always takes four bytes. For two entries the total is the identifier size plus the
		// errCode size plus 4 plus each entry's message length.
		nLength += sizeof(int);
		foreach (IMessage mailInfo in mailList)
		{
			nLength += Serializer.GetMessageLength(mailInfo);
		}
		return nLength;
	}
	
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		// The count is written in network order before any entry so that Load knows how many
		// entries to read; an empty list writes only this zero.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(mailList.Count));
		foreach (IMessage mailInfo in mailList)
		{
			Serializer.SaveMessage(stream, mailInfo);
		}
	}
	
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_MailListToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		// Cleared first so that loading into a reused object does not append to entries from an
		// earlier read.
		mailList.Clear();
		// A zero or negative count runs the loop no times and leaves the list empty.
		int nMailListCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nMailListCount; i++)
		{
			// Each entry gets a fresh instance, so no two entries share an object.
			XXP_RENVIMEX_MailInfo mailListItem = new XXP_RENVIMEX_MailInfo();
			Serializer.LoadMessage(stream, mailListItem);
			mailList.Add(mailListItem);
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
