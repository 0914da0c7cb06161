#pragma warning disable 0219

using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// The body is a byte rewardHP followed by a uint rewardCoin, read back in that order after the
/// optional identifier.
/// </summary>
public sealed class XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC : XDR.IMessage
{
    /// <summary>
    /// Written at the front of a standalone record and compared on Load. Changing it makes records
    /// written with the old value fail to load with XDRException.
    /// </summary>
    public const int nMsgID = 180688858;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the identifier header. Writer and reader must
    /// agree on this flag. Otherwise the reader either takes the first body bytes as the identifier
    /// or reads the identifier as field data.
    /// </summary>
    private bool bSubMessageFlag;
    public byte rewardHP;
    public uint rewardCoin;

    public XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC";
    }

    /// <summary>
    /// Adds the header size, which is skipped for sub-messages, to each field's size as Serializer
    /// reports it, in the same order Save writes the fields. The total should equal the bytes Save
    /// produces.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetByteLength( this.rewardHP );
        nLength += Serializer.GetUIntLength( this.rewardCoin );

        return nLength;
    }

    /// <summary>
    /// IPAddress.HostToNetworkOrder writes the identifier big-endian on any host. The fields then
    /// follow through Serializer in the same order GetLength counts them.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveByte( stream, this.rewardHP );
        Serializer.SaveUInt( stream, this.rewardCoin );
    }

    /// <summary>
    /// The identifier is checked before any field is assigned, so a mismatch throws and leaves the
    /// object's earlier values in place. The fields are then read in exactly the order Save wrote
    /// them.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // ReadInt32 decodes the four bytes in host order. NetworkToHostOrder undoes the
            // big-endian layout Save used, so a matching record compares equal to nMsgID on any
            // host.
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC.Load() - Invalid message identifier"));
            }
        }

        this.rewardHP = Serializer.LoadByte( stream );
        this.rewardCoin = Serializer.LoadUInt( stream );
    }

    /// <summary>
    /// GetLength, Save and Load each read the flag when they run, so it must be set before those
    /// calls to affect them.
    /// </summary>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body order: rank, userNo, nick, lv, rankingScore, bestScore, photoURL, isDormant, isDormantGift,
/// remainGiveHPSec, equipFairyId, equipFairyDeco. The same order is used in GetLength, Save and
/// Load.
/// </summary>
public sealed class XXP_LINEDASH_V6_FriendRankingInfo : XDR.IMessage
{
    public const int nMsgID = 72220026;

    private bool bSubMessageFlag;
    public ushort rank;
    public long userNo;
    public string nick;
    public byte lv;
    public uint rankingScore;
    public uint bestScore;
    public string photoURL;
    public bool isDormant;
    public bool isDormantGift;
    public ushort remainGiveHPSec;
    public int equipFairyId;
    /// <summary>
    /// The last field on the wire, and the only field this record has that
    /// XXP_LINEDASH_V5_FriendRankingInfo lacks.
    /// </summary>
    public int equipFairyDeco;

