/// <summary>
/// Defines network messages that each write, measure and read their own fields in a fixed order
/// through XDR.Translator.Serializer. This first one carries an error code and a coin value. Each
/// class pairs GetLength, Save and Load over the same fields in the same order, so a change to one
/// of the three needs the same change in the other two. When the sub-message flag is false, the
/// class's constant ID goes first as a 4-byte big-endian int, and Load checks it and throws
/// XDR.XDRException on a mismatch. List and dictionary members are written as a 4-byte big-endian
/// count followed by their entries.
/// </summary>
public sealed class XXP_LINEDASH_V2_CoinToC : XDR.IMessage {
    public const int nMsgID = 174360986;
    /// <summary>
    /// When true, the leading ID is left out of GetLength, Save and Load together. Writer and
    /// reader must use the same setting, or Load reads the first field's bytes as the ID, or reads
    /// the ID as the first field.
    /// </summary>
    private bool bSubMessageFlag;

    public int errCode;
    public uint coin;
    public XXP_LINEDASH_V2_CoinToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_CoinToC";
    }

    /// <summary>
    /// The sum must equal the number of bytes Save writes. Callers can use it to size or frame the
    /// message, so an added field needs its length term here as well.
    /// </summary>
    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetUIntLength(coin);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			// BinaryWriter writes an int little-endian, so the ID is first converted to network
			// (big-endian) order. The bytes on the wire are then the same on any host.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, coin);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			// The ID is checked before any field is read, so a mismatch throws and leaves errCode
			// and coin as they were.
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_CoinToC.Load() - Invalid message identifier");
			}
		}
		// Fields are read in the order Save wrote them: errCode, then coin.
		errCode	= XDR.Translator.Serializer.LoadInt(stream);
		coin	= XDR.Translator.Serializer.LoadUInt(stream);
	}

	/// <summary>
	/// Set this before calling GetLength, Save or Load. Changing it between GetLength and Save
	/// makes the computed length differ from the written bytes by the size of the ID.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// Has no payload fields, so the message is only its ID. With the sub-message flag set, GetLength
/// returns 0, Save writes nothing and Load reads nothing.
/// </summary>
public sealed class XXP_LINEDASH_V2_OpenStickerMissionToC : XDR.IMessage {
    public const int nMsgID = 239030954;
    private bool bSubMessageFlag;


    public XXP_LINEDASH_V2_OpenStickerMissionToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_OpenStickerMissionToC";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// With the flag false, only the ID's length is counted. With it true, the result is 0.
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			// Its only job is this identifier check. No other bytes are consumed.
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_OpenStickerMissionToC.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// Describes a single mission. XXP_LINEDASH_V2_StickerMissionToC builds instances of it for each
/// element of its missionList.
/// </summary>
public sealed class XXP_LINEDASH_V2_StickerMission : XDR.IMessage {
    public const int nMsgID = 53868506;
    private bool bSubMessageFlag;

    public string title;
    public bool isCompleted;
    public uint curAchievement;
    public uint goalAchievement;
    public XXP_LINEDASH_V2_StickerMission()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_StickerMission";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The encoding name passed here must match the one passed to SaveString and LoadString. A
		// different encoding can change the byte count of non-ASCII titles and put the length out
		// of step with the written bytes.
		nSize += XDR.Translator.Serializer.GetStringLength(title, "utf-8");
		nSize += XDR.Translator.Serializer.GetBooleanLength(isCompleted);
		nSize += XDR.Translator.Serializer.GetUIntLength(curAchievement);
		nSize += XDR.Translator.Serializer.GetUIntLength(goalAchievement);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveString(stream, title, "utf-8");
		XDR.Translator.Serializer.SaveBoolean(stream, isCompleted);
		XDR.Translator.Serializer.SaveUInt(stream, curAchievement);
		XDR.Translator.Serializer.SaveUInt(stream, goalAchievement);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_StickerMission.Load() - Invalid message identifier");
			}
		}
		// Load overwrites all four fields on every call, so an instance can be reused for a new
		// read.
		title						= XDR.Translator.Serializer.LoadString(stream, "utf-8");
		isCompleted					= XDR.Translator.Serializer.LoadBoolean(stream);
		curAchievement				= XDR.Translator.Serializer.LoadUInt(stream);
		goalAchievement				= XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A request carrying only an unsigned 64-bit userNo, which is handled by the ULong serializer
