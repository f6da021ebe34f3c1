// Stand-in for Easy Save 2 (ES2), asset-store code that no registry serves: "file?tag=name" is a line
// "name=value" in that file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2
{
	public static void Save<T> (T value, string identifier)
	{
		string file;
		string tag = Split (identifier, out file);
		List<string> lines = Read (file);
		lines.RemoveAll (delegate(string line) {
			return line.StartsWith (tag + "=");
		});
		lines.Add (tag + "=" + value);
		Directory.CreateDirectory (Application.persistentDataPath);
		File.WriteAllLines (file, lines);
	}

	public static bool Exists (string identifier)
	{
		string file;
		string tag = Split (identifier, out file);
		foreach (string line in Read (file))
			if (line.StartsWith (tag + "="))
				return true;
		return false;
	}

	static string Split (string identifier, out string file)
	{
		int q = identifier.IndexOf ("?tag=");
		file = Path.Combine (Application.persistentDataPath, identifier.Substring (0, q));
		return identifier.Substring (q + 5);
	}

	static List<string> Read (string file)
	{
		return File.Exists (file) ? new List<string> (File.ReadAllLines (file)) : new List<string> ();
	}
}
