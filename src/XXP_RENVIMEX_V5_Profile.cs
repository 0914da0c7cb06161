using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

/// <summary>
/// Seven fixed fields with no list and no tags. Load and Save handle them in one shared order, so
/// the body is just the seven values back to back. Other messages in this file nest it through
/// Serializer.GetMessageLength, LoadMessage and SaveMessage.
/// </summary>
public sealed class XXP_RENVIMEX_V5_MyFairyInfo : XDR.IMessage
{
    /// <summary>
    /// Save writes this id big-endian as a four-byte header and Load compares the header against
    /// it. Every class in this file has a different id, so Load can throw on bytes that belong to
    /// another message type.
    /// </summary>
    public const int nMsgID = 224715706;
    /// <summary>
    /// When true, GetLength, Load and Save all skip the id header. The three checks must agree: if
    /// one skipped it and another did not, the reported length and the bytes written or read would
    /// be four bytes apart.
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// Signed here, but unsigned in XXP_RENVIMEX_V5_EquipFairyToC. Compare the two only after an
    /// explicit cast.
    /// </summary>
    public int equipFairyId;
    /// <summary>
    /// Signed, like upgradeFairyId below. In C#, mixing one of these with a uint field such as
    /// bonusBlockPoint promotes both to long.
    /// </summary>
    public int ownMaxFairyId;
    public uint bonusBlockPoint;
    public uint upgradeCost;
    public int upgradeFairyId;
    /// <summary>
    /// Signed while bonusBlockPoint is unsigned. Subtracting one from the other in C# gives a long,
    /// so a negative result is kept rather than wrapping.
    /// </summary>
    public int upgradeBlockPoint;
    public uint ownLimitFairyCounts;

    public XXP_RENVIMEX_V5_MyFairyInfo()
    {
        // Starts as a standalone message that carries its own id header.
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_MyFairyInfo";
    }

    /// <summary>
    /// Adds the header size (only when the flag is off) to each field's size as Serializer reports
    /// it, in the order Save writes them. A field added to Save but not here would make the total
    /// wrong.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetIntLength(this.equipFairyId);
        num += Serializer.GetIntLength(this.ownMaxFairyId);
        num += Serializer.GetUIntLength(this.bonusBlockPoint);
        num += Serializer.GetUIntLength(this.upgradeCost);
        num += Serializer.GetIntLength(this.upgradeFairyId);
        num += Serializer.GetIntLength(this.upgradeBlockPoint);
        return (num + Serializer.GetUIntLength(this.ownLimitFairyCounts));
    }

    /// <summary>
    /// The header is checked before any field is assigned, so a mismatched id throws XDRException
    /// and leaves the earlier field values untouched. After the header, fields are read purely by
    /// position.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // BinaryReader.ReadInt32 reads little-endian, and NetworkToHostOrder converts from
            // big-endian. For example, on a little-endian host the bytes 00 00 00 05 read as
            // 0x05000000 and are swapped back to 5.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_MyFairyInfo.Load() - Invalid message identifier");
            }
        }
        // From here the reads mirror Save one for one. Swapping any two reads, or two writes in
        // Save, shifts every later field.
        this.equipFairyId = Serializer.LoadInt(stream);
        this.ownMaxFairyId = Serializer.LoadInt(stream);
        this.bonusBlockPoint = Serializer.LoadUInt(stream);
        this.upgradeCost = Serializer.LoadUInt(stream);
        this.upgradeFairyId = Serializer.LoadInt(stream);
        this.upgradeBlockPoint = Serializer.LoadInt(stream);
        this.ownLimitFairyCounts = Serializer.LoadUInt(stream);
    }

    /// <summary>
    /// Writes the values as they are, with no range checks, so any int or uint goes onto the wire
    /// unchanged.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder swaps to big-endian before BinaryWriter writes little-endian, so
            // the header bytes end up in network order and match the read in Load.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.equipFairyId);
        Serializer.SaveInt(stream, this.ownMaxFairyId);
        Serializer.SaveUInt(stream, this.bonusBlockPoint);
        Serializer.SaveUInt(stream, this.upgradeCost);
        Serializer.SaveInt(stream, this.upgradeFairyId);
        Serializer.SaveInt(stream, this.upgradeBlockPoint);
        Serializer.SaveUInt(stream, this.ownLimitFairyCounts);
    }

    /// <summary>
    /// The writer and the reader of one stream must use the same setting. A standalone Load on
    /// bytes saved as a sub-message would take the first four body bytes as the id and throw unless
    /// they happened to equal nMsgID.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}


