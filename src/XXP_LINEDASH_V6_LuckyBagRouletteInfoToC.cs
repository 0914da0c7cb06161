/*
 * Carries a bag type and its list of roulette slots; LuckyRoulettePopup.ShowEventPopup reads both
 * fields. The layout is an optional message id, the type byte, a 4-byte big-endian count, then
 * each slot written through the Serializer's message calls. Load clears the list before refilling
 * it, so a reused instance keeps no old slots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V6_LuckyBagRouletteInfoToC : IMessage
{
    public const int nMsgID = 25808970;
    private bool bSubMessageFlag;
    public Byte luckyBagType;
    /// <summary>
    /// Created empty so that GetLength and Save work with no slots: the count 0 is written and
    /// nothing follows it.
    /// </summary>
    public List<XXP_LINEDASH_LuckyBagRouletteInfo> luckyBagRouletteInfo = new List<XXP_LINEDASH_LuckyBagRouletteInfo>();

    public XXP_LINEDASH_V6_LuckyBagRouletteInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_LuckyBagRouletteInfoToC";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
            nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nSize += XDR.Translator.Serializer.GetByteLength(luckyBagType);
        // Fixed 4 bytes for the int count that Save writes directly with stream.Write.
        nSize += 4;

        foreach (IMessage msg in luckyBagRouletteInfo)
        {
            nSize += XDR.Translator.Serializer.GetMessageLength(msg);
        }

        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveByte(stream, luckyBagType);
        // The count is written big-endian; 7 slots become the bytes 00 00 00 07.
        stream.Write(IPAddress.HostToNetworkOrder(luckyBagRouletteInfo.Count));

        foreach (IMessage msg in luckyBagRouletteInfo)
        {
            XDR.Translator.Serializer.SaveMessage(stream, msg);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMID != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V6_LuckyBagRouletteInfoToC.Load() - Invalid message identifier");
            }
        }

        luckyBagType = XDR.Translator.Serializer.LoadByte(stream);
        luckyBagRouletteInfo.Clear();
        // The count is read back big-endian. A zero or negative count skips the loop and leaves
        // the list empty.
        int luckyBagRouletteInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < luckyBagRouletteInfoCount; i++)
        {
            // Each slot is loaded into a new instance, so list entries never share objects.
            XXP_LINEDASH_LuckyBagRouletteInfo msg = new XXP_LINEDASH_LuckyBagRouletteInfo();
            XDR.Translator.Serializer.LoadMessage(stream, msg);
            luckyBagRouletteInfo.Add(msg);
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