    public XXP_LINEDASH_V6_FriendRankingInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_FriendRankingInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetUShortLength( this.rank );
        nLength += Serializer.GetLongLength( this.userNo );
        // Both strings are measured, written and read with the "utf-8" encoding name. All three
        // calls must use the same name so that the counted length and the text read back match
        // what Save wrote.
        nLength += Serializer.GetStringLength( this.nick, "utf-8" );
        nLength += Serializer.GetByteLength( this.lv );
        nLength += Serializer.GetUIntLength( this.rankingScore );
        nLength += Serializer.GetUIntLength( this.bestScore );
        nLength += Serializer.GetStringLength( this.photoURL, "utf-8" );
        nLength += Serializer.GetBooleanLength( this.isDormant );
        nLength += Serializer.GetBooleanLength( this.isDormantGift );
        nLength += Serializer.GetUShortLength( this.remainGiveHPSec );
        nLength += Serializer.GetIntLength( this.equipFairyId );
        nLength += Serializer.GetIntLength( this.equipFairyDeco );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveUShort( stream, this.rank );
        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveString( stream, this.nick, "utf-8" );
        Serializer.SaveByte( stream, this.lv );
        Serializer.SaveUInt( stream, this.rankingScore );
        Serializer.SaveUInt( stream, this.bestScore );
        Serializer.SaveString( stream, this.photoURL, "utf-8" );
        Serializer.SaveBoolean( stream, this.isDormant );
        Serializer.SaveBoolean( stream, this.isDormantGift );
        Serializer.SaveUShort( stream, this.remainGiveHPSec );
        Serializer.SaveInt( stream, this.equipFairyId );
        Serializer.SaveInt( stream, this.equipFairyDeco );
    }

    /// <summary>
    /// Fields are assigned one by one as they are read. If a read fails partway, the fields before
    /// it already hold new values and the later ones keep their old ones.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V6_FriendRankingInfo.Load() - Invalid message identifier"));
            }
        }

        this.rank = Serializer.LoadUShort( stream );
        this.userNo = Serializer.LoadLong( stream );
        this.nick = Serializer.LoadString( stream, "utf-8" );
        this.lv = Serializer.LoadByte( stream );
        this.rankingScore = Serializer.LoadUInt( stream );
        this.bestScore = Serializer.LoadUInt( stream );
        this.photoURL = Serializer.LoadString( stream, "utf-8" );
        this.isDormant = Serializer.LoadBoolean( stream );
        this.isDormantGift = Serializer.LoadBoolean( stream );
        this.remainGiveHPSec = Serializer.LoadUShort( stream );
        this.equipFairyId = Serializer.LoadInt( stream );
        this.equipFairyDeco = Serializer.LoadInt( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Same layout as the V6 ranking record minus the trailing equipFairyDeco. This is the element type
/// that XXP_LINEDASH_V5_FriendRankingToC builds for each list entry.
/// </summary>
public sealed class XXP_LINEDASH_V5_FriendRankingInfo : XDR.IMessage
{
    public const int nMsgID = 119700794;

    private bool bSubMessageFlag;
    public ushort rank;
    public long userNo;
    public string nick;
    public byte lv;
    public uint rankingScore;
    public uint bestScore;
    public string photoURL;
    public bool isDormant;
    public bool isDormantGift;
    public ushort remainGiveHPSec;
    /// <summary>
    /// Last field on the wire for this record. After it, the next list element or the rest of the
    /// stream begins.
    /// </summary>
    public int equipFairyId;

    public XXP_LINEDASH_V5_FriendRankingInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_FriendRankingInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetUShortLength( this.rank );
        nLength += Serializer.GetLongLength( this.userNo );
        nLength += Serializer.GetStringLength( this.nick, "utf-8" );
        nLength += Serializer.GetByteLength( this.lv );
        nLength += Serializer.GetUIntLength( this.rankingScore );
        nLength += Serializer.GetUIntLength( this.bestScore );
        nLength += Serializer.GetStringLength( this.photoURL, "utf-8" );
        nLength += Serializer.GetBooleanLength( this.isDormant );
        nLength += Serializer.GetBooleanLength( this.isDormantGift );
        nLength += Serializer.GetUShortLength( this.remainGiveHPSec );
        nLength += Serializer.GetIntLength( this.equipFairyId );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveUShort( stream, this.rank );
        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveString( stream, this.nick, "utf-8" );
        Serializer.SaveByte( stream, this.lv );
        Serializer.SaveUInt( stream, this.rankingScore );
        Serializer.SaveUInt( stream, this.bestScore );
        Serializer.SaveString( stream, this.photoURL, "utf-8" );
        Serializer.SaveBoolean( stream, this.isDormant );
        Serializer.SaveBoolean( stream, this.isDormantGift );
        Serializer.SaveUShort( stream, this.remainGiveHPSec );
        Serializer.SaveInt( stream, this.equipFairyId );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_FriendRankingInfo.Load() - Invalid message identifier"));
            }
        }

        this.rank = Serializer.LoadUShort( stream );
        this.userNo = Serializer.LoadLong( stream );
        this.nick = Serializer.LoadString( stream, "utf-8" );
        this.lv = Serializer.LoadByte( stream );
        this.rankingScore = Serializer.LoadUInt( stream );
        this.bestScore = Serializer.LoadUInt( stream );
        this.photoURL = Serializer.LoadString( stream, "utf-8" );
        this.isDormant = Serializer.LoadBoolean( stream );
        this.isDormantGift = Serializer.LoadBoolean( stream );
        this.remainGiveHPSec = Serializer.LoadUShort( stream );
        this.equipFairyId = Serializer.LoadInt( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is userNo followed by rankingOffset. With no list or nested record, its length depends only
/// on the header flag and these two fixed-type fields.
/// </summary>
public sealed class XXP_LINEDASH_V5_FriendRankingToS : XDR.IMessage
{
    public const int nMsgID = 86737386;

    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// Sent as an unsigned 32-bit value, so it cannot carry a negative offset.
    /// </summary>
    public uint rankingOffset;

    public XXP_LINEDASH_V5_FriendRankingToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_FriendRankingToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetLongLength( this.userNo );
        nLength += Serializer.GetUIntLength( this.rankingOffset );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveUInt( stream, this.rankingOffset );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_FriendRankingToS.Load() - Invalid message identifier"));
            }
        }

        this.userNo = Serializer.LoadLong( stream );
        this.rankingOffset = Serializer.LoadUInt( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is errCode, remainInitSec and isDormantGiftLimitCnt, then a counted list of V5 ranking
/// records.
/// </summary>
public sealed class XXP_LINEDASH_V5_FriendRankingToC : XDR.IMessage
{
    public const int nMsgID = 47310234;

    private bool bSubMessageFlag;
    public int errCode;
    public int remainInitSec;
    public bool isDormantGiftLimitCnt;
    /// <summary>
    /// Created with the object, so GetLength and Save can iterate it even when nothing was added.
    /// An empty list goes out as a count of zero with no entries after it.
    /// </summary>
    public List<XXP_LINEDASH_V5_FriendRankingInfo> friendRankingList = new List<XXP_LINEDASH_V5_FriendRankingInfo>();

    public XXP_LINEDASH_V5_FriendRankingToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_FriendRankingToC";
    }

    /// <summary>
    /// Example: for a standalone record with two list entries, the result is the header size, plus
    /// the three scalar sizes, plus 4 for the count, plus the two entries' GetMessageLength values.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetIntLength( this.errCode );
        nLength += Serializer.GetIntLength( this.remainInitSec );
        nLength += Serializer.GetBooleanLength( this.isDormantGiftLimitCnt );

        // This 4 matches the Int32 count that Save writes with BinaryWriter.Write. It is added
        // even when the list is empty, because the count is always written.
        nLength += 4; 
        foreach ( IMessage o in this.friendRankingList )
        {
            nLength += Serializer.GetMessageLength( o );
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveInt( stream, this.remainInitSec );
        Serializer.SaveBoolean( stream, this.isDormantGiftLimitCnt );

        // The count is written directly in network byte order rather than through Serializer. Load
        // reads it back the same way before it reads any entry.
        stream.Write( IPAddress.HostToNetworkOrder( this.friendRankingList.Count ) );
        foreach ( IMessage o in this.friendRankingList )
        {
            Serializer.SaveMessage( stream, o );
        }
    }

    /// <summary>
    /// The three scalars are read first, then the count, then that many entries. This order mirrors
    /// Save, and a stream with fewer entries than the count will fail partway through the loop.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_FriendRankingToC.Load() - Invalid message identifier"));
            }
        }

        this.errCode = Serializer.LoadInt( stream );
        this.remainInitSec = Serializer.LoadInt( stream );
        this.isDormantGiftLimitCnt = Serializer.LoadBoolean( stream );

        // Cleared first, so loading into a reused instance replaces the old entries instead of
        // appending to them.
        this.friendRankingList.Clear();
        // A count of zero or less skips the loop and leaves the list empty.
        int nCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < nCount; ++i )
        {
            // Each entry gets a fresh instance, so the list elements are separate objects, each
            // filled by Serializer.LoadMessage.
            XXP_LINEDASH_V5_FriendRankingInfo temp = new XXP_LINEDASH_V5_FriendRankingInfo();

            Serializer.LoadMessage( stream, temp );

            this.friendRankingList.Add( temp );
        }
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Its body is one boolean after the optional header.
/// </summary>
public sealed class XXP_LINEDASH_V5_RouletteEnableInfoToC : XDR.IMessage
{
    public const int nMsgID = 247758762;

