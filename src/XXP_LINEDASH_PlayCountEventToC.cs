/// <summary>
/// Carries an event update made of two ushorts, hp and remainHPSec, a uint cash value and a UTF-8
/// description string, after an optional big-endian 4-byte identifier. Save writes the fields in
/// that order, Load reads them back the same way once the identifier matches, and GetLength sums
/// the same parts. SetSubMessageFlag(true) removes the header from all three methods.
/// </summary>
public sealed class XXP_LINEDASH_PlayCountEventToC : XDR.IMessage
{
	public const int nMsgID = 16693434;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// As a ushort, hp is limited to 0 through 65535.
	/// </summary>
	public ushort hp;
	/// <summary>
	/// Also a ushort, so it cannot go past 65535 seconds.
	/// </summary>
	public ushort remainHPSec;
	public uint cash;
	public string desc;

  public XXP_LINEDASH_PlayCountEventToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_PlayCountEventToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetUShortLength( hp );
    length += XDR.Translator.Serializer.GetUShortLength( remainHPSec );
    length += XDR.Translator.Serializer.GetUIntLength( cash );
    // The string's encoded length is added last because Save writes it last.
    length += XDR.Translator.Serializer.GetStringLength( this.desc, "utf-8" );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveUShort( stream, hp );
    XDR.Translator.Serializer.SaveUShort( stream, remainHPSec );
    XDR.Translator.Serializer.SaveUInt( stream, cash );
    XDR.Translator.Serializer.SaveString( stream, this.desc, "utf-8" );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_PlayCountEventToC.Load() - Invalid message identifier");
      }
    }

    hp = XDR.Translator.Serializer.LoadUShort( stream );
    remainHPSec = XDR.Translator.Serializer.LoadUShort( stream );
    cash = XDR.Translator.Serializer.LoadUInt( stream );
    // desc is read last and is the only variable-length field, so it must stay at the end in both
    // Save and Load.
    this.desc = XDR.Translator.Serializer.LoadString( stream, "utf-8" );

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
