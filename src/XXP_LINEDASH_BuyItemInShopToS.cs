/// <summary>
/// Carries a request made of two 64-bit values, userNo and itemCode, after an optional big-endian
/// identifier header. Save writes them in that order, Load reads them back in the same order after
/// it checks the header, and GetLength adds up the same parts. SetSubMessageFlag(true) removes the
/// header from all three methods.
/// </summary>
public sealed class XXP_LINEDASH_BuyItemInShopToS : XDR.IMessage
{
	public const int nMsgID = 215392378;
	private bool bSubMessageFlag = false;

	public long userNo;
	public long itemCode;

  public XXP_LINEDASH_BuyItemInShopToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_BuyItemInShopToS";
  }

  public override int GetLength()
  {
    int length = 0;
    // Without the header, only the two long fields are counted.
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetLongLength( userNo );
    length += XDR.Translator.Serializer.GetLongLength( itemCode );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    // The identifier goes first so that the receiver's Load can reject a mismatched message before
    // it reads fields.
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveLong( stream, userNo );
    XDR.Translator.Serializer.SaveLong( stream, itemCode );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_BuyItemInShopToS.Load() - Invalid message identifier");
      }
    }

    // userNo must be read before itemCode; both are longs, so a swap would not be caught by any
    // check.
    userNo = XDR.Translator.Serializer.LoadLong( stream );
    itemCode = XDR.Translator.Serializer.LoadLong( stream );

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
