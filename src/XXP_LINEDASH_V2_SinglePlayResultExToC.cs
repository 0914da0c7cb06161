/*
 * Encodes a server-to-client result with an int, a run of uint values, one byte field, a boolean
 * and a nested XXP_LINEDASH_V2_MyInfo message. Its layout is that of
 * XXP_LINEDASH_V2_SinglePlayResultToC with three extra uints between bestScore and doRestart. The
 * differing nMsgID checked in Load keeps one from being parsed as the other. No field is
 * variable-length, so the size is set by the Serializer sizes plus the optional ID header.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_LINEDASH_V2_SinglePlayResultExToC : XDR.IMessage
{
  public const int nMsgID = 52903898;
  private bool bSubMessageFlag = false;

  public int errCode;
  public uint score;
  public uint rewardCoin;
  public uint rewardExp;
  public uint bonusScore;
  /// <summary>
  /// This is a single byte on the wire, unlike the uint rate fields below it. Widening it means
  /// changing GetLength, Save and Load together, and it changes the byte layout the other side
  /// expects.
  /// </summary>
  public byte bonusScoreRate;
  public uint itemBonusScore;
  public uint itemBonusScoreRate;
  public uint bestScore;
  public uint eventBonusScoreRate;
  public uint eventBonusExpRate;
  public uint eventBonusCoinRate;
  public bool doRestart;
  /// <summary>
  /// It is created up front so GetLength, Save and Load can pass it to Serializer directly. Load
  /// fills this existing instance rather than assigning a new one.
  /// </summary>
  public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();

  public XXP_LINEDASH_V2_SinglePlayResultExToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_SinglePlayResultExToC";
  }

  public override int GetLength()
  {
    int length = 0;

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
    length += Serializer.GetUIntLength( eventBonusScoreRate );
    length += Serializer.GetUIntLength( eventBonusExpRate );
    length += Serializer.GetUIntLength( eventBonusCoinRate );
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
    // These three uints come after bestScore and before doRestart. Load must read them at the same
    // position, or doRestart and myInfo would be read from the wrong bytes.
    Serializer.SaveUInt( stream, eventBonusScoreRate );
    Serializer.SaveUInt( stream, eventBonusExpRate );
    Serializer.SaveUInt( stream, eventBonusCoinRate );
    Serializer.SaveBoolean( stream, doRestart );
    Serializer.SaveMessage( stream, myInfo );
  }

  public override void Load(BinaryReader stream)
  {
    if( !bSubMessageFlag )
    {
      int verify = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if( verify != nMsgID )
        throw new XDR.XDRException( "XXP_LINEDASH_V2_SinglePlayResultExToC.Load() - Invalid message identifier" );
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
    eventBonusScoreRate = Serializer.LoadUInt( stream );
    eventBonusExpRate = Serializer.LoadUInt( stream );
    eventBonusCoinRate = Serializer.LoadUInt( stream );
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