/// <summary>
/// One shop entry. It is carried only inside the list of XXP_RENVIMEX_V5_FairyShopInfo.
/// </summary>
public sealed class XXP_RENVIMEX_V5_CashFairyInfo : XDR.IMessage
{
    public const int nMsgID = 179973338;
    private bool bSubMessageFlag;
    /// <summary>
    /// Signed here. Passing it to the uint fairyId of a purchase request needs a cast, and an
    /// unchecked cast turns -1 into 4294967295.
    /// </summary>
    public int fairyId;
    public bool isPurchasable;
    public bool isReserved;

    public XXP_RENVIMEX_V5_CashFairyInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_CashFairyInfo";
    }

    /// <summary>
    /// The body is one int and two booleans as Serializer sizes them. Inside FairyShopInfo, each
    /// entry's total comes through GetMessageLength instead.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetIntLength(this.fairyId);
        num += Serializer.GetBooleanLength(this.isPurchasable);
        return (num + Serializer.GetBooleanLength(this.isReserved));
    }

    /// <summary>
    /// Reads fairyId before the two flags. The code enforces no rule between isPurchasable and
    /// isReserved, so every combination decodes.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_CashFairyInfo.Load() - Invalid message identifier");
            }
        }
        this.fairyId = Serializer.LoadInt(stream);
        this.isPurchasable = Serializer.LoadBoolean(stream);
        this.isReserved = Serializer.LoadBoolean(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.fairyId);
        Serializer.SaveBoolean(stream, this.isPurchasable);
        Serializer.SaveBoolean(stream, this.isReserved);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Shop state made of four scalars followed by a counted list. On the wire the list comes last, as
/// a four-byte big-endian count followed by each CashFairyInfo in list order.
/// </summary>
public sealed class XXP_RENVIMEX_V5_FairyShopInfo : XDR.IMessage
{
    public const int nMsgID = 138579370;
    private bool bSubMessageFlag;
    public bool isOpen;
    public uint remainSaleSec;
    /// <summary>
    /// Created with the object so that Load and Save work on a fresh instance. Load clears and
    /// refills it in stream order, so entries keep their order across a save-and-load round trip.
    /// </summary>
    public List<XXP_RENVIMEX_V5_CashFairyInfo> cashFairyList = new List<XXP_RENVIMEX_V5_CashFairyInfo>();
    public int blockPoint;
    public int price;

    public XXP_RENVIMEX_V5_FairyShopInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_FairyShopInfo";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetBooleanLength(this.isOpen);
        num += Serializer.GetUIntLength(this.remainSaleSec);
        num += Serializer.GetIntLength(this.blockPoint);
        num += Serializer.GetIntLength(this.price);
        // Four bytes for the entry count, which Save writes with BinaryWriter.Write(int), a fixed
        // four-byte write. For example, three entries add 4 here plus the three entry lengths from
        // the loop below.
        num += 4;
        foreach (IMessage message in this.cashFairyList)
        {
            // Each entry is sized as a nested message, so any header or framing that Serializer
            // adds for nested messages is counted here too.
            num += Serializer.GetMessageLength(message);
        }
        return num;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_FairyShopInfo.Load() - Invalid message identifier");
            }
        }
        this.isOpen = Serializer.LoadBoolean(stream);
        this.remainSaleSec = Serializer.LoadUInt(stream);
        this.blockPoint = Serializer.LoadInt(stream);
        this.price = Serializer.LoadInt(stream);
        // Without this Clear, loading into an instance used before would append the new entries
        // after the old ones.
        this.cashFairyList.Clear();
        // The count has no upper bound check. Zero or a negative count leaves the list empty
        // because the loop body never runs; bytes 00 00 00 02 give two iterations.
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            // Each item gets its own new object, so no instance is shared between list slots.
            XXP_RENVIMEX_V5_CashFairyInfo item = new XXP_RENVIMEX_V5_CashFairyInfo();
            Serializer.LoadMessage(stream, item);
            this.cashFairyList.Add(item);
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveBoolean(stream, this.isOpen);
        Serializer.SaveUInt(stream, this.remainSaleSec);
        Serializer.SaveInt(stream, this.blockPoint);
        Serializer.SaveInt(stream, this.price);
        // The count goes before the entries so that Load knows how many to read. It is taken from
        // the live list, so the list should not change between a GetLength call and the Save it
        // sizes.
        stream.Write(IPAddress.HostToNetworkOrder(this.cashFairyList.Count));
        foreach (IMessage message in this.cashFairyList)
        {
            Serializer.SaveMessage(stream, message);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Request for the player's profile. Its layout matches XXP_RENVIMEX_V6_MyProfileToS, so only nMsgID
/// decides which reply shape the exchange uses.
/// </summary>
public sealed class XXP_RENVIMEX_V5_MyProfileToS : XDR.IMessage
{
    public const int nMsgID = 219577690;
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_RENVIMEX_V5_MyProfileToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_MyProfileToS";
    }

    /// <summary>
    /// A header, when present, plus one long, so the size does not depend on the value of userNo.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        return (num + Serializer.GetLongLength(this.userNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_MyProfileToS.Load() - Invalid message identifier");
            }
        }
        // The only body field, read right after the header check.
        this.userNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Field for field the same as the V5 request. Each class's Load checks its own nMsgID, so V6 bytes
