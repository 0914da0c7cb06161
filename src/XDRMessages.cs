/*
 * Defines fixed-layout wire messages, each an IMessage that reports its identifier and name,
 * computes its encoded length, writes itself to a BinaryWriter and reads itself back from a
 * BinaryReader. With its sub-message flag clear, a message starts with its 32-bit identifier in
 * network byte order; its fields follow in declared order through the Serializer helpers. Three of
 * the classes are item records that the list replies carry as nested messages through
 * Serializer.SaveMessage and LoadMessage. In each class, GetLength, Save and Load must walk the
 * same fields in the same order, or the reader falls out of step with the writer.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_InviteFriendToC:IMessage
{
    /// <summary>
    /// Save writes this identifier first and Load checks it. Each class in this file has a
    /// different value, so bytes from another message make Load throw XDRException instead of being
    /// read as the wrong fields.
    /// </summary>
    public const int nMsgID = 174344346;

    /// <summary>
    /// When true, the message is written and read without its leading identifier. GetLength, Save
    /// and Load all test this flag, so the header is left out of all three together. It stays false
    /// until SetSubMessageFlag changes it.
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// These are encoded in this order: errCode, friendIndex, hp. Moving or adding a field means
    /// changing GetLength, Save and Load in the same way.
    /// </summary>
    public Int32 errCode;
    public UInt32 friendIndex;
    public UInt16 hp;

    public XXP_LINEDASH_InviteFriendToC()
    {
        // A new instance starts with the flag clear, so it writes and expects the identifier
        // header until SetSubMessageFlag(true) is called.
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        // The same text appears in Load's error message, which names the class whose identifier
        // check failed.
        return "XXP_LINEDASH_InviteFriendToC";
    }
    
    public override int GetLength()
    {
        // The total is built from Serializer's length for each field, so it follows Serializer's
        // encoding and not the C# type sizes. The identifier is counted only when the flag is
        // clear, the same condition Save uses.
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetUIntLength(friendIndex);
        nSize += Serializer.GetUShortLength(hp);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        // The header is written with BinaryWriter directly rather than through Serializer.
        // IPAddress.HostToNetworkOrder gives big-endian order, so on a little-endian host an
        // identifier of 1 goes out as the bytes 00 00 00 01.
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The field writes come after the header, in the order GetLength counts them.
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, friendIndex);
        Serializer.SaveUShort(stream, hp);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            // The four header bytes are converted back to host order before the comparison. If
            // fewer than four bytes remain, ReadInt32 throws EndOfStreamException.
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                // The header bytes are already consumed when this throws, and no field has been
                // read, so the instance keeps its previous field values.
                throw new XDRException("XXP_LINEDASH_InviteFriendToC.Load() - Invalid message identifier");
            }
        }
        // Fields are read in the order Save writes them. Each assignment replaces the earlier
        // value, so the same instance can be loaded again.
        errCode = Serializer.LoadInt(stream);
        friendIndex = Serializer.LoadUInt(stream);
        hp = Serializer.LoadUShort(stream);
        
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Set this before GetLength, Save or Load. If writer and reader disagree on it, one side
        // expects four header bytes that the other never wrote.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_ShareTimeLineLevelUpToS:IMessage
{
    public const int nMsgID = 247679690;

    private bool bSubMessageFlag;
    public Int64 userNo;
    /// <summary>
    /// Both strings go through Serializer with the "utf-8" encoding name. GetLength passes the same
    /// name so that its count matches the bytes Save produces.
    /// </summary>
    public string fromDevice;
    public string region;

    public XXP_LINEDASH_ShareTimeLineLevelUpToS()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_ShareTimeLineLevelUpToS";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // The body is userNo, then fromDevice, then region. Because string lengths depend on their
        // text, this message has no fixed size.
        nSize += Serializer.GetLongLength(userNo);
        nSize += Serializer.GetStringLength(fromDevice, "utf-8");
        nSize += Serializer.GetStringLength(region, "utf-8");

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, fromDevice, "utf-8");
        Serializer.SaveString(stream, region, "utf-8");
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_ShareTimeLineLevelUpToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        // Load must use the same encoding name as Save. A different name on either side would
        // change how the string bytes decode.
        fromDevice = Serializer.LoadString(stream, "utf-8");
        region = Serializer.LoadString(stream, "utf-8");
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_ShareTimeLineLevelUpToC:IMessage
{
    /// <summary>
    /// This reply carries only a status code. With the flag clear, its encoding is the header
    /// followed by errCode, so GetLength is the identifier length plus one int length.
    /// </summary>
    public const int nMsgID = 89181674;

    private bool bSubMessageFlag;
    public Int32 errCode;

    public XXP_LINEDASH_ShareTimeLineLevelUpToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_ShareTimeLineLevelUpToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_ShareTimeLineLevelUpToC.Load() - Invalid message identifier");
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_ShareTimeLineNewRecordToS:IMessage
{
    /// <summary>
    /// The fields and their order match the level-up share request, but the identifier differs.
    /// Load of either class therefore rejects the other's bytes, even though the bodies would parse
    /// alike.
    /// </summary>
    public const int nMsgID = 55679322;

    private bool bSubMessageFlag;
    public Int64 userNo;
    public string fromDevice;
    public string region;

    public XXP_LINEDASH_ShareTimeLineNewRecordToS()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_ShareTimeLineNewRecordToS";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Counted in the same order Save writes: userNo, fromDevice, region.
        nSize += Serializer.GetLongLength(userNo);
        nSize += Serializer.GetStringLength(fromDevice, "utf-8");
        nSize += Serializer.GetStringLength(region, "utf-8");

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, fromDevice, "utf-8");
        Serializer.SaveString(stream, region, "utf-8");
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_ShareTimeLineNewRecordToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        fromDevice = Serializer.LoadString(stream, "utf-8");
        region = Serializer.LoadString(stream, "utf-8");
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_ShareTimeLineNewRecordToC:IMessage
{
    /// <summary>
    /// The body is the same single errCode as the level-up share reply. Only the identifier tells
    /// the two apart on the wire.
    /// </summary>
    public const int nMsgID = 142078026;

    private bool bSubMessageFlag;
    public Int32 errCode;

    public XXP_LINEDASH_ShareTimeLineNewRecordToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_ShareTimeLineNewRecordToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_ShareTimeLineNewRecordToC.Load() - Invalid message identifier");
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

//------------------------------------------------------------------------//
public sealed class _LINEDASH_USER_ITEM:IMessage
{
    /// <summary>
    /// An item record that the user item list reply nests. Like the top-level messages, it has its
    /// own identifier and flag, so whether a header appears before each nested item depends on the
    /// flag and on how Serializer.SaveMessage and LoadMessage treat it.
    /// </summary>
    public const int nMsgID = 126685434;

    private bool bSubMessageFlag;
    public Int64 itemCode;
    /// <summary>
    /// itemType and itemSeq are single bytes, so each holds only 0 to 255.
    /// </summary>
    public Byte itemType;
    public Byte itemSeq;
    public Int32 remainCount;

    public _LINEDASH_USER_ITEM()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "_LINEDASH_USER_ITEM";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Counted as itemCode, itemType, itemSeq, remainCount, the same order that Save and Load
        // use.
        nSize += Serializer.GetLongLength(itemCode);
        nSize += Serializer.GetByteLength(itemType);
        nSize += Serializer.GetByteLength(itemSeq);
        nSize += Serializer.GetIntLength(remainCount);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, itemCode);
        Serializer.SaveByte(stream, itemType);
        Serializer.SaveByte(stream, itemSeq);
        Serializer.SaveInt(stream, remainCount);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("_LINEDASH_USER_ITEM.Load() - Invalid message identifier");
            }
        }
        itemCode = Serializer.LoadLong(stream);
        itemType = Serializer.LoadByte(stream);
        itemSeq = Serializer.LoadByte(stream);
        remainCount = Serializer.LoadInt(stream);
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_UserItemListToC:IMessage
{
    public const int nMsgID = 84561674;

    private bool bSubMessageFlag;
    /// <summary>
    /// Each item is keyed by a 64-bit value that is written before it. Nothing in this class ties
    /// the key to the item's own itemCode, so both go on the wire separately.
    /// </summary>
    public Dictionary<Int64, _LINEDASH_USER_ITEM> listItemList = new Dictionary<Int64, _LINEDASH_USER_ITEM>();

    public XXP_LINEDASH_UserItemListToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_UserItemListToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the entry count, which Save writes with BinaryWriter.Write(int), always
        // four bytes. Each entry then adds its key length and its nested message length. An empty
        // dictionary gives just the header plus 4.
        nSize += 4;
        foreach(KeyValuePair<Int64, _LINEDASH_USER_ITEM> pair in listItemList)
        {
            nSize += Serializer.GetLongLength(pair.Key);
            nSize += Serializer.GetMessageLength(pair.Value);
        }

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is converted to network order, like the header. The pairs follow in the
        // dictionary's enumeration order, and Load rebuilds them in the order it reads them.
        stream.Write(IPAddress.HostToNetworkOrder(listItemList.Count));
        foreach(KeyValuePair<Int64, _LINEDASH_USER_ITEM> pair in listItemList)
        {
            Serializer.SaveLong(stream, pair.Key);
            Serializer.SaveMessage(stream, pair.Value);
        }
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_UserItemListToC.Load() - Invalid message identifier");
            }
        }
        // Clearing first keeps entries from an earlier Load out of the result. It also stops a key
        // left over from that earlier read from making Add throw.
        listItemList.Clear();
        // A count of zero or less never enters the loop, which leaves the dictionary empty. A
        // positive count keeps reading entries until it is reached or a read fails.
        Int32 nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < nCount; ++i)
        {
            Int64 keyItemList = Serializer.LoadLong(stream);
            // Each entry gets a new item object, so no two keys share one record.
            _LINEDASH_USER_ITEM valueItemList = new _LINEDASH_USER_ITEM();
            Serializer.LoadMessage(stream, valueItemList);
            // Dictionary.Add throws ArgumentException if a key repeats in the stream. The entries
            // read before that point stay in the dictionary.
            listItemList.Add(keyItemList, valueItemList);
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_HPItemInfo:IMessage
{
    /// <summary>
    /// A sale entry that the HP shop reply nests, encoded as itemCode, count and then price_cash.
    /// </summary>
    public const int nMsgID = 244942362;

    private bool bSubMessageFlag;
    public Int64 itemCode;
    /// <summary>
    /// count is 16-bit unsigned and price_cash is 32-bit unsigned, so negative values cannot be
    /// carried.
    /// </summary>
    public UInt16 count;
    public UInt32 price_cash;

    public XXP_LINEDASH_HPItemInfo()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_HPItemInfo";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetLongLength(itemCode);
        nSize += Serializer.GetUShortLength(count);
        nSize += Serializer.GetUIntLength(price_cash);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, itemCode);
        Serializer.SaveUShort(stream, count);
        Serializer.SaveUInt(stream, price_cash);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_HPItemInfo.Load() - Invalid message identifier");
            }
        }
        itemCode = Serializer.LoadLong(stream);
        count = Serializer.LoadUShort(stream);
        price_cash = Serializer.LoadUInt(stream);
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_HPShopToC:IMessage
{
    public const int nMsgID = 203054410;

    private bool bSubMessageFlag;
    /// <summary>
    /// A List keeps its order on the wire. Save writes the entries by index, and Load appends them
    /// in the same order.
    /// </summary>
    public List<XXP_LINEDASH_HPItemInfo> saleHPItemList = new List<XXP_LINEDASH_HPItemInfo>();

    public XXP_LINEDASH_HPShopToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_HPShopToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the count prefix, plus each entry's length as Serializer.GetMessageLength
        // reports it. With an empty list, the result is just the header plus 4.
        nSize += 4;
        foreach(IMessage valSaleHPItemList in saleHPItemList)
        {
            nSize += Serializer.GetMessageLength(valSaleHPItemList);
        }

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // With three entries on a little-endian host, the count goes out as 00 00 00 03, and each
        // entry then follows through SaveMessage.
        stream.Write(IPAddress.HostToNetworkOrder(saleHPItemList.Count));
        foreach(IMessage valSaleHPItemList in saleHPItemList)
        {
            Serializer.SaveMessage(stream, valSaleHPItemList);
        }
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_HPShopToC.Load() - Invalid message identifier");
            }
        }
        // Cleared first so that a reused instance holds only this read's items. A count of zero or
        // less leaves the list empty.
        saleHPItemList.Clear();
        Int32 nSaleHPItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < nSaleHPItemListCount; ++i)
        {
            // A new info object is made for each entry before LoadMessage fills it, so the list
            // never holds the same object twice.
            XXP_LINEDASH_HPItemInfo valSaleHPItemList = new XXP_LINEDASH_HPItemInfo();
            Serializer.LoadMessage(stream, valSaleHPItemList);
            saleHPItemList.Add(valSaleHPItemList);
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_BuyHPItemInShopToS:IMessage
{
    /// <summary>
    /// A request holding two 64-bit values. Both go through SaveLong, so the body size is twice
    /// what GetLongLength reports for one value.
    /// </summary>
    public const int nMsgID = 111470810;

    private bool bSubMessageFlag;
    public Int64 userNo;
    public Int64 itemCode;

    public XXP_LINEDASH_BuyHPItemInShopToS()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_BuyHPItemInShopToS";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetLongLength(userNo);
        nSize += Serializer.GetLongLength(itemCode);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The order must stay userNo, then itemCode, in Save, Load and GetLength alike. Both
        // values are the same type, so swapping them would raise no error and would silently
        // exchange them.
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveLong(stream, itemCode);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_BuyHPItemInShopToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        itemCode = Serializer.LoadLong(stream);
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_BuyHPItemInShopToC:IMessage
{
    public const int nMsgID = 111873786;

    private bool bSubMessageFlag;
    /// <summary>
    /// Wire order is errCode, hp, cash, buyCount. hp and buyCount are 16-bit unsigned, and cash is
    /// 32-bit unsigned.
    /// </summary>
    public Int32 errCode;
    public UInt16 hp;
    public UInt32 cash;
    public UInt16 buyCount;

    public XXP_LINEDASH_BuyHPItemInShopToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_BuyHPItemInShopToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(errCode);
        nSize += Serializer.GetUShortLength(hp);
        nSize += Serializer.GetUIntLength(cash);
        nSize += Serializer.GetUShortLength(buyCount);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUShort(stream, hp);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveUShort(stream, buyCount);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_BuyHPItemInShopToC.Load() - Invalid message identifier");
            }
        }
        // These reads mirror Save's writes one for one. Reading a UShort where a UInt was written
        // would shift every later field.
        errCode = Serializer.LoadInt(stream);
        hp = Serializer.LoadUShort(stream);
        cash = Serializer.LoadUInt(stream);
        buyCount = Serializer.LoadUShort(stream);
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_CashItemInfo:IMessage
{
    /// <summary>
    /// The only record here that mixes a string, whole numbers and a Double. productID goes through
    /// Serializer with "utf-8", priceUSD through SaveDouble, and priceJPY is a 32-bit unsigned
    /// whole number.
    /// </summary>
    public const int nMsgID = 150418794;

    private bool bSubMessageFlag;
    public Int64 itemCode;
    public string productID;
    public UInt16 count;
    public UInt16 bonusCount;
    public UInt32 priceJPY;
    public Double priceUSD;

    public XXP_LINEDASH_CashItemInfo()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_CashItemInfo";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetLongLength(itemCode);
        // The string's length depends on its text, so this record's encoded size varies, while the
        // HP item record's size does not.
        nSize += Serializer.GetStringLength(productID, "utf-8");
        nSize += Serializer.GetUShortLength(count);
        nSize += Serializer.GetUShortLength(bonusCount);
        nSize += Serializer.GetUIntLength(priceJPY);
        nSize += Serializer.GetDoubleLength(priceUSD);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, itemCode);
        Serializer.SaveString(stream, productID, "utf-8");
        Serializer.SaveUShort(stream, count);
        Serializer.SaveUShort(stream, bonusCount);
        Serializer.SaveUInt(stream, priceJPY);
        Serializer.SaveDouble(stream, priceUSD);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_CashItemInfo.Load() - Invalid message identifier");
            }
        }
        itemCode = Serializer.LoadLong(stream);
        productID = Serializer.LoadString(stream, "utf-8");
        count = Serializer.LoadUShort(stream);
        bonusCount = Serializer.LoadUShort(stream);
        priceJPY = Serializer.LoadUInt(stream);
        // priceUSD is read last, matching its position in Save. Its precision is whatever
        // Serializer's double encoding keeps.
        priceUSD = Serializer.LoadDouble(stream);
        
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_CashShopToC:IMessage
{
    public const int nMsgID = 49886266;

    private bool bSubMessageFlag;
    /// <summary>
    /// Uses the same list layout as the HP shop reply: a 4-byte network-order count, then each
    /// entry as a nested message.
    /// </summary>
    public List<XXP_LINEDASH_CashItemInfo> saleCashItemList = new List<XXP_LINEDASH_CashItemInfo>();

    public XXP_LINEDASH_CashShopToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_CashShopToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the count, plus each entry's nested length. Each entry's string makes
        // this total depend on the list's contents.
        nSize += 4;
        foreach(IMessage valSaleCashItemList in saleCashItemList)
        {
            nSize += Serializer.GetMessageLength(valSaleCashItemList);
        }

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(IPAddress.HostToNetworkOrder(saleCashItemList.Count));
        foreach(IMessage valSaleCashItemList in saleCashItemList)
        {
            Serializer.SaveMessage(stream, valSaleCashItemList);
        }
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_CashShopToC.Load() - Invalid message identifier");
            }
        }
        // Cleared before the count is read. Because a new info object is built for each entry, a
        // read that fails partway leaves only the entries completed before the failure.
        saleCashItemList.Clear();
        Int32 nSaleCashItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < nSaleCashItemListCount; ++i)
        {
            XXP_LINEDASH_CashItemInfo valSaleCashItemList = new XXP_LINEDASH_CashItemInfo();
            Serializer.LoadMessage(stream, valSaleCashItemList);
            saleCashItemList.Add(valSaleCashItemList);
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

//------------------------------------------------------------------------//
public sealed class XXP_LINEDASH_BuyCashItemInShopToS:IMessage
{
    /// <summary>
    /// Same layout as the HP purchase request, userNo then itemCode, but with its own identifier,
    /// so Load of either class rejects the other's bytes.
    /// </summary>
    public const int nMsgID = 213065114;

    private bool bSubMessageFlag;
    public Int64 userNo;
    public Int64 itemCode;

    public XXP_LINEDASH_BuyCashItemInShopToS()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "XXP_LINEDASH_BuyCashItemInShopToS";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        if(!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Two long lengths and no variable parts, so this request's size is fixed for a given flag
        // setting.
        nSize += Serializer.GetLongLength(userNo);
        nSize += Serializer.GetLongLength(itemCode);

        return nSize;
    }
    
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveLong(stream, itemCode);
    }
    
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            Int32 nId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nId != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_BuyCashItemInShopToS.Load() - Invalid message identifier");
            }
        }
        // Read in the order Save writes them. An XDRException from the identifier check leaves
        // both fields unchanged.
        userNo = Serializer.LoadLong(stream);
        itemCode = Serializer.LoadLong(stream);
        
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
