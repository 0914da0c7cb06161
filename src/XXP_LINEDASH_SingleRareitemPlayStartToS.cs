/*
 * Encodes a client-to-server request made of a long, a uint and a variable-length list of long
 * codes. The list is framed by a big-endian int32 count followed by each element. GetLength, Save
 * and Load walk the fields in the same order, so the computed size matches the bytes written. The
 * ID header is included only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_SingleRareitemPlayStartToS : XDR.IMessage
{
  public const int nMsgID = 44509226;
  private bool bSubMessageFlag = false;

  public long userNo;
  public uint playCount;
  public List<long> buyGameItemCodeList = new List<long>();

  public XXP_LINEDASH_SingleRareitemPlayStartToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_SingleRareitemPlayStartToS";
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
    // One int for the list's count prefix, added even when the list is empty. For example, 3 codes
    // add 4 plus three GetLongLength results.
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
    // The count is written in network byte order directly rather than through Serializer. Load
    // reads it back with NetworkToHostOrder, so both sides must change together.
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
        throw new XDR.XDRException( "XXP_LINEDASH_SingleRareitemPlayStartToS.Load() - Invalid message identifier" );
    }

    userNo = Serializer.LoadLong( stream );
    playCount = Serializer.LoadUInt( stream );
    // Clearing first makes Load on a reused instance replace earlier codes rather than append to
    // them. A zero or negative count leaves the list empty because the loop never runs.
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
