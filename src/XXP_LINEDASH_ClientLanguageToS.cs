/// <summary>
/// Sends a user number with a signed byte language value, after an optional big-endian identifier
/// header. Save writes userNo then langType, Load reads them in that order once the header matches,
/// and GetLength adds up the same parts. SetSubMessageFlag(true) removes the header from all three
/// methods.
/// </summary>
public sealed class XXP_LINEDASH_ClientLanguageToS : XDR.IMessage
{
	public const int nMsgID = 28260682;
	private bool bSubMessageFlag = false;

	public long userNo;
	/// <summary>
	/// As an sbyte it holds -128 through 127, so any coding of languages must fit that range.
	/// </summary>
	public sbyte langType;

  public XXP_LINEDASH_ClientLanguageToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_ClientLanguageToS";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetLongLength( userNo );
    // The signed byte length is added after the long, in the same order Save writes the fields.
    length += XDR.Translator.Serializer.GetSByteLength( langType );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveLong( stream, userNo );
    XDR.Translator.Serializer.SaveSByte( stream, langType );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        // A mismatched identifier stops the read before userNo, so neither field is changed.
        throw new XDR.XDRException("XXP_LINEDASH_ClientLanguageToS.Load() - Invalid message identifier");
      }
    }

    userNo = XDR.Translator.Serializer.LoadLong( stream );
    langType = XDR.Translator.Serializer.LoadSByte( stream );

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
