/*
 * Sent from LuckyRoulettePopup.OnOpenButtonClicked, which builds it with MakeMessage under the
 * names userNo, mailIndex, mailID and luckyBagType, the same names as these fields. The layout is
 * an optional network-order message id, then the long, uint, int and byte fields. Load throws
 * XDRException on a wrong id.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToS : IMessage
{
    public const int nMsgID = 215261498;
    private bool bSubMessageFlag;
    public Int64 userNo;
    /// <summary>
    /// mailIndex is a uint while mailID is an Int32, which is why the popup casts its int mailIndex
    /// to uint before sending.
    /// </summary>
    public uint mailIndex;
    public Int32 mailID;
    public Byte luckyBagType;

    public XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToS";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
            nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Sizes are added in Save's order: long, uint, int, byte, plus the id when the flag is
        // off.
        nSize += XDR.Translator.Serializer.GetLongLength(userNo);
        nSize += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        nSize += XDR.Translator.Serializer.GetIntLength(mailID);
        nSize += XDR.Translator.Serializer.GetByteLength(luckyBagType);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
        XDR.Translator.Serializer.SaveInt(stream, mailID);
        XDR.Translator.Serializer.SaveByte(stream, luckyBagType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMID != nMsgID)
            {
                throw new XDRException("XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToS.Load() - Invalid message identifier");
            }
        }

        // Reads the four fields in the order Save wrote them.
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        mailID = XDR.Translator.Serializer.LoadInt(stream);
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
