/// <summary>
/// Carries one unsigned cash value, after an optional big-endian 4-byte identifier. GetLength, Save
/// and Load cover the same parts, and SetSubMessageFlag(true) drops the header from each.
/// </summary>
public sealed class XXP_LINEDASH_CoinToC : XDR.IMessage
{
	public const int nMsgID = 143632842;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// Being a uint, the value covers 0 through 4294967295 and cannot be negative.
	/// </summary>
	public uint cash;

  public XXP_LINEDASH_CoinToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_CoinToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetUIntLength( cash );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    // When embedded, only the cash value is written, so the outer message must place this type by
    // context.
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveUInt( stream, cash );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_CoinToC.Load() - Invalid message identifier");
      }
    }

    // Read only after the identifier check passes.
    cash = XDR.Translator.Serializer.LoadUInt( stream );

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
