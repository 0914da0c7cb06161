/*
 * Converts a play-result request of userNo, score, playCount and a string-to-int dictionary to and
 * from a binary stream. After the optional ID header, the three scalars come first. Then a
 * four-byte big-endian entry count is followed by each UTF-8 key and its int value. Load clears
 * the dictionary and rebuilds it from that count, and GetLength mirrors the same layout, adding 4
 * for the count.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class XXP_LINEDASH_V4_SinglePlayResultToS : XDR.IMessage
{

	public const int nMsgID = 40398810;
	private bool bSubMessageFlag;
	public long userNo;
	public uint score;
	public uint playCount;
	/// <summary>
	/// The dictionary belongs to the message and is never replaced. Load empties it before reading,
	/// so values set before a Load do not survive it.
	/// </summary>
	public Dictionary<string, int> extraData = new Dictionary<string, int>();

	// Constructor				
	public XXP_LINEDASH_V4_SinglePlayResultToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V4_SinglePlayResultToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V4_SinglePlayResultToS";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V4_SinglePlayResultToS.nMsgID);

		nLen += XDR.Translator.Serializer.GetLongLength(this.userNo);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.score);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.playCount);
		// The fixed 4 covers the entry count. An empty dictionary still adds these four bytes and
		// nothing more.
		nLen += 4;
		foreach (KeyValuePair<string, int> entry in this.extraData)
		{
			nLen += XDR.Translator.Serializer.GetStringLength(entry.Key, "utf-8");
			nLen += XDR.Translator.Serializer.GetIntLength(entry.Value);
		}

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V4_SinglePlayResultToS.nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveUInt(stream, this.score);
		XDR.Translator.Serializer.SaveUInt(stream, this.playCount);
		// The count written here is the number of pairs that follow. Changing the dictionary
		// during Save would make the foreach throw InvalidOperationException.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.extraData.Count));
		foreach (KeyValuePair<string, int> entry in this.extraData)
		{
			// Each key is saved as UTF-8, and Load must decode it with the same encoding name to
			// get the same string back.
			XDR.Translator.Serializer.SaveString(stream, entry.Key, "utf-8");
			XDR.Translator.Serializer.SaveInt(stream, entry.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V4_SinglePlayResultToS.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V4_SinglePlayResultToS.Load() - Invalid message identifier");
		}

		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.score = XDR.Translator.Serializer.LoadUInt(stream);
		this.playCount = XDR.Translator.Serializer.LoadUInt(stream);
		this.extraData.Clear();
		// The count is signed on the wire. Zero or a negative value reads no entries.
		int extraDataLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < extraDataLength; i++)
		{
			string _key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			int _val = XDR.Translator.Serializer.LoadInt(stream);
			// Add throws ArgumentException on a repeated key, so duplicate keys in the stream end
			// the load with the dictionary partly filled.
			this.extraData.Add(_key, _val);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V4_SinglePlayResultToS