    private bool bSubMessageFlag;
    public bool bRouletteEnable;

    public XXP_LINEDASH_V5_RouletteEnableInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_RouletteEnableInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetBooleanLength( this.bRouletteEnable );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean( stream, this.bRouletteEnable );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_RouletteEnableInfoToC.Load() - Invalid message identifier"));
            }
        }

        this.bRouletteEnable = Serializer.LoadBoolean( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Same shape as the roulette record but with its own identifier. A standalone record of one type
/// therefore fails the identifier check if loaded as the other, even though the bodies match.
/// </summary>
public sealed class XXP_LINEDASH_V5_GachaEnableInfoToC : XDR.IMessage
{
    public const int nMsgID = 181521002;

    private bool bSubMessageFlag;
    public bool bGachaEnable;

    public XXP_LINEDASH_V5_GachaEnableInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_GachaEnableInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetBooleanLength( this.bGachaEnable );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean( stream, this.bGachaEnable );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_GachaEnableInfoToC.Load() - Invalid message identifier"));
            }
        }

        this.bGachaEnable = Serializer.LoadBoolean( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Two ushort values. This record is nested inside both XXP_LINEDASH_V5_FriendListToC and
/// XXP_LINEDASH_V5_InviteFriendToC, so changing its layout changes both of those records.
/// </summary>
public sealed class XXP_LINEDASH_InviteRewardInfo : XDR.IMessage
{
    public const int nMsgID = 82294138;

    private bool bSubMessageFlag;
    /// <summary>
    /// As a ushort, each value ranges from 0 to 65535.
    /// </summary>
    public ushort coin;
    public ushort hp;

    public XXP_LINEDASH_InviteRewardInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_InviteRewardInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetUShortLength( this.coin );
        nLength += Serializer.GetUShortLength( this.hp );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveUShort( stream, this.coin );
        Serializer.SaveUShort( stream, this.hp );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_InviteRewardInfo.Load() - Invalid message identifier"));
            }
        }

        this.coin = Serializer.LoadUShort( stream );
        this.hp = Serializer.LoadUShort( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is userNo, reqType and offset, in that order.
/// </summary>
public sealed class XXP_LINEDASH_V5_FriendListToS : XDR.IMessage
{
    public const int nMsgID = 9026058;

    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// reqType is a signed byte (-128 to 127) and offset an unsigned byte (0 to 255), so the two
    /// use different size and load calls.
    /// </summary>
    public sbyte reqType;
    public byte offset;

    public XXP_LINEDASH_V5_FriendListToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_FriendListToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetLongLength( this.userNo );
        nLength += Serializer.GetSByteLength( this.reqType );
        nLength += Serializer.GetByteLength( this.offset );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveSByte( stream, this.reqType );
        Serializer.SaveByte( stream, this.offset );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_FriendListToS.Load() - Invalid message identifier"));
            }
        }

        this.userNo = Serializer.LoadLong( stream );
        this.reqType = Serializer.LoadSByte( stream );
        this.offset = Serializer.LoadByte( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is errCode and reqType, then a counted friendList, then a single inviteReward record placed
/// after the list.
/// </summary>
public sealed class XXP_LINEDASH_V5_FriendListToC : XDR.IMessage
{
    public const int nMsgID = 202166602;

    private bool bSubMessageFlag;
    public int errCode;
    public sbyte reqType;
    /// <summary>
    /// Each element is an XXP_LINEDASH_SimpleFriendInfo, and Load builds a new one per entry.
    /// </summary>
    public List<XXP_LINEDASH_SimpleFriendInfo> friendList = new List<XXP_LINEDASH_SimpleFriendInfo>();
    /// <summary>
    /// Created with the object, so Load can fill it in place and GetLength and Save always have an
    /// instance to measure and write.
    /// </summary>
    public XXP_LINEDASH_InviteRewardInfo inviteReward = new XXP_LINEDASH_InviteRewardInfo();

    public XXP_LINEDASH_V5_FriendListToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_FriendListToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetIntLength( this.errCode );
        nLength += Serializer.GetSByteLength( this.reqType );

        // The count prefix is added here as in the ranking response. The nested reward follows the
        // list, so its size is added after all entries.
        nLength += 4; 
        foreach ( IMessage o in this.friendList )
        {
            nLength += Serializer.GetMessageLength( o );
        }
        // The reward's size is taken from Serializer.GetMessageLength, the same call used for list
        // entries. It must match what SaveMessage writes for the reward.
        nLength += Serializer.GetMessageLength( this.inviteReward );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveSByte( stream, this.reqType );

        stream.Write( IPAddress.HostToNetworkOrder( this.friendList.Count ) );
        foreach ( IMessage o in this.friendList )
        {
            Serializer.SaveMessage( stream, o );
        }
        // The reward is written after the last list entry. A reader can only find it after
        // consuming exactly friendList.Count entries.
        Serializer.SaveMessage( stream, this.inviteReward );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_FriendListToC.Load() - Invalid message identifier"));
            }
        }

        this.errCode = Serializer.LoadInt( stream );
        this.reqType = Serializer.LoadSByte( stream );

        // Cleared before loading so a reused instance does not keep entries from an earlier Load.
        this.friendList.Clear();
        int nCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for ( int i = 0; i < nCount; ++i )
        {
            XXP_LINEDASH_SimpleFriendInfo temp = new XXP_LINEDASH_SimpleFriendInfo();

            Serializer.LoadMessage( stream, temp );

            this.friendList.Add( temp );
        }
        // Read only after the loop has consumed nCount entries. It loads into the existing
        // inviteReward object rather than a new one.
        Serializer.LoadMessage( stream, this.inviteReward );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is two longs, userNo and friendUserNo, then a uint friendIndex.
