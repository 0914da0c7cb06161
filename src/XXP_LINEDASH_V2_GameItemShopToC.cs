/*
 * Encodes a server-to-client reply made of an int followed by a count-prefixed list of
 * XXP_LINEDASH_V2_GameItemInfo messages. Each list element is sized, written and read through
 * Serializer's message helpers. Load builds a fresh element object for every entry before adding
 * it to the list. The 4-byte big-endian ID leads the bytes only when the sub-message flag is
 * false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_GameItemShopToC : XDR.IMessage
{
  public const int nMsgID = 232343722;
  private bool bSubMessageFlag = false;

  public int errCode;
  public List<XXP_LINEDASH_V2_GameItemInfo> saleGameItemList = new List<XXP_LINEDASH_V2_GameItemInfo>();

  public XXP_LINEDASH_V2_GameItemShopToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_GameItemShopToC";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetIntLength( errCode );
    // Count prefix of the list. Each element then adds its own GetMessageLength, so the total
    // grows with both the list size and what each element reports.
    length += (1) * sizeof( int );

    foreach(XDR.IMessage value0 in saleGameItemList)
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

    Serializer.SaveInt( stream, errCode );
    stream.Write( System.Net.IPAddress.HostToNetworkOrder( saleGameItemList.Count ));

    foreach(XDR.IMessage value0 in saleGameItemList)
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
        throw new XDR.XDRException( "XXP_LINEDASH_V2_GameItemShopToC.Load() - Invalid message identifier" );
    }

    errCode = Serializer.LoadInt( stream );
    saleGameItemList.Clear();
    int saleGameItemListCount0 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
    for( int i = 0; i < saleGameItemListCount0; i++ )
    {
      // A new instance per entry keeps the list items independent; reusing one object would add
      // the same reference over and over.
      XXP_LINEDASH_V2_GameItemInfo value0 = new XXP_LINEDASH_V2_GameItemInfo();
      Serializer.LoadMessage( stream, value0 );
      saleGameItemList.Add(value0);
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
