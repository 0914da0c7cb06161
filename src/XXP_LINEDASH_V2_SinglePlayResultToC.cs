/*
 * Encodes a server-to-client result made of an int, seven uints, one byte, a boolean and a nested
 * XXP_LINEDASH_V2_MyInfo message, with no variable-length parts. GetLength, Save and Load list the
 * same fields in the same order. That shared order keeps the reported size equal to the bytes
 * written and lets Load recover each value. The leading 4-byte big-endian ID is present only when
 * the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_SinglePlayResultToC : XDR.IMessage
{
  public const int nMsgID = 39672490;
  private bool bSubMessageFlag = false;

  public int errCode;
  public uint score;
  public uint rewardCoin;
  public uint rewardExp;
  public uint bonusScore;
  /// <summary>
  /// Stored as one byte between the uint fields bonusScore and itemBonusScore. It is the only
  /// byte-sized field, so reordering it shifts every later read.
  /// </summary>
  public byte bonusScoreRate;
  public uint itemBonusScore;
  public uint itemBonusScoreRate;
  public uint bestScore;
  public bool doRestart;
  public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();

  public XXP_LINEDASH_V2_SinglePlayResultToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_SinglePlayResultToC";
  }

  public override int GetLength()
  {
    int length = 0;

    // With the flag set, the ID header is left out of the count, matching Save, which then writes
    // no header either.
    if( !bSubMessageFlag )
    {
      length += Serializer.GetIntLength( nMsgID );
    }

    length += Serializer.GetIntLength( errCode );
    length += Serializer.GetUIntLength( score );
    length += Serializer.GetUIntLength( rewardCoin );
    length += Serializer.GetUIntLength( rewardExp );
    length += Serializer.GetUIntLength( bonusScore );
    length += Serializer.GetByteLength( bonusScoreRate );
    length += Serializer.GetUIntLength( itemBonusScore );
    length += Serializer.GetUIntLength( itemBonusScoreRate );
    length += Serializer.GetUIntLength( bestScore );
    length += Serializer.GetBooleanLength( doRestart );
    length += Serializer.GetMessageLength( myInfo );

    return length;
  }

  public override void Save(BinaryWriter stream)
  {
    if( !bSubMessageFlag )
    {
      stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ));
    }

    Serializer.SaveInt( stream, errCode );
    Serializer.SaveUInt( stream, score );
    Serializer.SaveUInt( stream, rewardCoin );
    Serializer.SaveUInt( stream, rewardExp );
    Serializer.SaveUInt( stream, bonusScore );
    Serializer.SaveByte( stream, bonusScoreRate );
    Serializer.SaveUInt( stream, itemBonusScore );
    Serializer.SaveUInt( stream, itemBonusScoreRate );
    Serializer.SaveUInt( stream, bestScore );
    Serializer.SaveBoolean( stream, doRestart );
    Serializer.SaveMessage( stream, myInfo );
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // A mismatched ID throws XDRException before any field is read. A
      // XXP_LINEDASH_V2_SinglePlayResultExToC stream, which carries a different ID, is therefore
      // rejected rather than misparsed.
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_V2_SinglePlayResultToC.Load() - Invalid message identifier" );
    }

    errCode = Serializer.LoadInt( stream );
    score = Serializer.LoadUInt( stream );
    rewardCoin = Serializer.LoadUInt( stream );
    rewardExp = Serializer.LoadUInt( stream );
    bonusScore = Serializer.LoadUInt( stream );
    bonusScoreRate = Serializer.LoadByte( stream );
    itemBonusScore = Serializer.LoadUInt( stream );
    itemBonusScoreRate = Serializer.LoadUInt( stream );
    bestScore = Serializer.LoadUInt( stream );
    doRestart = Serializer.LoadBoolean( stream );
    Serializer.LoadMessage( stream, myInfo );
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
