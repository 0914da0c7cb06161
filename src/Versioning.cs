using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Record of photo files kept on the device, by serial: when each was saved and where.
/// LobbyControl.CheckRevisionPhoto deletes those older than a day at login. The record lives in a
/// text file under persistentDataPath, one entry a line: serial, date ticks and file name,
/// tab-separated.
/// </summary>
public static class Versioning
{
	public class Entry
	{
		public DateTime date;
		public string filename;
	}

	public static Dictionary<long, Entry> dictionary = new Dictionary<long, Entry>();

	static string path
	{
		get { return Path.Combine(Application.persistentDataPath, "versioning.txt"); }
	}

	/// <summary>
	/// Replaces the dictionary with the saved record; false when nothing has been saved yet.
	/// </summary>
	public static bool Load()
	{
		if (!File.Exists(path))
			return false;

		dictionary.Clear();
		foreach (string line in File.ReadAllLines(path))
		{
			string[] parts = line.Split('\t');
			Entry entry = new Entry();
			entry.date = new DateTime(long.Parse(parts[1]));
			entry.filename = parts[2];
			dictionary[long.Parse(parts[0])] = entry;
		}
		return true;
	}

	public static void Save()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<long, Entry> pair in dictionary)
		{
			lines.Add(pair.Key + "\t" + pair.Value.date.Ticks + "\t" + pair.Value.filename);
		}
		File.WriteAllLines(path, lines.ToArray());
	}
}