/// given to a V5 instance throw XDRException.
/// </summary>
public sealed class XXP_RENVIMEX_V6_MyProfileToS : XDR.IMessage
{
    public const int nMsgID = 233209178;
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_RENVIMEX_V6_MyProfileToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V6_MyProfileToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        return (num + Serializer.GetLongLength(this.userNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V6_MyProfileToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Two UTF-8 strings, a score, a flag, and then a nested MyFairyInfo, which is always the last item
/// on the wire.
/// </summary>
public sealed class XXP_RENVIMEX_V5_MyProfileToC : XDR.IMessage
{
    public const int nMsgID = 164121066;
    private bool bSubMessageFlag;
    public string photoURL;
    public string nick;
    public uint bestScore;
    public bool isfairySale;
    /// <summary>
    /// Created up front because Load hands this object to Serializer.LoadMessage to fill in place
    /// instead of assigning a new one.
    /// </summary>
    public XXP_RENVIMEX_V5_MyFairyInfo fairyInfo = new XXP_RENVIMEX_V5_MyFairyInfo();

    public XXP_RENVIMEX_V5_MyProfileToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_MyProfileToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        // Both strings are sized with the same "utf-8" name that Load and Save pass. Changing the
        // encoding in only one of the three places would make the length and the bytes disagree.
        num += Serializer.GetStringLength(this.photoURL, "utf-8");
        num += Serializer.GetStringLength(this.nick, "utf-8");
        num += Serializer.GetUIntLength(this.bestScore);
        num += Serializer.GetBooleanLength(this.isfairySale);
        return (num + Serializer.GetMessageLength(this.fairyInfo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_MyProfileToC.Load() - Invalid message identifier");
            }
        }
        this.photoURL = Serializer.LoadString(stream, "utf-8");
        this.nick = Serializer.LoadString(stream, "utf-8");
        this.bestScore = Serializer.LoadUInt(stream);
        this.isfairySale = Serializer.LoadBoolean(stream);
        // Fills the existing fairyInfo after the flag. Any bytes Serializer adds for a nested
        // message are covered by GetMessageLength in GetLength.
        Serializer.LoadMessage(stream, this.fairyInfo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, this.photoURL, "utf-8");
        Serializer.SaveString(stream, this.nick, "utf-8");
        Serializer.SaveUInt(stream, this.bestScore);
        Serializer.SaveBoolean(stream, this.isfairySale);
        Serializer.SaveMessage(stream, this.fairyInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// The leading fields match the V5 profile reply in type and order, and a FairyShopInfo follows
/// them. A reader of this layout must consume the shop info after the fairy info.
/// </summary>
public sealed class XXP_LINEDASH_V6_MyProfileToC : XDR.IMessage
{
    public const int nMsgID = 54833002;
    private bool bSubMessageFlag;
    public string photoURL;
    public string nick;
    public uint bestScore;
    public bool isfairySale;
    public XXP_RENVIMEX_V5_MyFairyInfo fairyInfo = new XXP_RENVIMEX_V5_MyFairyInfo();
    /// <summary>
    /// Holds a whole FairyShopInfo, including its list of CashFairyInfo entries, so this message is
    /// nested two levels deep.
    /// </summary>
    public XXP_RENVIMEX_V5_FairyShopInfo cashFairyInfo = new XXP_RENVIMEX_V5_FairyShopInfo();

    public XXP_LINEDASH_V6_MyProfileToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_MyProfileToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetStringLength(this.photoURL, "utf-8");
        num += Serializer.GetStringLength(this.nick, "utf-8");
        num += Serializer.GetUIntLength(this.bestScore);
        num += Serializer.GetBooleanLength(this.isfairySale);
        num += Serializer.GetMessageLength(this.fairyInfo);
        // Includes the shop info's entry list, so the total grows with
        // cashFairyInfo.cashFairyList.Count.
        return (num + Serializer.GetMessageLength(this.cashFairyInfo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V6_MyProfileToC.Load() - Invalid message identifier");
            }
        }
        this.photoURL = Serializer.LoadString(stream, "utf-8");
        this.nick = Serializer.LoadString(stream, "utf-8");
        this.bestScore = Serializer.LoadUInt(stream);
        this.isfairySale = Serializer.LoadBoolean(stream);
        Serializer.LoadMessage(stream, this.fairyInfo);
        // Fairy info is read before shop info, matching Save. Reversing either method would decode
        // shop bytes as MyFairyInfo.
        Serializer.LoadMessage(stream, this.cashFairyInfo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, this.photoURL, "utf-8");
        Serializer.SaveString(stream, this.nick, "utf-8");
        Serializer.SaveUInt(stream, this.bestScore);
        Serializer.SaveBoolean(stream, this.isfairySale);
        Serializer.SaveMessage(stream, this.fairyInfo);
        Serializer.SaveMessage(stream, this.cashFairyInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Two fields, a long user number and then a signed fairyId. EquipFairyToS and BuyFairyInShopToS
/// send their fairyId as uint.
/// </summary>
public sealed class XXP_RENVIMEX_V5_UpgradeFairyToS : XDR.IMessage
{
    public const int nMsgID = 64633018;
    private bool bSubMessageFlag;
    public long userNo;
    public int fairyId;

    public XXP_RENVIMEX_V5_UpgradeFairyToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_UpgradeFairyToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetLongLength(this.userNo);
        // Header when present, then the long, then the int, in the order Save writes them.
        return (num + Serializer.GetIntLength(this.fairyId));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_UpgradeFairyToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        this.fairyId = Serializer.LoadInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveInt(stream, this.fairyId);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// The reply carries errCode and coin as uints, followed by a nested MyFairyInfo.
/// </summary>
public sealed class XXP_RENVIMEX_V5_UpgradeFairyToC : XDR.IMessage
{
    public const int nMsgID = 52912938;
    private bool bSubMessageFlag;
    public uint errCode;
    public uint coin;
    public XXP_RENVIMEX_V5_MyFairyInfo fairyInfo = new XXP_RENVIMEX_V5_MyFairyInfo();

    public XXP_RENVIMEX_V5_UpgradeFairyToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_UpgradeFairyToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetUIntLength(this.errCode);
        num += Serializer.GetUIntLength(this.coin);
        return (num + Serializer.GetMessageLength(this.fairyInfo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_UpgradeFairyToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = Serializer.LoadUInt(stream);
        this.coin = Serializer.LoadUInt(stream);
        // Fills the existing fairyInfo in place as the last item, so its size is whatever
        // GetMessageLength reports for it.
        Serializer.LoadMessage(stream, this.fairyInfo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, this.errCode);
        Serializer.SaveUInt(stream, this.coin);
        Serializer.SaveMessage(stream, this.fairyInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Same body shape as BuyFairyInShopToS, a long and then a uint, so on the wire only nMsgID tells
/// the two apart.
/// </summary>
public sealed class XXP_RENVIMEX_V5_EquipFairyToS : XDR.IMessage
{
    public const int nMsgID = 19258698;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// Unsigned. Filling it from MyFairyInfo's signed equipFairyId needs a cast, and an unchecked
    /// cast turns -1 into 4294967295.
    /// </summary>
    public uint fairyId;

    public XXP_RENVIMEX_V5_EquipFairyToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_EquipFairyToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetLongLength(this.userNo);
        return (num + Serializer.GetUIntLength(this.fairyId));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_EquipFairyToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        this.fairyId = Serializer.LoadUInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveUInt(stream, this.fairyId);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Equip reply. It carries only the equipped id, as an unsigned value, unlike the signed
/// equipFairyId in XXP_RENVIMEX_V5_MyFairyInfo.
/// </summary>
public sealed class XXP_RENVIMEX_V5_EquipFairyToC : XDR.IMessage
{
    public const int nMsgID = 92462426;
    private bool bSubMessageFlag;
    public uint equipFairyId;

    public XXP_RENVIMEX_V5_EquipFairyToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_EquipFairyToC";
    }

    /// <summary>
    /// A header when present, plus one uint.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        return (num + Serializer.GetUIntLength(this.equipFairyId));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_EquipFairyToC.Load() - Invalid message identifier");
            }
        }
        // The only body field. Assigning it to a signed int field needs a cast, and values above
        // int.MaxValue become negative.
        this.equipFairyId = Serializer.LoadUInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, this.equipFairyId);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Purchase request for one shop entry, named by the fairyId of XXP_RENVIMEX_V5_CashFairyInfo. That
/// field is signed there but unsigned here.
/// </summary>
public sealed class XXP_RENVIMEX_V5_BuyFairyInShopToS : XDR.IMessage
{
    public const int nMsgID = 171686490;
    private bool bSubMessageFlag;
    /// <summary>
    /// Read before fairyId, matching the order in Save.
    /// </summary>
    public long userNo;
    public uint fairyId;

    public XXP_RENVIMEX_V5_BuyFairyInShopToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_RENVIMEX_V5_BuyFairyInShopToS";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetLongLength(this.userNo);
        return (num + Serializer.GetUIntLength(this.fairyId));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_RENVIMEX_V5_BuyFairyInShopToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        this.fairyId = Serializer.LoadUInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveUInt(stream, this.fairyId);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// Purchase reply. errCode is signed here but unsigned in XXP_RENVIMEX_V5_UpgradeFairyToC, so handle
/// the two separately.
/// </summary>
public sealed class XXP_LINEDASH_V5_BuyFairyInShopToC : XDR.IMessage
{
    public const int nMsgID = 40680282;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// Unsigned, read after errCode and before buyFairyId.
    /// </summary>
    public uint cash;
    public uint buyFairyId;
    /// <summary>
    /// Same type as the fairyInfo fields in the other replies, under a different field name. Code
    /// that reads the nested info must use myFairyInfo here.
    /// </summary>
    public XXP_RENVIMEX_V5_MyFairyInfo myFairyInfo = new XXP_RENVIMEX_V5_MyFairyInfo();

    public XXP_LINEDASH_V5_BuyFairyInShopToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V5_BuyFairyInShopToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }
        num += Serializer.GetIntLength(this.errCode);
        num += Serializer.GetUIntLength(this.cash);
        num += Serializer.GetUIntLength(this.buyFairyId);
        return (num + Serializer.GetMessageLength(this.myFairyInfo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V5_BuyFairyInShopToC.Load() - Invalid message identifier");
            }
        }
        // Read with LoadInt. If a value is cast from uint, an unchecked cast of 4294967295 gives
        // -1, so treat negative codes as possible.
        this.errCode = Serializer.LoadInt(stream);
        this.cash = Serializer.LoadUInt(stream);
        this.buyFairyId = Serializer.LoadUInt(stream);
        Serializer.LoadMessage(stream, this.myFairyInfo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveUInt(stream, this.cash);
        Serializer.SaveUInt(stream, this.buyFairyId);
        // The nested info comes last, after buyFairyId, matching the read order in Load.
        Serializer.SaveMessage(stream, this.myFairyInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
