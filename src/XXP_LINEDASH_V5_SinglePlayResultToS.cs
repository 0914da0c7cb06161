/*
 * Carries one play's report: user number, scores, mode, play count, a coin-block count and a
 * string-to-int map of extra values. The scalar fields come first in a fixed order, followed by
 * the map as a big-endian four-byte count and pairs of a UTF-8 key and an int. GetLength follows
 * Save step for step, so its result matches the bytes Save writes as long as each helper's size
 * agrees with what that helper writes.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

public sealed class XXP_LINEDASH_V5_SinglePlayResultToS : XDR.IMessage
{
	public const int nMsgID = 217235674;
	private bool bSubMessageFlag;
	public System.Int64 userNo;
	public System.UInt32 score;
	public System.UInt32 fairyScore;
	public System.UInt32 playMode;
	public System.UInt32 playCount;
	public System.UInt32 coinBlock;
	/// <summary>
	/// Never null after construction, because Load clears and refills it rather than replacing it.
	/// </summary>
	public Dictionary<string, int> extraData = new Dictionary<string, int>();

	public XXP_LINEDASH_V5_SinglePlayResultToS() 
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V5_SinglePlayResultToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (bSubMessageFlag == false)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
			length += Serializer.GetLongLength(userNo);
			length += Serializer.GetUIntLength(score);
			length += Serializer.GetUIntLength(fairyScore);
			length += Serializer.GetUIntLength(playMode);
			length += Serializer.GetUIntLength(playCount);
			length += Serializer.GetUIntLength(coinBlock);
			length += 4; // extraData.Count
			// An empty map adds only the four count bytes.
			foreach (KeyValuePair<string, int> item in extraData)
			{
			length += Serializer.GetStringLength(item.Key, "utf-8");
			length += Serializer.GetIntLength(item.Value);
			}

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, fairyScore);
		Serializer.SaveUInt(stream, playMode);
		Serializer.SaveUInt(stream, playCount);
		Serializer.SaveUInt(stream, coinBlock);
		// BinaryWriter.Write(int) writes four bytes, which is why GetLength counts exactly 4 for
		// this prefix.
		stream.Write(IPAddress.HostToNetworkOrder(extraData.Count));
		foreach (KeyValuePair<string, int> item in extraData)
		{
			Serializer.SaveString(stream, item.Key, "utf-8");
			Serializer.SaveInt(stream, item.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEDASH_V5_SinglePlayResultToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		score = Serializer.LoadUInt(stream);
		fairyScore = Serializer.LoadUInt(stream);
		playMode = Serializer.LoadUInt(stream);
		playCount = Serializer.LoadUInt(stream);
		coinBlock = Serializer.LoadUInt(stream);
		extraData.Clear();
		// NetworkToHostOrder undoes the big-endian conversion done in Save; a zero or negative
		// count leaves the map empty.
		int nExtraDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nExtraDataCount; i++)
		{
			System.String key = Serializer.LoadString(stream, "utf-8");
			System.Int32 value = Serializer.LoadInt(stream);
			// A repeated key throws ArgumentException and stops the load after the scalar fields
			// have already been replaced.
			extraData.Add(key, value);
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
}
