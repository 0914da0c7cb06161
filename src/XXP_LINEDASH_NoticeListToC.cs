/*
 * Defines two messages: NoticeInfo holds one notice, made of a sequence number, three ints and
 * three UTF-8 strings, and NoticeListToC holds an ordered list of them. After its optional
 * identifier, the list writes a big-endian int count and then passes each item to
 * Serializer.SaveMessage. To read, it creates a new NoticeInfo for each entry and fills it through
 * LoadMessage. The bytes of each item therefore follow NoticeInfo's own GetLength, Save and Load.
 * Each class has its own identifier header, which SetSubMessageFlag can drop.
 */
using System.Collections.Generic;

/// <summary>
/// Has its own nMsgID and flag, so whether a nested item carries a header depends on that flag when
/// the list saves or loads it.
/// </summary>
public sealed class XXP_LINEDASH_V2_NoticeInfo : XDR.IMessage
{
	public const int nMsgID = 210798810;
	private bool bSubMessageFlag = false;

  public long llNoticeSeq;
  public int nGameNo;
  public int nOrders;
  public int nNoticeType;
  public string strTitle;
  public string strContent;
  public string strUrl;

  public XXP_LINEDASH_V2_NoticeInfo()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_NoticeInfo";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    // Fields are summed in the same order Save writes them, so the length matches the bytes
    // produced.
    length += XDR.Translator.Serializer.GetLongLength( llNoticeSeq );
    length += XDR.Translator.Serializer.GetIntLength( nGameNo );
    length += XDR.Translator.Serializer.GetIntLength( nOrders );
    length += XDR.Translator.Serializer.GetIntLength( nNoticeType );
    length += XDR.Translator.Serializer.GetStringLength( strTitle, "utf-8" );
    length += XDR.Translator.Serializer.GetStringLength( strContent, "utf-8" );
    length += XDR.Translator.Serializer.GetStringLength( strUrl, "utf-8" );

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    XDR.Translator.Serializer.SaveLong( stream, llNoticeSeq );
    XDR.Translator.Serializer.SaveInt( stream, nGameNo );
    XDR.Translator.Serializer.SaveInt( stream, nOrders );
    XDR.Translator.Serializer.SaveInt( stream, nNoticeType );
    // The three strings come after the four numeric fields, each encoded as UTF-8.
    XDR.Translator.Serializer.SaveString( stream, strTitle, "utf-8" );
    XDR.Translator.Serializer.SaveString( stream, strContent, "utf-8" );
    XDR.Translator.Serializer.SaveString( stream, strUrl, "utf-8" );

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_V2_NoticeInfo.Load() - Invalid message identifier");
      }
    }

    llNoticeSeq = XDR.Translator.Serializer.LoadLong( stream );
    nGameNo = XDR.Translator.Serializer.LoadInt( stream );
    nOrders = XDR.Translator.Serializer.LoadInt( stream );
    nNoticeType = XDR.Translator.Serializer.LoadInt( stream );
    // Strings are read in Save's order: title, content, then url.
    strTitle = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
    strContent = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
    strUrl = XDR.Translator.Serializer.LoadString( stream, "utf-8" );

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

public sealed class XXP_LINEDASH_V2_NoticeListToC : XDR.IMessage
{
	public const int nMsgID = 230798458;
	private bool bSubMessageFlag = false;

	/// <summary>
	/// LinkedList keeps insertion order, which sets the order items are written and, after Load,
	/// the order they are appended back.
	/// </summary>
	public System.Collections.Generic.LinkedList <XXP_LINEDASH_V2_NoticeInfo> noticeList = new System.Collections.Generic.LinkedList <XXP_LINEDASH_V2_NoticeInfo>();

  public XXP_LINEDASH_V2_NoticeListToC()
  {
    bSubMessageFlag = false;

  }
  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEDASH_V2_NoticeListToC";
  }

  public override int GetLength()
  {
    int length = 0;
    if(!bSubMessageFlag)
      length += XDR.Translator.Serializer.GetIntLength( nMsgID );

    // This counts the raw 4-byte item count. For three notices the total is this 4 plus three
    // GetMessageLength results, plus the header when the list stands alone.
    length += sizeof(int);

    foreach(XDR.IMessage item in noticeList)
    {
      length += XDR.Translator.Serializer.GetMessageLength( item );

    }

    return length;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if(!bSubMessageFlag)
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID) );

    // The count goes out big-endian before the items, so that Load knows how many NoticeInfo
    // objects to build.
    stream.Write(System.Net.IPAddress.HostToNetworkOrder(noticeList.Count) );

    foreach(XDR.IMessage item in noticeList)
    {
      XDR.Translator.Serializer.SaveMessage(stream, item );

    }

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if(!bSubMessageFlag)
    {
      int n = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if(n != nMsgID)
      {
        throw new XDR.XDRException("XXP_LINEDASH_V2_NoticeListToC.Load() - Invalid message identifier");
      }
    }

    // Clearing first stops a reused instance from keeping notices from an earlier Load.
    noticeList.Clear();
    int n0 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    // A zero or negative count leaves the list empty.
    for(int i0 = 0; i0 < n0; i0++)
    {
      // Each entry gets a fresh object, so no notice is shared with a list from an earlier load.
      var item1 = new XXP_LINEDASH_V2_NoticeInfo();
      // If LoadMessage throws, the list keeps the items already appended.
      XDR.Translator.Serializer.LoadMessage(stream, item1 );
      noticeList.AddLast(item1 );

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
