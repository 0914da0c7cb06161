/*
 * Converts a message of three unsigned counters, remainSec, currentCounts and spinEnableCounts, to
 * and from a binary stream. The optional ID header comes first and the three values follow in
 * declaration order. GetLength, Save and Load list the fields in the same sequence.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_RouletteEableInfoExToC : XDR.IMessage
{

	public const int nMsgID = 228242426;
	private bool bSubMessageFlag;
	public uint remainSec;
	public uint currentCounts;
	public uint spinEnableCounts;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteEableInfoExToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteEableInfoExToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteEableInfoExToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteEableInfoExToC.nMsgID);

		// The length follows the serialized fields one for one; a field added to Save and Load
		// must also be added here, or the reported size will be wrong.
		nLen += XDR.Translator.Serializer.GetUIntLength(this.remainSec);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.currentCounts);
		nLen += XDR.Translator.Serializer.GetUIntLength(this.spinEnableCounts);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteEableInfoExToC.nMsgID));

		// The values are written with no names or tags, so only their position tells the reader
		// which counter each one is.
		XDR.Translator.Serializer.SaveUInt(stream, this.remainSec);
		XDR.Translator.Serializer.SaveUInt(stream, this.currentCounts);
		XDR.Translator.Serializer.SaveUInt(stream, this.spinEnableCounts);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteEableInfoExToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteEableInfoExToC.Load() - Invalid message identifier");
		}

		// Load assigns straight into the fields. If the stream ends partway through, the fields
		// read so far are already overwritten.
		this.remainSec = XDR.Translator.Serializer.LoadUInt(stream);
		this.currentCounts = XDR.Translator.Serializer.LoadUInt(stream);
		this.spinEnableCounts = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_RouletteEableInfoExToC
