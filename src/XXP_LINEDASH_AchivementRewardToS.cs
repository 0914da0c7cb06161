/// <summary>
/// Carries a user number and an event ID string as one message, and can measure, write and read it
/// on a binary stream. GetLength must add up exactly what Save writes, and Load must read the same
/// parts in the same order: an optional 4-byte identifier header, then userNo, then strEventID as
/// UTF-8. The header is left out of all three methods after SetSubMessageFlag(true).
/// </summary>
public sealed class XXP_LINEDASH_AchivementRewardToS : XDR.IMessage
{
	/// <summary>
	/// Written as the header and compared by Load, so the peer must use the same value.
	/// </summary>
	public const int nMsgID = 260487146;
	/// <summary>
	/// Both ends must agree on this flag, because it decides whether the first 4 bytes are the
	/// identifier or userNo.
	/// </summary>
	private bool bSubMessageFlag = false;

	public long userNo;
	public string strEventID;

  public XXP_LINEDASH_AchivementRewardToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_AchivementRewardToS";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetLongLength( userNo );
    length += XDR.Translator.Serializer.GetStringLength( strEventID, "utf-8" );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveLong( stream, userNo );
    XDR.Translator.Serializer.SaveString( stream, strEventID, "utf-8" );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        // The 4 identifier bytes are already consumed when this throws, and no field has been
        // changed.
        throw new XDR.XDRException("XXP_LINEDASH_AchivementRewardToS.Load() - Invalid message identifier");
      }
    }

    userNo = XDR.Translator.Serializer.LoadLong( stream );
    strEventID = XDR.Translator.Serializer.LoadString( stream, "utf-8" );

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
