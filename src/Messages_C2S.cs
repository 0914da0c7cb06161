/*
 * Defines four request messages that each turn a few fixed fields into bytes on a BinaryWriter and
 * back from a BinaryReader. Every class follows one pattern. GetLength sums the sizes Serializer
 * reports for an optional Int32 identifier header and for each field. Save writes the header and
 * then the fields in one fixed order, and Load checks the header and reads the fields back in that
 * same order. A private sub-message flag, set through SetSubMessageFlag, is read by all three
 * methods and makes them skip the header together. The one message with a list writes an Int32
 * item count before the items.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Request holding userNo then rankingOffset after the header. Save, Load and GetLength must list
/// these fields in the same order, since nothing on the wire marks where one field ends.
/// </summary>
public sealed class XXP_RENVIMEX_V4_FriendRankingToS : IMessage
{
	public const Int32 nMsgID = 86739178;

	public XXP_RENVIMEX_V4_FriendRankingToS()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_FriendRankingToS";
	}

	public Int64 userNo;
	public UInt32 rankingOffset;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(rankingOffset);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the identifier in network byte order before BinaryWriter
			// writes its four bytes. Load undoes this with NetworkToHostOrder, so the two
			// conversions must stay paired.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, rankingOffset);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// This local shadows the class constant, which is why the comparison below names the
			// class explicitly. On a mismatch the exception leaves every field untouched, because
			// no field has been assigned yet.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_FriendRankingToS.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_FriendRankingToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		rankingOffset = Serializer.LoadUInt(stream);
	}

	/// <summary>
	/// Read by GetLength, Save and Load alike. When it is true, none of them touch the identifier
	/// header, so sender and receiver must agree on it before a Save and Load pair.
	/// </summary>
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
/// Request whose body is userNo, friendIndex and friendUserNo in that order, using the long, int
/// and long Serializer routines respectively.
/// </summary>
public sealed class XXP_RENVIMEX_V4_GiveCashFriendToS : IMessage
{
	public const Int32 nMsgID = 39965450;

	public XXP_RENVIMEX_V4_GiveCashFriendToS()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_GiveCashFriendToS";
	}

	public Int64 userNo;
	public Int32 friendIndex;
	public Int64 friendUserNo;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetIntLength(friendIndex);
		nLength += Serializer.GetLongLength(friendUserNo);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveInt(stream, friendIndex);
		Serializer.SaveLong(stream, friendUserNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_GiveCashFriendToS.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_GiveCashFriendToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		friendIndex = Serializer.LoadInt(stream);
		friendUserNo = Serializer.LoadLong(stream);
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
/// Smallest request here: after the optional header, the body is a single userNo.
/// </summary>
public sealed class XXP_RENVIMEX_V4_DormantRewardToS : IMessage
{
	public const Int32 nMsgID = 145383642;

	public XXP_RENVIMEX_V4_DormantRewardToS()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_DormantRewardToS";
	}

	public Int64 userNo;

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(userNo);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_DormantRewardToS.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_DormantRewardToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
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
/// Request carrying userNo and a variable-length list of Int64 item codes.
/// </summary>
public sealed class XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS : IMessage
{
	public const Int32 nMsgID = 236970762;

	public XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS";
	}

	public Int64 userNo;
	public List<Int64> buyGameItemCodeList = new List<Int64>();

	public override Int32 GetLength()
	{
		Int32 nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(userNo);

		// Additional length for Array count
		nLength += 4;
		// The 4 added above is the Int32 count that Save writes before the items. With three
		// codes, the total is the header length, the userNo length, 4, and three long lengths.
		foreach (Int64 item in buyGameItemCodeList)
		{
			nLength += Serializer.GetLongLength(item);
		}
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		// The count is an Int32 written directly by BinaryWriter, not through Serializer, which is
		// why GetLength reserves a plain 4 bytes for it.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (Int64 item in buyGameItemCodeList)
		{
			Serializer.SaveLong(stream, item);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgID != XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS.nMsgID)
			{
				throw new XDRException("XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);

		// Cleared first so that loading into a reused instance replaces the earlier codes instead
		// of appending to them.
		buyGameItemCodeList.Clear();

		// Size is taken from the stream as is. Zero or a negative value leaves the list empty,
		// because the loop never runs.
		Int32 Size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < Size; i++)
		{
			Int64 buyGameItemCode = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(buyGameItemCode);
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
