// Stand-in for the Caramel client library's Room (library not available here): a room of the game
// server and the join that holds the client in it.
public class Room
{
	public class Join
	{
		public void Disconnect()
		{
			Caramel caramel = Caramel.instance;
			caramel.joinedRoom = null;
			caramel.KeepFlavor("Disconnected.Room", true);
		}
	}

	public int _number;
	public Join _join = new Join();
}
