/*
 * Encodes a client-to-server request of a long, two uints and a count-prefixed list of long codes.
 * It matches XXP_LINEDASH_SingleRareitemPlayStartToS except for the extra rareItemType uint after
 * playCount and a different nMsgID. Save writes the list count as a big-endian int32 and then each
 * code. Load reads the count, clears the list and reads that many codes. GetLength follows the
 * same sequence, so its result equals the bytes Save writes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_SingleRareitemPlayStartToS : XDR.IMessage
{
  public const int nMsgID = 83164762;
  private bool bSubMessageFlag = false;

  public long userNo;
  public uint playCount;
  public uint rareItemType;
  public List<long> buyGameItemCodeList = new List<long>();

  public XXP_LINEDASH_V2_SingleRareitemPlayStartToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_SingleRareitemPlayStartToS";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetLongLength( userNo );
    length += Serializer.GetUIntLength( playCount );
    length += Serializer.GetUIntLength( rareItemType );
    // This 4-byte count prefix is counted even for an empty list. For example, with a header-free
    // 16-byte prefix of fields and 2 codes, the total is the fields, plus 4, plus the two longs.
    length += (1) * sizeof( int );

    foreach(long value0 in buyGameItemCodeList)
    {
      length += Serializer.GetLongLength( value0 );
    }

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    Serializer.SaveLong( stream, userNo );
    Serializer.SaveUInt( stream, playCount );
    Serializer.SaveUInt( stream, rareItemType );
    // Written with HostToNetworkOrder directly on the stream instead of through Serializer, so its
    // byte order is fixed here. Load's NetworkToHostOrder must stay paired with it.
    stream.Write( System.Net.IPAddress.HostToNetworkOrder( buyGameItemCodeList.Count ));

    foreach(long value0 in buyGameItemCodeList)
    {
      Serializer.SaveLong( stream, value0 );
    }
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_V2_SingleRareitemPlayStartToS.Load() - Invalid message identifier" );
    }

    userNo = Serializer.LoadLong( stream );
    playCount = Serializer.LoadUInt( stream );
    rareItemType = Serializer.LoadUInt( stream );
    // Without Clear, loading into a reused instance would append to the codes from a previous
    // Load. A count of zero or below yields an empty list.
    buyGameItemCodeList.Clear();
    int buyGameItemCodeListCount0 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
    for( int i = 0; i < buyGameItemCodeListCount0; i++ )
    {
      long value0 = Serializer.LoadLong( stream );
      buyGameItemCodeList.Add(value0);
    }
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