/// routines.
/// </summary>
public sealed class XXP_LINEDASH_V2_StickerMissionToS : XDR.IMessage {
    public const int nMsgID = 117444842;
    private bool bSubMessageFlag;

    public ulong userNo;
    public XXP_LINEDASH_V2_StickerMissionToS()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_StickerMissionToS";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The unsigned ULong routines must stay paired with the ulong field type in GetLength,
		// Save and Load alike.
		nSize += XDR.Translator.Serializer.GetULongLength(userNo);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveULong(stream, userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_StickerMissionToS.Load() - Invalid message identifier");
			}
		}
		userNo		= XDR.Translator.Serializer.LoadULong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A response with an error code, open flag, start and end month/day bytes, a completion flag and a
/// variable-length list of missions.
/// </summary>
public sealed class XXP_LINEDASH_V2_StickerMissionToC : XDR.IMessage {
    public const int nMsgID = 129096410;
    private bool bSubMessageFlag;

    public int errCode;
    public bool isOpen;
    public byte startMonth;
    public byte startDay;
    public byte endMonth;
    public byte endDay;
    public bool isAllCompleted;
    /// <summary>
    /// Initialized at construction so GetLength and Save can enumerate it at once. Setting it to
    /// null would make their foreach throw a NullReferenceException.
    /// </summary>
    public System.Collections.Generic.List<XXP_LINEDASH_V2_StickerMission> missionList = new System.Collections.Generic.List<XXP_LINEDASH_V2_StickerMission>();
    public XXP_LINEDASH_V2_StickerMissionToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_StickerMissionToC";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isOpen);
		nSize += XDR.Translator.Serializer.GetByteLength(startMonth);
		nSize += XDR.Translator.Serializer.GetByteLength(startDay);
		nSize += XDR.Translator.Serializer.GetByteLength(endMonth);
		nSize += XDR.Translator.Serializer.GetByteLength(endDay);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isAllCompleted);
		// The list count is written at the Save step as a raw 4-byte int with BinaryWriter, not
		// through the Serializer. That is why its size is counted with sizeof(int). For an empty
		// list, this section adds exactly these 4 bytes.
		nSize	+= sizeof(int);
		// Each mission's size comes from GetMessageLength, which pairs with the SaveMessage call
		// used for the same element in Save.
		foreach(XDR.IMessage message in missionList) {
			nSize	+= XDR.Translator.Serializer.GetMessageLength(message);
		}

		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
		XDR.Translator.Serializer.SaveByte(stream, startMonth);
		XDR.Translator.Serializer.SaveByte(stream, startDay);
		XDR.Translator.Serializer.SaveByte(stream, endMonth);
		XDR.Translator.Serializer.SaveByte(stream, endDay);
		XDR.Translator.Serializer.SaveBoolean(stream, isAllCompleted);
		// The count precedes the elements so Load knows how many missions to read. It is converted
		// to big-endian like the ID.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(missionList.Count));
		foreach(XDR.IMessage message in missionList) {
			XDR.Translator.Serializer.SaveMessage(stream, message);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_StickerMissionToC.Load() - Invalid message identifier");
			}
		}
		errCode				= XDR.Translator.Serializer.LoadInt(stream);
		isOpen				= XDR.Translator.Serializer.LoadBoolean(stream);
		startMonth			= XDR.Translator.Serializer.LoadByte(stream);
		startDay			= XDR.Translator.Serializer.LoadByte(stream);
		endMonth			= XDR.Translator.Serializer.LoadByte(stream);
		endDay				= XDR.Translator.Serializer.LoadByte(stream);
		isAllCompleted		= XDR.Translator.Serializer.LoadBoolean(stream);
		// Cleared first so that loading into a reused instance replaces earlier missions instead
		// of appending to them.
		missionList.Clear();
		// A count of zero or less makes the loop run no times and leaves the list empty. If the
		// stream ends early, BinaryReader throws EndOfStreamException.
		int		nMissionListCount	= System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i=0 ; i<nMissionListCount ; i++) {
			// A new instance is created for each element so list entries never share state. Its
			// type must match what the sender put into missionList.
			XXP_LINEDASH_V2_StickerMission message = new XXP_LINEDASH_V2_StickerMission();
			// If an element fails to load, the exception leaves the missions read so far in the
			// list.
			XDR.Translator.Serializer.LoadMessage(stream, message);
			missionList.Add(message);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A reward request carrying only an unsigned 64-bit userNo.
/// </summary>
public sealed class XXP_LINEDASH_V2_StickerMissionRewardToS : XDR.IMessage {
    public const int nMsgID = 173574250;
    private bool bSubMessageFlag;

    public ulong userNo;
    public XXP_LINEDASH_V2_StickerMissionRewardToS()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_StickerMissionRewardToS";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nSize += XDR.Translator.Serializer.GetULongLength(userNo);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveULong(stream, userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_StickerMissionRewardToS.Load() - Invalid message identifier");
			}
		}
		userNo		= XDR.Translator.Serializer.LoadULong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A reward response whose wire order is errCode, rewardCash, then cash.
