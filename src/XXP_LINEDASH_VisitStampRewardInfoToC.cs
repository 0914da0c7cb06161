/*
 * Encodes a server-to-client message whose whole body is a count-prefixed list of
 * XXP_LINEDASH_VisitStampRewardInfo entries. Save writes the count as a big-endian int32 and then
 * each entry through Serializer.SaveMessage. Load clears the list, reads the count and loads that
 * many new entries. The leading 4-byte ID is present only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_VisitStampRewardInfoToC : XDR.IMessage
{
  public const int nMsgID = 7195738;
  private bool bSubMessageFlag = false;

  public List<XXP_LINEDASH_VisitStampRewardInfo> stampRewardList = new List<XXP_LINEDASH_VisitStampRewardInfo>();

  public XXP_LINEDASH_VisitStampRewardInfoToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_VisitStampRewardInfoToC";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    // Even an empty list costs these 4 bytes, so with the flag set an empty message is exactly 4
    // bytes long. Each entry then adds whatever its own GetMessageLength reports.
    length += (1) * sizeof( int );

    foreach(XDR.IMessage value0 in stampRewardList)
    {
      length += Serializer.GetMessageLength( value0 );
    }

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    stream.Write( System.Net.IPAddress.HostToNetworkOrder( stampRewardList.Count ));

    foreach(XDR.IMessage value0 in stampRewardList)
    {
      Serializer.SaveMessage( stream, value0 );
    }
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_VisitStampRewardInfoToC.Load() - Invalid message identifier" );
    }

    stampRewardList.Clear();
    int stampRewardListCount0 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
    for( int i = 0; i < stampRewardListCount0; i++ )
    {
      // A fresh entry per iteration keeps each list element a separate object for
      // Serializer.LoadMessage to fill.
      XXP_LINEDASH_VisitStampRewardInfo value0 = new XXP_LINEDASH_VisitStampRewardInfo();
      Serializer.LoadMessage( stream, value0 );
      stampRewardList.Add(value0);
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
