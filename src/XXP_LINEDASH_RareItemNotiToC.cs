/*
 * Reads and writes a message holding one boolean followed by one nested XXP_LINEDASH_RareItemInfo
 * message. GetLength, Save and Load all walk these two fields in the same order. Unless the
 * sub-message flag is set, the bytes start with the 4-byte big-endian nMsgID, and Load checks it
 * before it reads any field.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_RareItemNotiToC : XDR.IMessage
{
  public const int nMsgID = 245925674;
  /// <summary>
  /// When true, GetLength, Save and Load all skip the leading ID header. It starts false, so a
  /// standalone message carries the header.
  /// </summary>
  private bool bSubMessageFlag = false;

  public bool enableRareItem;
  public XXP_LINEDASH_RareItemInfo rareItemInfo = new XXP_LINEDASH_RareItemInfo();

  public XXP_LINEDASH_RareItemNotiToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_RareItemNotiToC";
  }

  public override int GetLength()
  {
    int length = 0;

    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetBooleanLength( enableRareItem );
    length += Serializer.GetMessageLength( rareItemInfo );

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    Serializer.SaveBoolean( stream, enableRareItem );
    Serializer.SaveMessage( stream, rareItemInfo );
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_RareItemNotiToC.Load() - Invalid message identifier" );
    }

    enableRareItem = Serializer.LoadBoolean( stream );
    Serializer.LoadMessage( stream, rareItemInfo );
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
