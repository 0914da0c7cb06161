/// <summary>
/// Carries a draw result made of a reward type byte, a ushort amount, cash and hp as uints, and an
/// int error code, in that order after an optional big-endian 4-byte identifier. Unlike the shop
/// replies, errCode comes last here, so its position is specific to this message. GetLength sums
/// what Save writes, and Load reads the same order after it checks the identifier.
/// SetSubMessageFlag(true) drops the header in all three methods.
/// </summary>
public sealed class XXP_LINEDASH_GachaToC : XDR.IMessage
{
	public const int nMsgID = 104565386;
	private bool bSubMessageFlag = false;

	public byte rewardType;
	/// <summary>
	/// As a ushort, amount is limited to 0 through 65535.
	/// </summary>
	public ushort amount;
	public uint cash;
	public uint hp;
	/// <summary>
	/// This is the final field in the layout, after hp.
	/// </summary>
	public int errCode;

  public XXP_LINEDASH_GachaToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_GachaToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetByteLength( rewardType );
    length += XDR.Translator.Serializer.GetUShortLength( amount );
    length += XDR.Translator.Serializer.GetUIntLength( cash );
    length += XDR.Translator.Serializer.GetUIntLength( hp );
    length += XDR.Translator.Serializer.GetIntLength( errCode );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveByte( stream, rewardType );
    XDR.Translator.Serializer.SaveUShort( stream, amount );
    XDR.Translator.Serializer.SaveUInt( stream, cash );
    XDR.Translator.Serializer.SaveUInt( stream, hp );
    XDR.Translator.Serializer.SaveInt( stream, errCode );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_GachaToC.Load() - Invalid message identifier");
      }
    }

    // Reads follow Save's order exactly: rewardType, amount, cash, hp, errCode.
    rewardType = XDR.Translator.Serializer.LoadByte( stream );
    amount = XDR.Translator.Serializer.LoadUShort( stream );
    cash = XDR.Translator.Serializer.LoadUInt( stream );
    hp = XDR.Translator.Serializer.LoadUInt( stream );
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
