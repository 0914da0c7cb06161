/// <summary>
/// Holds a reply with an error code, cash and buyCount, laid out after an optional 4-byte
/// identifier exactly as Save writes them. The layout is the same as
/// XXP_LINEDASH_BuyCashItemInShopToC, so on the wire only nMsgID tells the two apart. When
/// SetSubMessageFlag(true) removes the header, the receiver must know the type from context.
/// GetLength, Save and Load each branch on the same flag.
/// </summary>
public sealed class XXP_LINEDASH_BuyItemInShopToC : XDR.IMessage
{
  /// <summary>
  /// This identifier is the only thing that tells this reply apart from the cash-shop reply of the
  /// same shape.
  /// </summary>
  public const int nMsgID = 111224010;
  private bool bSubMessageFlag = false;

  public int errCode;
  public uint cash;
  public uint buyCount;

  public XXP_LINEDASH_BuyItemInShopToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_BuyItemInShopToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetIntLength( errCode );
    length += XDR.Translator.Serializer.GetUIntLength( cash );
    length += XDR.Translator.Serializer.GetUIntLength( buyCount );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveInt( stream, errCode );
    XDR.Translator.Serializer.SaveUInt( stream, cash );
    XDR.Translator.Serializer.SaveUInt( stream, buyCount );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      // NetworkToHostOrder undoes the big-endian write in Save before the comparison.
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_BuyItemInShopToC.Load() - Invalid message identifier");
      }
    }

    // Fields are read back in the order Save wrote them: errCode, cash, buyCount.
    errCode = XDR.Translator.Serializer.LoadInt( stream );
    cash = XDR.Translator.Serializer.LoadUInt( stream );
    buyCount = XDR.Translator.Serializer.LoadUInt( stream );

  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

};
