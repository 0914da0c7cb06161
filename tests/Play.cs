using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The state of the engine, the client library and its server stand-in is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as run/ does and drives it with the start's commands.
public static class Play
{
	// Each start of the program is a new process: the game's static values (not the engine's,
	// which Host.Reset clears) go back to what they were before the first start.
	static List<KeyValuePair<System.Reflection.FieldInfo, object>> statics;

	static void Fresh()
	{
		if (statics != null)
		{
			foreach (KeyValuePair<System.Reflection.FieldInfo, object> s in statics)
				s.Key.SetValue(null, s.Value);
			return;
		}
		statics = new List<KeyValuePair<System.Reflection.FieldInfo, object>>();
		foreach (Type t in typeof(Bootstrap).Assembly.GetTypes())
		{
			if (t.Namespace == "UnityEngine" || t.ContainsGenericParameters)
				continue;
			foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly)
					continue;
				object v = f.GetValue(null);
				if (v == null || v is string || v.GetType().IsValueType)
					statics.Add(new KeyValuePair<System.Reflection.FieldInfo, object>(f, v));
			}
		}
	}

	public static void Boot(params string[] lines)
	{
		Fresh();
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

	// What the game prints while the commands run.
	public static string Log(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Do(lines);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	// The first move on the board that lines up three, as the start's command.
	public static string Move()
	{
		string[] names = { "up", "left", "right", "down" };	// Jewel.Direction's order
		for (int y = 0; y < Stage.ROW; ++y)
			for (int x = 0; x < Stage.COLUMN; ++x)
				for (int d = 0; d < 4; ++d)
				{
					Jewel j = Jewel.board[x, y];
					if (j && j.landed && j.IsNormalBlock() && j.HitTest((Jewel.Direction)d))
						return "move " + x + " " + y + " " + names[d];
				}
		return null;
	}

	public static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<SpriteText>().Text;
	}
}
