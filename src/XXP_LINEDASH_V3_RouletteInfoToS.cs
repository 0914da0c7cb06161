/*
 * Converts a request carrying one signed 64-bit value, userNo, to and from a binary stream. As in
 * the other messages, an ID header comes first unless the sub-message flag is set, and GetLength
 * counts that header only when Save would write it.
 */
using System.IO;

public sealed class XXP_LINEDASH_V3_RouletteInfoToS : XDR.IMessage
{

	public const int nMsgID = 159601898;
	private bool bSubMessageFlag;
	/// <summary>
	/// The field is signed and 64 bits wide, so it goes through the Long variants of the serializer
	/// rather than the Int or UInt ones.
	/// </summary>
	public long userNo;

	// Constructor				
	public XXP_LINEDASH_V3_RouletteInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEDASH_V3_RouletteInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEDASH_V3_RouletteInfoToS";
	}

	public override int GetLength()
	{
		int nLen = 0;

		if (this.bSubMessageFlag == false)
			nLen += XDR.Translator.Serializer.GetIntLength(XXP_LINEDASH_V3_RouletteInfoToS.nMsgID);

		nLen += XDR.Translator.Serializer.GetLongLength(this.userNo);

		return nLen;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_LINEDASH_V3_RouletteInfoToS.nMsgID));

		// Save has no length prefix or terminator, so a reader must already know this message's
		// layout to know where it ends.
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XXP_LINEDASH_V3_RouletteInfoToS.nMsgID)
				throw new XDR.XDRException("XXP_LINEDASH_V3_RouletteInfoToS.Load() - Invalid message identifier");
		}

		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

} // class XXP_LINEDASH_V3_RouletteInfoToS