/// </summary>
public sealed class XXP_LINEDASH_V2_StickerMissionRewardToC : XDR.IMessage {
    public const int nMsgID = 254527050;
    private bool bSubMessageFlag;

    public int errCode;
    public uint rewardCash;
    public uint cash;
    public XXP_LINEDASH_V2_StickerMissionRewardToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_StickerMissionRewardToC";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The length terms follow Save's order. The order does not change the total, but keeping
		// it makes the three methods easy to compare.
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		nSize += XDR.Translator.Serializer.GetUIntLength(rewardCash);
		nSize += XDR.Translator.Serializer.GetUIntLength(cash);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveUInt(stream, rewardCash);
		XDR.Translator.Serializer.SaveUInt(stream, cash);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_StickerMissionRewardToC.Load() - Invalid message identifier");
			}
		}
		errCode		= XDR.Translator.Serializer.LoadInt(stream);
		rewardCash	= XDR.Translator.Serializer.LoadUInt(stream);
		cash		= XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// Unlike the ulong userNo fields in the other request messages, this one is signed and goes
/// through the Long routines, which must stay paired with it.
/// </summary>
public sealed class XXP_LINEDASH_V2_ApproveStickerDownloadToS : XDR.IMessage {
    public const int nMsgID = 260596314;
    private bool bSubMessageFlag;
    public long userNo; // UserNo
    public XXP_LINEDASH_V2_ApproveStickerDownloadToS()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_ApproveStickerDownloadToS";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// GetLongLength is used here to match SaveLong and LoadLong for this signed field.
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_ApproveStickerDownloadToS.Load() - Invalid message identifier");
			}
		}
		userNo		= XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A response carrying an error code and a UTF-8 packageID string.
/// </summary>
public sealed class XXP_LINEDASH_V2_ApproveStickerDownloadToC : XDR.IMessage {
    public const int nMsgID = 215502874;
    private bool bSubMessageFlag;

    public int errCode;
    public string packageID;
    public XXP_LINEDASH_V2_ApproveStickerDownloadToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V2_ApproveStickerDownloadToC";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nSize += XDR.Translator.Serializer.GetIntLength(errCode);
		// The string's length depends on its UTF-8 byte count, so this term varies with
		// packageID's content.
		nSize += XDR.Translator.Serializer.GetStringLength(packageID, "utf-8");
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveString(stream, packageID, "utf-8");
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V2_ApproveStickerDownloadToC.Load() - Invalid message identifier");
			}
		}
		errCode		= XDR.Translator.Serializer.LoadInt(stream);
		// Read after errCode, in the order Save wrote them.
		packageID		= XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// Describes a single notice. XXP_LINEDASH_V3_NoticeListToC builds one instance per entry it reads.
