/*
 * Carries an int command code with a string-to-string map, which lets varied data ride on one
 * message type. After the optional big-endian identifier header, Save writes nCommand, a
 * big-endian 4-byte pair count, then each key and value as UTF-8 strings. Load reads the same
 * sequence back into the existing mapData. GetLength mirrors that layout with sizeof(int) for the
 * count. SetSubMessageFlag(true) drops the header from all three methods.
 */
using System.Collections.Generic;

public sealed class XXP_LINEDASH_CommonToC : XDR.IMessage
{
	public const int nMsgID = 72762618;
	private bool bSubMessageFlag = false;

	public int nCommand;
	/// <summary>
	/// This is created here, so GetLength and Save can iterate a fresh instance; Load refills this
	/// same dictionary and does not replace it.
	/// </summary>
	public System.Collections.Generic.Dictionary <string, string> mapData = new System.Collections.Generic.Dictionary <string, string>();

  public XXP_LINEDASH_CommonToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_CommonToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetIntLength( nCommand );
    // This counts the 4-byte pair count that Save writes directly. An empty map adds only these 4,
    // and two pairs add 4 plus four GetStringLength results.
    length += sizeof(int);

		foreach(KeyValuePair<string, string> item in mapData)
	  {
      length += XDR.Translator.Serializer.GetStringLength( item.Key, "utf-8" );
      length += XDR.Translator.Serializer.GetStringLength( item.Value, "utf-8" );

	  }

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveInt( stream, nCommand );
    // The count is written big-endian before the pairs so that Load knows how many to read.
    stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapData.Count) );

    // Pairs go out in the dictionary's enumeration order, key before value each time.
    foreach(KeyValuePair<string, string> item in mapData)
    {
      XDR.Translator.Serializer.SaveString( stream, item.Key, "utf-8" );
      XDR.Translator.Serializer.SaveString( stream, item.Value, "utf-8" );
    }

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_CommonToC.Load() - Invalid message identifier");
      }
    }

    nCommand = XDR.Translator.Serializer.LoadInt( stream );
    // Clearing first keeps pairs from an earlier Load on this instance out of the result.
    mapData.Clear();
    int n0 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    // A zero or negative count skips the loop and leaves the map empty.
    for(int i0 = 0; i0 < n0; i0++)
    {
      string item1 = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
      string item2 = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
      // Add throws if the stream repeats a key, which leaves the map holding only the pairs read
      // before it.
      mapData.Add(item1, item2 );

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

};
