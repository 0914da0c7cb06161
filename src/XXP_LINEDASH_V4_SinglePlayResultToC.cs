/*
 * Converts a play-result message to and from a binary stream. It carries an error code, score and
 * reward figures, several bonus rates, a nested myInfo message, a string-to-int dictionary and a
 * restart flag. After the optional ID header, the scalars come in order, then the dictionary as a
 * count and key/value pairs, then doRestart, and last the nested message. The wire order differs
 * from the field declarations, since myInfo is declared in the middle but serialized at the end.
 * Save, Load and GetLength must all keep the wire order.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class XXP_LINEDASH_V4_SinglePlayResultToC : XDR.IMessage
{

	public const int nMsgID = 183120458;
	private bool bSubMessageFlag;
	public int errCode;
	public uint score;
	public uint rewardCoin;
	public uint rewardExp;
	public uint bonusScore;
	public double bonusScoreRate;
	public uint itemBonusScore;
	public uint itemBonusScoreRate;
	/// <summary>
	/// Created with the message and reused. Load fills this same instance through LoadMessage
	/// instead of replacing it.
	/// </summary>
	public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();
	public uint bestScore;
	public uint eventBonusScoreRate;
	public uint eventBonusExpRate;
	public uint eventBonusCoinRate;
	/// <summary>
	/// Entries go out in the dictionary's enumeration order. The receiver rebuilds a dictionary, so
	/// only the key set and values matter, not their order.
	/// </summary>
	public Dictionary<string, int> extraData = new Dictionary<string, int>();
	public bool doRestart;

	// Constructor				
	public XXP_LINEDASH_V4_SinglePlayResultToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V4_SinglePlayResultToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V4_SinglePlayResultToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V4_SinglePlayResultToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetIntLength(this.errCode);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.score);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.rewardCoin);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.rewardExp);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.bonusScore);
		nLen += XDR.Translator.Serializer.GetDoubleLength(this.bonusScoreRate);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.itemBonusScore);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.itemBonusScoreRate);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.bestScore);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.eventBonusScoreRate);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.eventBonusExpRate);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.eventBonusCoinRate);
		// The 4 counts the entry-count prefix written by stream.Write(int). Two entries add 4
		// plus, for each, the UTF-8 string size of the key and the int size of the value.
		nLen += 4;
		foreach (KeyValuePair<string, int> entry in this.extraData)
		{
			nLen += XDR.Translator.Serializer.GetStringLength(entry.Key, "utf-8");
			nLen += XDR.Translator.Serializer.GetIntLength(entry.Value);
		}
		nLen += XDR.Translator.Serializer.GetBooleanLength(this.doRestart);
		// The nested message is counted through GetMessageLength, so its size follows whatever
		// fields myInfo itself serializes.
		nLen += XDR.Translator.Serializer.GetMessageLength(this.myInfo);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V4_SinglePlayResultToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveUInt(stream, this.score);
		XDR.Translator.Serializer.SaveUInt(stream, this.rewardCoin);
		XDR.Translator.Serializer.SaveUInt(stream, this.rewardExp);
		XDR.Translator.Serializer.SaveUInt(stream, this.bonusScore);
		XDR.Translator.Serializer.SaveDouble(stream, this.bonusScoreRate);
		XDR.Translator.Serializer.SaveUInt(stream, this.itemBonusScore);
		XDR.Translator.Serializer.SaveUInt(stream, this.itemBonusScoreRate);
		XDR.Translator.Serializer.SaveUInt(stream, this.bestScore);
		XDR.Translator.Serializer.SaveUInt(stream, this.eventBonusScoreRate);
		XDR.Translator.Serializer.SaveUInt(stream, this.eventBonusExpRate);
		XDR.Translator.Serializer.SaveUInt(stream, this.eventBonusCoinRate);
		// The count is written big-endian so that the NetworkToHostOrder read in Load restores it.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.extraData.Count));
		foreach (KeyValuePair<string, int> entry in this.extraData)
		{
			XDR.Translator.Serializer.SaveString(stream, entry.Key, "utf-8");
			XDR.Translator.Serializer.SaveInt(stream, entry.Value);
		}
		XDR.Translator.Serializer.SaveBoolean(stream, this.doRestart);
		// myInfo is written last, after doRestart. A reader must finish every scalar and the
		// dictionary before it reaches the nested message.
		XDR.Translator.Serializer.SaveMessage(stream, this.myInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V4_SinglePlayResultToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V4_SinglePlayResultToC.Load() - Invalid message identifier");
		}

		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.score = XDR.Translator.Serializer.LoadUInt(stream);
		this.rewardCoin = XDR.Translator.Serializer.LoadUInt(stream);
		this.rewardExp = XDR.Translator.Serializer.LoadUInt(stream);
		this.bonusScore = XDR.Translator.Serializer.LoadUInt(stream);
		this.bonusScoreRate = XDR.Translator.Serializer.LoadDouble(stream);
		this.itemBonusScore = XDR.Translator.Serializer.LoadUInt(stream);
		this.itemBonusScoreRate = XDR.Translator.Serializer.LoadUInt(stream);
		this.bestScore = XDR.Translator.Serializer.LoadUInt(stream);
		this.eventBonusScoreRate = XDR.Translator.Serializer.LoadUInt(stream);
		this.eventBonusExpRate = XDR.Translator.Serializer.LoadUInt(stream);
		this.eventBonusCoinRate = XDR.Translator.Serializer.LoadUInt(stream);
		// Clearing first means the loaded dictionary holds only the streamed entries.
		this.extraData.Clear();
		// A zero or negative count makes the loop run zero times and leaves the dictionary empty.
		int extraDataLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < extraDataLength; i++)
		{
			string _key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			int _val = XDR.Translator.Serializer.LoadInt(stream);
			// Dictionary.Add throws ArgumentException if the stream repeats a key, so a duplicated
			// key stops the load partway through.
			this.extraData.Add(_key, _val);
		}
		this.doRestart = XDR.Translator.Serializer.LoadBoolean(stream);
		// The nested message is loaded last, into the existing myInfo object, matching its
		// position in Save.
		XDR.Translator.Serializer.LoadMessage(stream, this.myInfo);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V4_SinglePlayResultToC