/// </summary>
public sealed class XXP_LINEDASH_V3_NoticeInfo : XDR.IMessage {
    public const int nMsgID = 141734314;
    private bool bSubMessageFlag;

    public long llNoticeSeq;
    public int nGameNo;
    public int nOrders;
    public int nNoticeType;
    public bool isAlways;
    public string strTitle;
    public string strContent;
    public string strUrl;
    public XXP_LINEDASH_V3_NoticeInfo()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V3_NoticeInfo";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The wire order is llNoticeSeq, nGameNo, nOrders, nNoticeType, isAlways, then the three
		// UTF-8 strings. Save and Load follow the same sequence.
		nSize += XDR.Translator.Serializer.GetLongLength(llNoticeSeq);
		nSize += XDR.Translator.Serializer.GetIntLength(nGameNo);
		nSize += XDR.Translator.Serializer.GetIntLength(nOrders);
		nSize += XDR.Translator.Serializer.GetIntLength(nNoticeType);
		nSize += XDR.Translator.Serializer.GetBooleanLength(isAlways);
		nSize += XDR.Translator.Serializer.GetStringLength(strTitle, "utf-8");
		nSize += XDR.Translator.Serializer.GetStringLength(strContent, "utf-8");
		nSize += XDR.Translator.Serializer.GetStringLength(strUrl, "utf-8");
		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, llNoticeSeq);
		XDR.Translator.Serializer.SaveInt(stream, nGameNo);
		XDR.Translator.Serializer.SaveInt(stream, nOrders);
		XDR.Translator.Serializer.SaveInt(stream, nNoticeType);
		XDR.Translator.Serializer.SaveBoolean(stream, isAlways);
		XDR.Translator.Serializer.SaveString(stream, strTitle, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, strContent, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, strUrl, "utf-8");
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V3_NoticeInfo.Load() - Invalid message identifier");
			}
		}
		// All eight fields are overwritten, so a reused instance keeps nothing from a previous
		// read.
		llNoticeSeq		= XDR.Translator.Serializer.LoadLong(stream);
		nGameNo				= XDR.Translator.Serializer.LoadInt(stream);
		nOrders				= XDR.Translator.Serializer.LoadInt(stream);
		nNoticeType				= XDR.Translator.Serializer.LoadInt(stream);
		isAlways				= XDR.Translator.Serializer.LoadBoolean(stream);
		strTitle				= XDR.Translator.Serializer.LoadString(stream, "utf-8");
		strContent				= XDR.Translator.Serializer.LoadString(stream, "utf-8");
		strUrl				= XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// A response with an ordered LinkedList of notices, written as a count followed by each notice.
/// </summary>
public sealed class XXP_LINEDASH_V3_NoticeListToC : XDR.IMessage {
    public const int nMsgID = 131635482;
    private bool bSubMessageFlag;

