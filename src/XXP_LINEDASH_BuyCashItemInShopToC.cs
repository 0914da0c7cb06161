/// <summary>
/// Carries a reply made of an error code and two unsigned counts, cash and buyCount, in that fixed
/// order after an optional big-endian 4-byte message identifier. GetLength sums the same parts Save
/// writes, so a buffer can be sized before Save. Load expects the identical layout and throws
/// XDRException if the identifier does not match. SetSubMessageFlag(true) drops the identifier from
/// all three methods when the message is nested inside another.
/// </summary>
public sealed class XXP_LINEDASH_BuyCashItemInShopToC : XDR.IMessage
{
	/// <summary>
	/// Load compares the first int of the stream against this before it reads any field.
	/// </summary>
	public const int nMsgID = 63034090;
	private bool bSubMessageFlag = false;

	public int errCode;
	public uint cash;
	public uint buyCount;

  public XXP_LINEDASH_BuyCashItemInShopToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_BuyCashItemInShopToC";
  }

  public override int GetLength()
  {
    int length = 0;
    // The header is counted only when the message stands alone, which mirrors the checks in Save
    // and Load; if the three disagree, the length is off by the header's size.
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
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_BuyCashItemInShopToC.Load() - Invalid message identifier");
      }
    }

    // Reads must follow Save's order of errCode, cash, buyCount, because the stream carries no
    // field names.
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
