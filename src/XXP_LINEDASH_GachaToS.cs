/// <summary>
/// Carries a single 64-bit user number as a request, after an optional big-endian 4-byte
/// identifier. GetLength, Save and Load cover the same two parts, and SetSubMessageFlag(true)
/// removes the header from each.
/// </summary>
public sealed class XXP_LINEDASH_GachaToS : XDR.IMessage
{
	public const int nMsgID = 244407562;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// This is the only payload, so the body is just one long.
	/// </summary>
	public long userNo;

  public XXP_LINEDASH_GachaToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_GachaToS";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetLongLength( userNo );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    // The identifier is omitted exactly when GetLength omits it.
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveLong( stream, userNo );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        // The exception comes before userNo is read, so the field keeps its earlier value.
        throw new XDR.XDRException("XXP_LINEDASH_GachaToS.Load() - Invalid message identifier");
      }
    }

    userNo = XDR.Translator.Serializer.LoadLong( stream );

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