    /// <summary>
    /// A LinkedList is used and filled with AddLast in Load, so notices keep the order in which
    /// they were sent.
    /// </summary>
    public System.Collections.Generic.LinkedList<XXP_LINEDASH_V3_NoticeInfo> noticeList = new System.Collections.Generic.LinkedList<XXP_LINEDASH_V3_NoticeInfo>();
    public XXP_LINEDASH_V3_NoticeListToC()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V3_NoticeListToC";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Counts the raw 4-byte count prefix that Save writes. With no notices, this section adds
		// only these 4 bytes.
		nSize	+= sizeof(int);
		foreach(XDR.IMessage message in noticeList) {
			nSize	+= XDR.Translator.Serializer.GetMessageLength(message);
		}

		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// LinkedList.Count is an int, so it converts to big-endian the same way as the ID.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(noticeList.Count));
		foreach(XDR.IMessage message in noticeList) {
			XDR.Translator.Serializer.SaveMessage(stream, message);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V3_NoticeListToC.Load() - Invalid message identifier");
			}
		}
		// Emptied first so a reused message holds only the notices from this stream.
		noticeList.Clear();
		int		nNoticeListCount	= System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count leaves noticeList empty.
		for(int i=0 ; i<nNoticeListCount ; i++) {
			XXP_LINEDASH_V3_NoticeInfo message = new XXP_LINEDASH_V3_NoticeInfo();
			XDR.Translator.Serializer.LoadMessage(stream, message);
			// Appending at the end keeps the received order.
			noticeList.AddLast(message);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
/// <summary>
/// Reports a single-play result: userNo, score, playCount and a string-to-int map of extra values.
/// </summary>
public sealed class XXP_LINEDASH_V3_SinglePlayResultToS : XDR.IMessage {
    public const int nMsgID = 246968314;
    private bool bSubMessageFlag;

    public long userNo;
    public uint score;
    public uint playCount;
    /// <summary>
    /// Written as a count followed by key/value pairs. The receiver rebuilds a Dictionary, so the
    /// order of entries on the wire carries no meaning.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> extraData = new System.Collections.Generic.Dictionary<string, int>();
    public XXP_LINEDASH_V3_SinglePlayResultToS()
    {
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
    {
        return "XXP_LINEDASH_V3_SinglePlayResultToS";
    }

    public override int GetLength()
    {
		int	nSize = 0;

		if(!bSubMessageFlag) {
			nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nSize += XDR.Translator.Serializer.GetLongLength(userNo);
		nSize += XDR.Translator.Serializer.GetUIntLength(score);
		nSize += XDR.Translator.Serializer.GetUIntLength(playCount);
		// Counts the 4-byte pair count, then each key's string length plus the value's int length.
		// With two entries, for example, the total is 4 + (key1 length + int length) + (key2
		// length + int length).
		nSize	+= sizeof(int);
		foreach(var extraDataPair in extraData) {
			nSize	+= XDR.Translator.Serializer.GetStringLength(extraDataPair.Key, "utf-8");
			nSize	+= XDR.Translator.Serializer.GetIntLength(extraDataPair.Value);
		}

		return nSize;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUInt(stream, score);
		XDR.Translator.Serializer.SaveUInt(stream, playCount);
		// The pair count is written as a raw big-endian int, which matches the sizeof(int) counted
		// in GetLength.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(extraData.Count));
		// Each key is written immediately before its value, and Load reads them back in that same
		// alternation.
		foreach(var extraDataPair in extraData) {
			XDR.Translator.Serializer.SaveString(stream, extraDataPair.Key, "utf-8");
			XDR.Translator.Serializer.SaveInt(stream, extraDataPair.Value);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag) {
			int		nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID) {
				// 메시지 식별자가 잘못되었습니다.
				throw new XDR.XDRException("XXP_LINEDASH_V3_SinglePlayResultToS.Load() - Invalid message identifier");
			}
		}
		userNo				= XDR.Translator.Serializer.LoadLong(stream);
		score				= XDR.Translator.Serializer.LoadUInt(stream);
		playCount				= XDR.Translator.Serializer.LoadUInt(stream);
		// Cleared so that loading into a reused instance does not keep old keys.
		extraData.Clear();
		int		nExtraDataCount	= System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i=0 ; i<nExtraDataCount ; i++) {
			// C# evaluates the anonymous-object initializers in source order, so the key is read
			// before its value, matching Save.
			var extraDataPair = new {
				key = XDR.Translator.Serializer.LoadString(stream, "utf-8"),
				value = XDR.Translator.Serializer.LoadInt(stream)
			};
			// Dictionary.Add throws ArgumentException if the stream repeats a key. Pairs added
			// before that point stay in extraData, and the remaining pairs are not read.
			extraData.Add(extraDataPair.key, extraDataPair.value);
		}
	}

	/// <summary>
	/// Like the other messages, set this before measuring, saving or loading, and use the same
	/// value on the sending and receiving sides.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
        this.bSubMessageFlag	= bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return	bSubMessageFlag;
	}
};
