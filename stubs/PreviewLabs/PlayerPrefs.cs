// Stand-in for PreviewLabs.PlayerPrefs (file-backed preferences plug-in): integers kept in a plain
// file "playerprefs.txt" in the save folder, one "<key>\t<value>" line each.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (!File.Exists(FilePath)) return d;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) d[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
			return d;
		}

		/// <summary>
		/// Unlike the plug-in, which keeps values in memory until Flush, this stub rewrites the
		/// whole file on every SetInt.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> d = Read();
			d[key] = value.ToString();
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in d) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(FilePath, lines, Encoding.UTF8);
		}

		public static int GetInt(string key)
		{
			string v;
			int n;
			return Read().TryGetValue(key, out v) && int.TryParse(v, out n) ? n : 0;
		}
	}
}