/// </summary>
public sealed class XXP_LINEDASH_V5_InviteFriendToS : XDR.IMessage
{
    public const int nMsgID = 96835050;

    private bool bSubMessageFlag;
    public long userNo;
    public long friendUserNo;
    public uint friendIndex;

    public XXP_LINEDASH_V5_InviteFriendToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_InviteFriendToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetLongLength( this.userNo );
        nLength += Serializer.GetLongLength( this.friendUserNo );
        nLength += Serializer.GetUIntLength( this.friendIndex );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveLong( stream, this.friendUserNo );
        Serializer.SaveUInt( stream, this.friendIndex );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_InviteFriendToS.Load() - Invalid message identifier"));
            }
        }

        this.userNo = Serializer.LoadLong( stream );
        this.friendUserNo = Serializer.LoadLong( stream );
        this.friendIndex = Serializer.LoadUInt( stream );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Body is errCode, friendIndex, coin and hp as 32-bit values, then the nested inviteReward with
/// its own ushort coin and hp. The top-level and nested coin and hp are separate fields with
/// different wire sizes.
/// </summary>
public sealed class XXP_LINEDASH_V5_InviteFriendToC : XDR.IMessage
{
    public const int nMsgID = 202848570;

    private bool bSubMessageFlag;
    public int errCode;
    public uint friendIndex;
    public uint coin;
    public uint hp;
    /// <summary>
    /// Created with the object, so Load fills this instance in place and Save always has a record
    /// to write.
    /// </summary>
    public XXP_LINEDASH_InviteRewardInfo inviteReward = new XXP_LINEDASH_InviteRewardInfo();

