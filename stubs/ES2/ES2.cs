// Stand-in for Easy Save 2 (ES2): Exists, Load<string|int|long> and Save on keys "FILE?tag=T",
// optionally followed by "&savelocation=resources" (read-only, from the bundled Resources folder).
// Other files live under Application.persistentDataPath. A file is plain UTF-8 text, one line per tag:
//   <tag>\t<value>     with backslash, newline, carriage return and tab in the value written \\ \n \r \t
// A key without "?tag=" is the tag "" of that file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class ES2
{
	public static bool Exists(string path)
	{
		Key key = Key.Parse(path);
		return Read(key.FilePath).ContainsKey(key.tag);
	}

	public static T Load<T>(string path)
	{
		Key key = Key.Parse(path);
		string value;
		if (!Read(key.FilePath).TryGetValue(key.tag, out value))
			throw new KeyNotFoundException("ES2: no tag \"" + key.tag + "\" in " + key.FilePath);
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static void Save<T>(T value, string path)
	{
		Key key = Key.Parse(path);
		if (key.resources)
			throw new InvalidOperationException("ES2: " + path + " is read-only");
		string file = key.FilePath;
		List<KeyValuePair<string, string>> lines = ReadLines(file);
		string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		int i = lines.FindIndex(l => l.Key == key.tag);
		if (i >= 0) lines[i] = new KeyValuePair<string, string>(key.tag, text);
		else lines.Add(new KeyValuePair<string, string>(key.tag, text));
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, string> l in lines)
			sb.Append(Escape(l.Key)).Append('\t').Append(Escape(l.Value)).Append('\n');
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));
	}

	// "FILE?tag=T&savelocation=resources" split into its parts.
	struct Key
	{
		public string file;
		public string tag;
		public bool resources;

		public static Key Parse(string path)
		{
			Key key = new Key { file = path, tag = "" };
			int q = path.IndexOf('?');
			if (q < 0) return key;
			key.file = path.Substring(0, q);
			foreach (string part in path.Substring(q + 1).Split('&'))
			{
				int eq = part.IndexOf('=');
				string name = eq < 0 ? part : part.Substring(0, eq);
				string val = eq < 0 ? "" : part.Substring(eq + 1);
				if (name == "tag") key.tag = val;
				else if (name == "savelocation") key.resources = val == "resources";
			}
			return key;
		}

		public string FilePath
		{
			get { return Path.Combine(resources ? Engine.ResourcesDir : Application.persistentDataPath, file); }
		}
	}

	static Dictionary<string, string> Read(string file)
	{
		Dictionary<string, string> tags = new Dictionary<string, string>();
		foreach (KeyValuePair<string, string> l in ReadLines(file))
			tags[l.Key] = l.Value;
		return tags;
	}

	// The file's lines in order; lines without a tab are skipped; a missing file has none.
	static List<KeyValuePair<string, string>> ReadLines(string file)
	{
		List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();
		if (!File.Exists(file)) return lines;
		foreach (string raw in File.ReadAllText(file, Encoding.UTF8).Split('\n'))
		{
			string line = raw.EndsWith("\r") ? raw.Substring(0, raw.Length - 1) : raw;
			int tab = line.IndexOf('\t');
			if (tab < 0) continue;
			lines.Add(new KeyValuePair<string, string>(Unescape(line.Substring(0, tab)), Unescape(line.Substring(tab + 1))));
		}
		return lines;
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
	}

	static string Unescape(string s)
	{
		if (s.IndexOf('\\') < 0) return s;
		StringBuilder sb = new StringBuilder(s.Length);
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
			char n = s[++i];
			switch (n)
			{
				case '\\': sb.Append('\\'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				default: sb.Append('\\').Append(n); break;
			}
		}
		return sb.ToString();
	}
}
