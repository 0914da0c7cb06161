/*
 * Converts a message holding one unsigned value, achivePoint, to and from a binary stream.
 * GetLength, Save and Load all branch on bSubMessageFlag in the same way. When the flag is false,
 * a big-endian message ID comes before the payload; when it is true, the payload stands alone. The
 * writer and the reader must agree on the flag, or the reader takes the payload's first bytes as
 * the ID.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_DailyRouletteMissionToC : XDR.IMessage
{

	public const int nMsgID = 231660202;
	/// <summary>
	/// Starts as false in the constructor and changes only through SetSubMessageFlag.
	/// </summary>
	private bool bSubMessageFlag;
	public uint achivePoint;

	// Constructor				
	public XXP_LINEDASH_V3_DailyRouletteMissionToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_DailyRouletteMissionToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_DailyRouletteMissionToC";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_DailyRouletteMissionToC.nMsgID);

		nLen += XDR.Translator.Serializer.GetUIntLength(this.achivePoint);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_DailyRouletteMissionToC.nMsgID));

		XDR.Translator.Serializer.SaveUInt(stream, this.achivePoint);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The four ID bytes have already been read when this throws, so the stream no longer
			// sits at the start of the message.
			if (nID != XXP_LINEDASH_V3_DailyRouletteMissionToC.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_DailyRouletteMissionToC.Load() - Invalid message identifier");
		}

		this.achivePoint = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_DailyRouletteMissionToC