    public XXP_LINEDASH_V5_InviteFriendToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_InviteFriendToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength( nMsgID );
        }

        nLength += Serializer.GetIntLength( this.errCode );
        nLength += Serializer.GetUIntLength( this.friendIndex );
        nLength += Serializer.GetUIntLength( this.coin );
        nLength += Serializer.GetUIntLength( this.hp );
        // The nested record's size comes last, matching its position as the final item Save
        // writes.
        nLength += Serializer.GetMessageLength( this.inviteReward );

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveUInt( stream, this.friendIndex );
        Serializer.SaveUInt( stream, this.coin );
        Serializer.SaveUInt( stream, this.hp );
        Serializer.SaveMessage( stream, this.inviteReward );
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID )
            {
                throw new XDRException(string.Format("XXP_LINEDASH_V5_InviteFriendToC.Load() - Invalid message identifier"));
            }
        }

        this.errCode = Serializer.LoadInt( stream );
        this.friendIndex = Serializer.LoadUInt( stream );
        this.coin = Serializer.LoadUInt( stream );
        this.hp = Serializer.LoadUInt( stream );
        // Read last, after hp, into the existing inviteReward instance, so the nested record must
        // end the body.
        Serializer.LoadMessage( stream, this.inviteReward );
    }

    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
