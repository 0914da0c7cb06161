/*
 * Holds one fixed-size entry: a long, two bytes, two uints, a byte and a long. Save writes them in
 * exactly that order and Load reads them back in the same order. Because it has no lists, its
 * length depends only on the Serializer sizes of these seven fields plus the optional 4-byte ID
 * header. XXP_LINEDASH_V2_GameItemShopToC creates and loads these as list elements.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_GameItemInfo : XDR.IMessage
{
  public const int nMsgID = 240219418;
  private bool bSubMessageFlag = false;

  public long itemCode;
  public byte itemType;
  public byte lvLimit;
  public uint price;
  public uint dtPrice;
  public byte dpImgType;
  public long dpImgDuration;

  public XXP_LINEDASH_V2_GameItemInfo()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_GameItemInfo";
  }

  public override int GetLength()
  {
    int length = 0;

    // This header branch must match the ones in Save and Load. If they differ, GetLength reports a
    // size that disagrees with the bytes actually written.
    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetLongLength( itemCode );
    length += Serializer.GetByteLength( itemType );
    length += Serializer.GetByteLength( lvLimit );
    length += Serializer.GetUIntLength( price );
    length += Serializer.GetUIntLength( dtPrice );
    length += Serializer.GetByteLength( dpImgType );
    length += Serializer.GetLongLength( dpImgDuration );

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    Serializer.SaveLong( stream, itemCode );
    Serializer.SaveByte( stream, itemType );
    Serializer.SaveByte( stream, lvLimit );
    Serializer.SaveUInt( stream, price );
    Serializer.SaveUInt( stream, dtPrice );
    Serializer.SaveByte( stream, dpImgType );
    Serializer.SaveLong( stream, dpImgDuration );
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      // Reads the 4-byte ID as big-endian and throws XDRException on a mismatch before any field
      // is touched, so a wrong message leaves this object's fields unchanged.
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_V2_GameItemInfo.Load() - Invalid message identifier" );
    }

    itemCode = Serializer.LoadLong( stream );
    itemType = Serializer.LoadByte( stream );
    lvLimit = Serializer.LoadByte( stream );
    price = Serializer.LoadUInt( stream );
    dtPrice = Serializer.LoadUInt( stream );
    dpImgType = Serializer.LoadByte( stream );
    dpImgDuration = Serializer.LoadLong( stream );
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

}
