/*
 * Carries one roulette slot as a reward-type byte and a reward amount. Save writes an optional
 * 4-byte message id in network byte order, then both fields through the XDR Serializer. Load reads
 * them back in the same order and throws XDRException when the id differs. When the sub-message
 * flag is set, the id is left out of the size, Save and Load.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_LuckyBagRouletteInfo : IMessage
{
    public const int nMsgID = 31709034;
    private bool bSubMessageFlag;
    public Byte rewardType;
    public UInt32 rewardAmount;

    public XXP_LINEDASH_LuckyBagRouletteInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_LuckyBagRouletteInfo";
    }

    public override int GetLength()
    {
        int nSize = 0;
        // The id counts toward the size only when the sub-message flag is off, matching what Save
        // writes.
        if (!bSubMessageFlag)
        {
            nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nSize += XDR.Translator.Serializer.GetByteLength(rewardType);
        nSize += XDR.Translator.Serializer.GetUIntLength(rewardAmount);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveByte(stream, rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, rewardAmount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A wrong id stops the load before any field is read.
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMID != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_LuckyBagRouletteInfo.Load() - Invalid message identifier");
            }
        }

        // Fields must be read in the order Save writes them, type then amount, or the stream
        // becomes misaligned.
        rewardType = XDR.Translator.Serializer.LoadByte(stream);
        rewardAmount = XDR.Translator.Serializer.LoadUInt(stream);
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
