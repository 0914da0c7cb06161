// Stand-in for the UZip inflate plug-in (not available here): the compressed entries of
// XXP_COMM_CompressMsgListToC are zlib streams, handed on to .NET's own ZLibStream.
using System.IO;
using System.IO.Compression;

public static class UZip
{
	public static object StreamWriter(Stream stream)
	{
		return stream;
	}

	public static object StreamReader(Stream stream)
	{
		return stream;
	}

	// Inflates everything the reader holds into the writer.
	public static void Inflate(object writer, object reader)
	{
		using (ZLibStream zlib = new ZLibStream((Stream)reader, CompressionMode.Decompress, true))
			zlib.CopyTo((Stream)writer);
	}
}
