/*
 * Encodes one entry made of two bytes, a boolean, a uint and a count-prefixed list of long values,
 * in the order stampSeqNo, bRewarded, rewardCoin, rewardItemCount, rewardItems. It is the list
 * element type of XXP_LINEDASH_VisitStampRewardInfoToC, which constructs and loads one instance
 * per entry. GetLength, Save and Load share this order, so the computed size matches what is
 * written.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_VisitStampRewardInfo : XDR.IMessage
{
  public const int nMsgID = 54428442;
  private bool bSubMessageFlag = false;

  public byte stampSeqNo;
  public bool bRewarded;
  public uint rewardCoin;
  /// <summary>
  /// A separate byte field that Save writes as given. Nothing here sets it from rewardItems.Count
  /// or checks it against the list's own int32 count prefix.
  /// </summary>
  public byte rewardItemCount;
  public List<long> rewardItems = new List<long>();

  public XXP_LINEDASH_VisitStampRewardInfo()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_VisitStampRewardInfo";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetByteLength( stampSeqNo );
    length += Serializer.GetBooleanLength( bRewarded );
    length += Serializer.GetUIntLength( rewardCoin );
    length += Serializer.GetByteLength( rewardItemCount );
    // Four bytes for the rewardItems count prefix. For example, two items add 4 plus two
    // GetLongLength results, and an empty list still adds the 4.
    length += (1) * sizeof( int );

    foreach(long value0 in rewardItems)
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

    Serializer.SaveByte( stream, stampSeqNo );
    Serializer.SaveBoolean( stream, bRewarded );
    Serializer.SaveUInt( stream, rewardCoin );
    Serializer.SaveByte( stream, rewardItemCount );
    stream.Write( System.Net.IPAddress.HostToNetworkOrder( rewardItems.Count ));

    foreach(long value0 in rewardItems)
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
        throw new XDR.XDRException( "XXP_LINEDASH_VisitStampRewardInfo.Load() - Invalid message identifier" );
    }

    stampSeqNo = Serializer.LoadByte( stream );
    bRewarded = Serializer.LoadBoolean( stream );
    rewardCoin = Serializer.LoadUInt( stream );
    rewardItemCount = Serializer.LoadByte( stream );
    // Clearing first means a reused instance ends with exactly the loaded items. A negative count
    // leaves the list empty.
    rewardItems.Clear();
    int rewardItemsCount0 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
    for( int i = 0; i < rewardItemsCount0; i++ )
    {
      long value0 = Serializer.LoadLong( stream );
      rewardItems.Add(value0);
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
