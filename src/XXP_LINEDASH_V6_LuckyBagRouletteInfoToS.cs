/*
 * Carries a user number and a bag type. The layout is an optional message id in network byte
 * order, the 8-byte user number, then the type byte. Load throws XDRException on an id mismatch,
 * and the sub-message flag leaves the id out of GetLength, Save and Load.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V6_LuckyBagRouletteInfoToS : IMessage
{
    public const int nMsgID = 243906842;
    private bool bSubMessageFlag;
    public Int64 userNo;
    public Byte luckyBagType;

    public XXP_LINEDASH_V6_LuckyBagRouletteInfoToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_LuckyBagRouletteInfoToS";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // The size is the long plus the byte, plus the id when the flag is off, in step with Save.
        nSize += XDR.Translator.Serializer.GetLongLength(userNo);
        nSize += XDR.Translator.Serializer.GetByteLength(luckyBagType);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // userNo comes first and luckyBagType second. Load relies on this exact order.
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveByte(stream, luckyBagType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMID != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V6_LuckyBagRouletteInfoToS.Load() - Invalid message identifier");
            }
        }

        // Reads back in Save's order; swapping the two reads would shift every byte.
        userNo = XDR.Translator.Serializer.LoadLong(stream);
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
