/// <summary>
/// Carries one byte, cashShopID, after an optional big-endian 4-byte identifier. GetLength, Save
/// and Load all handle the same single field, and skip the header after SetSubMessageFlag(true).
/// </summary>
public sealed class XXP_LINEDASH_CashShopIDToS : XDR.IMessage
{
	public const int nMsgID = 76841994;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// As a byte it is limited to 0 through 255.
	/// </summary>
	public byte cashShopID;

  public XXP_LINEDASH_CashShopIDToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_CashShopIDToS";
  }

  public override int GetLength()
  {
    int length = 0;
    // When standing alone, the length is the identifier's length plus the one byte field.
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetByteLength( cashShopID );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveByte( stream, cashShopID );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        // Thrown before cashShopID is read, so the field keeps its earlier value.
        throw new XDR.XDRException("XXP_LINEDASH_CashShopIDToS.Load() - Invalid message identifier");
      }
    }

    cashShopID = XDR.Translator.Serializer.LoadByte( stream );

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
