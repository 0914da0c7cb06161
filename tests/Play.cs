using System.Collections.Generic;
using UnityEngine;

// The state of the engine, the client library and its server stand-in is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as run/ does and drives it with the start's commands.
public static class Play
{
	public static void Boot(params string[] lines)
	{
		Host.dataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
		if (System.IO.Directory.Exists(Host.dataFolder))
			System.IO.Directory.Delete(Host.dataFolder, true);
		Start.Boot();
		Do(lines);
	}

	public static string Do(params string[] lines)
	{
		string answer = "";
		foreach (string line in lines)
			answer += Start.Command(line) + "\n";
		return answer;
	}

	public static List<T> Sent<T>() where T : XDR.IMessage
	{
		List<T> sent = new List<T>();
		foreach (XDR.IMessage m in ServerStandIn.requests)
			if (m is T)
				sent.Add((T)m);
		return sent;
	}

	public static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<SpriteText>().Text;
	}
}
