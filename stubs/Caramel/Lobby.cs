// Stand-in for the Caramel client library's Lobby (library not available here): a lobby of the
// game server; at join it hands over its extras, the server's messages keyed by message id.
using XDR;

public class Lobby
{
	public Table<uint, IMessage> _extras = new Table<uint, IMessage>();
}
