/*
 * Holds a command code and a string-to-string map, and lays them out the same way as
 * XXP_LINEDASH_CommonToC but under its own identifier. The layout is an optional big-endian
 * identifier, nCommand, a big-endian 4-byte pair count, then the UTF-8 key and value of each pair.
 * Load refills the existing mapData in stream order, and GetLength uses sizeof(int) to match the
 * count that Save writes. SetSubMessageFlag(true) omits the header in all three methods.
 */
using System.Collections.Generic;

public sealed class XXP_LINEDASH_CommonToS : XDR.IMessage
{
	/// <summary>
	/// With the header present, this value alone separates this message from
	/// XXP_LINEDASH_CommonToC, whose body has the same shape.
	/// </summary>
	public const int nMsgID = 72755626;
	private bool bSubMessageFlag = false;

	public int nCommand;
  public System.Collections.Generic.Dictionary <string, string> mapData = new System.Collections.Generic.Dictionary <string, string>();

  public XXP_LINEDASH_CommonToS()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_CommonToS";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    length += XDR.Translator.Serializer.GetIntLength( nCommand );
    // This matches the raw 4-byte Write of mapData.Count in Save. For example, one pair gives 4
    // plus two GetStringLength values.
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
    // HostToNetworkOrder makes the count big-endian, which matches the NetworkToHostOrder read in
    // Load.
    stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapData.Count) );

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
        throw new XDR.XDRException("XXP_LINEDASH_CommonToS.Load() - Invalid message identifier");
      }
    }

    nCommand = XDR.Translator.Serializer.LoadInt( stream );
    // This empties the reused dictionary so that only pairs from this stream remain.
    mapData.Clear();
    int n0 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    // If the count is zero or below, the map is left empty.
    for(int i0 = 0; i0 < n0; i0++)
    {
      string item1 = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
      string item2 = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
      // A duplicate key in the stream makes Add throw partway, with the earlier pairs already
      // stored.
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
