using System.IO;
using System.IO.Compression;
using Xunit;

// The protocol: a message is written to bytes with its own Save and read back with Load.
public class ProtocolTests
{
	static byte[] Bytes(XDR.IMessage message)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(ms);
		message.Save(writer);
		writer.Flush();
		Assert.Equal(message.GetLength(), (int)ms.Length);
		return ms.ToArray();
	}

	[Fact]
	public void ReplyWithNestedListAndJapaneseStringRoundTrips()
	{
		XXP_LINEDASH_V6_FriendRankingToC sent = new XXP_LINEDASH_V6_FriendRankingToC();
		sent.errCode = -3;
		sent.remainInitSec = 86400;
		sent.isDormantGiftLimitCnt = true;
		for (int i = 0; i < 2; ++i)
		{
			XXP_LINEDASH_V6_FriendRankingInfo info = new XXP_LINEDASH_V6_FriendRankingInfo();
			info.rank = (ushort)(i + 1);
			// These user numbers need more than 32 bits, and the Japanese nick needs a multibyte
			// encoding, so both are carried through a write and a read.
			info.userNo = 9000000000L + i;
			info.nick = i == 0 ? "ともだち" : "friend";
			info.bestScore = 123456u * (uint)(i + 1);
			info.photoURL = "http://127.0.0.1/p" + i + ".png";
			info.isDormant = i == 1;
			sent.friendRankingList.Add(info);
		}

		XXP_LINEDASH_V6_FriendRankingToC got = new XXP_LINEDASH_V6_FriendRankingToC();
		got.Load(new BinaryReader(new MemoryStream(Bytes(sent))));

		Assert.Equal(-3, got.errCode);
		Assert.Equal(86400, got.remainInitSec);
		Assert.True(got.isDormantGiftLimitCnt);
		Assert.Equal(2, got.friendRankingList.Count);
		Assert.Equal("ともだち", got.friendRankingList[0].nick);
		Assert.Equal(9000000001L, got.friendRankingList[1].userNo);
		// The second entry's score is 123456 × 2 = 246912.
		Assert.Equal(246912u, got.friendRankingList[1].bestScore);
		Assert.Equal("http://127.0.0.1/p1.png", got.friendRankingList[1].photoURL);
		Assert.True(got.friendRankingList[1].isDormant);
	}

	[Fact]
	public void StreamOfAnotherMessageIsRefused()
	{
		XXP_LINEDASH_V6_FriendRankingToS request = new XXP_LINEDASH_V6_FriendRankingToS();
		byte[] bytes = Bytes(request);
		XXP_LINEDASH_V6_FriendRankingToC reply = new XXP_LINEDASH_V6_FriendRankingToC();
		// The reply's Load rejects bytes written by a different message type.
		Assert.Throws<XDR.XDRException>(() => reply.Load(new BinaryReader(new MemoryStream(bytes))));
	}

	static _COMM_CompressMsg Compressed(int id, XDR.IMessage message)
	{
		MemoryStream ms = new MemoryStream();
		// leaveOpen keeps the memory stream usable after the zlib stream is disposed. ToArray runs
		// only after the using ends, once disposing has written the last compressed block.
		using (ZLibStream zlib = new ZLibStream(ms, CompressionLevel.Optimal, true))
			zlib.Write(Bytes(message));
		_COMM_CompressMsg entry = new _COMM_CompressMsg();
		entry.nMsgId = id;
		entry.vecData = ms.ToArray();
		return entry;
	}

	// A compressed batch from the server expands in place of itself; an entry of an unknown id
	// sets ProtocolNotFound and drops only that entry.
	[Fact]
	public void CompressedBatchExpandsIntoItsMessages()
	{
		Play.Boot("wait 3");
		XXP_LINEDASH_V2_CoinToC coin = new XXP_LINEDASH_V2_CoinToC();
		coin.coin = 4321;
		XXP_COMM_CompressMsgListToC batch = new XXP_COMM_CompressMsgListToC();
		// The unknown id 12345 comes first, so the test also shows that the coin entry after it
		// still arrives.
		batch.vecMsg.Add(Compressed(12345, coin));
		batch.vecMsg.Add(Compressed(XXP_LINEDASH_V2_CoinToC.nMsgID, coin));
		ServerStandIn.Send(batch);
		Play.Do("wait 0.1");

		Assert.Equal("4321", Play.Text("/Lobby/_coinCount"));
		Assert.Equal(Caramel.Error.ProtocolNotFound, Caramel.instance.error);
	}
}
