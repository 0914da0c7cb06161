/*
 * Holds the outcome of one single play: an error code, scores, reward amounts and rates, a restart
 * flag, a string-to-int map of extra values and a nested XXP_LINEDASH_V2_MyInfo message. The map
 * is encoded as a four-byte big-endian count followed by pairs of a UTF-8 key and an int value,
 * and the nested message is written last through the shared serializer. GetLength, Save and Load
 * walk the fields in one shared order, so a field added to one of them must be added to all three
 * at the same position.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_SinglePlayResultToC : XDR.IMessage
{
	public const int nMsgID = 128841226;
	private bool bSubMessageFlag;
	public System.Int32 errCode;
	public System.UInt32 eventBonusScoreRate;
	public System.UInt32 rewardCoin;
	public System.UInt32 eventBonusCoinRate;
	public System.UInt32 blockCoin;
	public System.UInt32 bestScore;
	public System.UInt32 score;
	public System.UInt32 bonusScore;
	/// <summary>
	/// This is the only floating-point field here, and it uses the double helpers, unlike the
	/// unsigned rate fields around it.
	/// </summary>
	public System.Double bonusScoreRate;
	public System.UInt32 fairyScore;
	public System.UInt32 rewardExp;
	public System.UInt32 eventBonusExpRate;
	public System.Boolean doRestart;
	/// <summary>
	/// Created with the instance and cleared on each Load, so it is never null unless a caller
	/// replaces it.
	/// </summary>
	public Dictionary<string, int> extraData = new Dictionary<string, int>();
	/// <summary>
	/// Load fills this existing object in place rather than assigning a new one, so code that holds
	/// a reference to it sees the new values.
	/// </summary>
	public XXP_LINEDASH_V2_MyInfo myInfo = new XXP_LINEDASH_V2_MyInfo();

	public XXP_LINEDASH_V5_SinglePlayResultToC() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_SinglePlayResultToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetIntLength(errCode);
			length += Serializer.GetUIntLength(eventBonusScoreRate);
			length += Serializer.GetUIntLength(rewardCoin);
			length += Serializer.GetUIntLength(eventBonusCoinRate);
			length += Serializer.GetUIntLength(blockCoin);
			length += Serializer.GetUIntLength(bestScore);
			length += Serializer.GetUIntLength(score);
			length += Serializer.GetUIntLength(bonusScore);
			length += Serializer.GetDoubleLength(bonusScoreRate);
			length += Serializer.GetUIntLength(fairyScore);
			length += Serializer.GetUIntLength(rewardExp);
			length += Serializer.GetUIntLength(eventBonusExpRate);
			length += 4; // extraData.Count
			// Each entry adds its UTF-8 key length plus an int; with "a" mapped to 1 and "bb"
			// mapped to 2, the loop adds the sizes of both keys and two ints to the four count
			// bytes.
			foreach (KeyValuePair<string, int> item in extraData)
			{
			length += Serializer.GetStringLength(item.Key, "utf-8");
			length += Serializer.GetIntLength(item.Value);
			}
			length += Serializer.GetBooleanLength(doRestart);
			length += Serializer.GetMessageLength(myInfo);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, eventBonusScoreRate);
		Serializer.SaveUInt(stream, rewardCoin);
		Serializer.SaveUInt(stream, eventBonusCoinRate);
		Serializer.SaveUInt(stream, blockCoin);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, bonusScore);
		Serializer.SaveDouble(stream, bonusScoreRate);
		Serializer.SaveUInt(stream, fairyScore);
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, eventBonusExpRate);
		stream.Write(IPAddress.HostToNetworkOrder(extraData.Count));
		// Pairs are written in the dictionary's enumeration order, which Dictionary does not
		// define, so two equal maps can produce their entries in different byte order.
		foreach (KeyValuePair<string, int> item in extraData)
		{
			Serializer.SaveString(stream, item.Key, "utf-8");
			Serializer.SaveInt(stream, item.Value);
		}
		Serializer.SaveBoolean(stream, doRestart);
		Serializer.SaveMessage(stream, myInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_SinglePlayResultToC.Load() - Invalid message identifier");
			}
		}

		errCode = Serializer.LoadInt(stream);
		eventBonusScoreRate = Serializer.LoadUInt(stream);
		rewardCoin = Serializer.LoadUInt(stream);
		eventBonusCoinRate = Serializer.LoadUInt(stream);
		blockCoin = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
		score = Serializer.LoadUInt(stream);
		bonusScore = Serializer.LoadUInt(stream);
		bonusScoreRate = Serializer.LoadDouble(stream);
		fairyScore = Serializer.LoadUInt(stream);
		rewardExp = Serializer.LoadUInt(stream);
		eventBonusExpRate = Serializer.LoadUInt(stream);
		// Cleared before reading, so a reused instance does not mix old entries with new ones.
		extraData.Clear();
		int nExtraDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nExtraDataCount; i++)
		{
			System.String key = Serializer.LoadString(stream, "utf-8");
			System.Int32 value = Serializer.LoadInt(stream);
			// Add throws ArgumentException if the stream repeats a key, which stops the load
			// partway after the earlier fields have already been overwritten.
			extraData.Add(key, value);
		}
		doRestart = Serializer.LoadBoolean(stream);
		// The nested message is read last, matching its position at the end of Save.
		Serializer.LoadMessage(stream, myInfo);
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
