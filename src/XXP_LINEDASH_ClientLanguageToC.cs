/// <summary>
/// Carries one int error code as a reply, after an optional big-endian 4-byte identifier that Load
/// checks against nMsgID. GetLength counts the same parts Save writes, and SetSubMessageFlag(true)
/// drops the header from all three methods.
/// </summary>
public sealed class XXP_LINEDASH_ClientLanguageToC : XDR.IMessage
{
	public const int nMsgID = 57240538;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// This is the message's only payload field.
	/// </summary>
	public int errCode;

  public XXP_LINEDASH_ClientLanguageToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_ClientLanguageToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetIntLength( errCode );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    // The header is skipped exactly when GetLength leaves it out, which keeps the computed length
    // equal to the bytes written.
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveInt( stream, errCode );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_ClientLanguageToC.Load() - Invalid message identifier");
      }
    }

    // The field is read only after the identifier check has passed.
    errCode = XDR.Translator.Serializer.LoadInt( stream );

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
