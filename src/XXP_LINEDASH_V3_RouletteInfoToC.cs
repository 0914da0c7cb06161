/*
 * Converts a message holding an error code, two float lists and several currency and count values
 * to and from a binary stream. Each list is written as a four-byte big-endian count followed by
 * its elements, and Load uses that count to know how many floats to read. GetLength sums the same
 * parts, adding 4 for each count. The lists are owned by the message, and Load empties them before
 * refilling, so a reused instance does not pile up old entries.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class XXP_LINEDASH_V3_RouletteInfoToC : XDR.IMessage
{

	public const int nMsgID = 182163850;
	private bool bSubMessageFlag;
	public int errCode;
	/// <summary>
	/// The lists are created with the object and never replaced, so Save and GetLength can
	/// enumerate them without a null check unless a caller assigns null.
	/// </summary>
	public List<float> freeBettingNumbers = new List<float>();
	public List<float> payBettingNumbers = new List<float>();
	public byte bettingCash;
	public byte bettingCoin;
	public uint cash;
	public uint coin;
	public byte maxRouletteSpinCounts;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteInfoToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteInfoToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetIntLength(this.errCode);
		// The 4 counts the list-length prefix written by stream.Write(int). A list of three floats
		// adds 4 plus three GetFloatLength results.
		nLen += 4;
		foreach (float _obj in this.freeBettingNumbers)
			nLen += XDR.Translator.Serializer.GetFloatLength(_obj);
		nLen += 4;
		foreach (float _obj in this.payBettingNumbers)
			nLen += XDR.Translator.Serializer.GetFloatLength(_obj);
		nLen += XDR.Translator.Serializer.GetByteLength(this.bettingCash);
		nLen += XDR.Translator.Serializer.GetByteLength(this.bettingCoin);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.cash);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.coin);
		nLen += XDR.Translator.Serializer.GetByteLength(this.maxRouletteSpinCounts);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteInfoToC.nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		// The count is taken at write time and Load depends on it. Changing the list while it is
		// being saved would make the foreach throw InvalidOperationException.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.freeBettingNumbers.Count));
		foreach (float _obj in this.freeBettingNumbers)
			XDR.Translator.Serializer.SaveFloat(stream, _obj);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.payBettingNumbers.Count));
		foreach (float _obj in this.payBettingNumbers)
			XDR.Translator.Serializer.SaveFloat(stream, _obj);
		XDR.Translator.Serializer.SaveByte(stream, this.bettingCash);
		XDR.Translator.Serializer.SaveByte(stream, this.bettingCoin);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
		XDR.Translator.Serializer.SaveUInt(stream, this.coin);
		XDR.Translator.Serializer.SaveByte(stream, this.maxRouletteSpinCounts);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteInfoToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteInfoToC.Load() - Invalid message identifier");
		}

		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		// Clearing first means the loaded list holds exactly the streamed elements, not those plus
		// values left from an earlier Load.
		this.freeBettingNumbers.Clear();
		// The count comes off the wire as a signed int. A zero or negative count makes the loop
		// below run zero times, leaving the list empty.
		int lenFreeBettingNumbers = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lenFreeBettingNumbers; i++)
		{
			float _obj = XDR.Translator.Serializer.LoadFloat(stream);
			this.freeBettingNumbers.Add(_obj);
		}
		this.payBettingNumbers.Clear();
		int lenPayBettingNumbers = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// The second list is read only after the first list's elements, matching the write order
		// in Save.
		for (int i = 0; i < lenPayBettingNumbers; i++)
		{
			float _obj = XDR.Translator.Serializer.LoadFloat(stream);
			this.payBettingNumbers.Add(_obj);
		}
		this.bettingCash = XDR.Translator.Serializer.LoadByte(stream);
		this.bettingCoin = XDR.Translator.Serializer.LoadByte(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
		this.coin = XDR.Translator.Serializer.LoadUInt(stream);
		this.maxRouletteSpinCounts = XDR.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_RouletteInfoToC
