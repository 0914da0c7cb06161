/*
 * StartRoulette uses this reply's rewardType and amount to find the winning slot. The reply also
 * carries an error code, a mail index, a new mail count, cash, coin, hp and the bag type. The nine
 * fields follow an optional network-order id in a fixed order that GetLength, Save and Load all
 * share. A mismatched id makes Load throw XDRException.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToC : IMessage
{
    public const int nMsgID = 190443386;
    private bool bSubMessageFlag;
    public Int32 errCode;
    public uint mailIndex;
    public uint newMailCount;
    public Byte rewardType;
    /// <summary>
    /// amount is a ushort (0 to 65535). StartRoulette compares it with a slot's UInt32 rewardAmount
    /// cast to int, so a slot matches only when its amount is in that range.
    /// </summary>
    public ushort amount;
    public UInt32 cash;
    public UInt32 coin;
    public UInt32 hp;
    public Byte luckyBagType;

    public XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
            nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Each field's size comes from the Serializer, in the same order as Save.
        nSize += XDR.Translator.Serializer.GetIntLength(errCode);
        nSize += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        nSize += XDR.Translator.Serializer.GetUIntLength(newMailCount);
        nSize += XDR.Translator.Serializer.GetByteLength(rewardType);
        nSize += XDR.Translator.Serializer.GetUShortLength(amount);
        nSize += XDR.Translator.Serializer.GetUIntLength(cash);
        nSize += XDR.Translator.Serializer.GetUIntLength(coin);
        nSize += XDR.Translator.Serializer.GetUIntLength(hp);
        nSize += XDR.Translator.Serializer.GetByteLength(luckyBagType);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The write order here defines the layout: errCode, mailIndex, newMailCount, rewardType,
        // amount, cash, coin, hp, luckyBagType.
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
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMID != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToC.Load() - Invalid message identifier");
            }
        }
        // Reads the nine fields in Save's order; changing any type here without changing Save
        // misaligns every later field.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        newMailCount = XDR.Translator.Serializer.LoadUInt(stream);
        rewardType = XDR.Translator.Serializer.LoadByte(stream);
        amount = XDR.Translator.Serializer.LoadUShort(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
        coin = XDR.Translator.Serializer.LoadUInt(stream);
        hp = XDR.Translator.Serializer.LoadUInt(stream);
        luckyBagType = XDR.Translator.Serializer.LoadByte(stream);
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
