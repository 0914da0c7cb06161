/*
 * Encodes a client-to-server message of one long followed by two uints, preceded by the 4-byte
 * big-endian nMsgID unless the sub-message flag is set. Save and Load handle the fields in the
 * same order. GetLength adds their Serializer sizes to give the byte count Save produces.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_SinglePlayResultToS : XDR.IMessage
{
  public const int nMsgID = 62048666;
  private bool bSubMessageFlag = false;

  public long userNo;
  public uint score;
  public uint playCount;

  public XXP_LINEDASH_V2_SinglePlayResultToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_SinglePlayResultToS";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetLongLength( userNo );
    length += Serializer.GetUIntLength( score );
    length += Serializer.GetUIntLength( playCount );

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    Serializer.SaveLong( stream, userNo );
    Serializer.SaveUInt( stream, score );
    Serializer.SaveUInt( stream, playCount );
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      // Reads the header in network byte order to match Save's HostToNetworkOrder. A different ID
      // throws XDRException and leaves userNo, score and playCount as they were.
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_V2_SinglePlayResultToS.Load() - Invalid message identifier" );
    }

    userNo = Serializer.LoadLong( stream );
    score = Serializer.LoadUInt( stream );
    playCount = Serializer.LoadUInt( stream );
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
