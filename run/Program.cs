// The start of the game outside Unity (the host's part): boots the scene, then hands each line of
// standard input to the command interpreter and prints its answer, until the input ends or the
// game quits.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Start.Boot();
		string line;
		while (!UnityEngine.Host.quitRequested && (line = Console.ReadLine()) != null)
		{
			try
			{
				string answer = Start.Command(line);
				if (!string.IsNullOrEmpty(answer))
					Console.WriteLine(answer);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
