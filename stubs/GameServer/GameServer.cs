// Stand-in for the game's own HTTP server (game init, score and individual posts, leaderboard,
// added coins, purchase records). WWW hands every request here; no socket is opened. It knows its
// addresses and form-field names from the bundled GameBase.bytes string table (tag TBT, S[n]),
// keeps what is posted in memory for the life of the process (as a server outlives the app), and
// answers in the formats the scripts parse. null = no server at that address.
// It holds no secret key: it checks no hash and never asks for a coin reduction.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GameServer
{
	// One player's row: name and, per ranking key, the last posted value.
	class Player
	{
		public int uid;
		public string name = "";
		public readonly Dictionary<string, Value> values = new Dictionary<string, Value>(StringComparer.OrdinalIgnoreCase);
	}

	// A posted value, when it was posted (server seconds), and whether it is a daily figure.
	class Value
	{
		public long value;
		public long time;
		public bool daily;
	}

	static readonly List<Player> players = new List<Player>();
	static readonly HashSet<string> orders = new HashSet<string>();
	static string latestVersion = "";

	// Every request with a form, in order (url, fields): what the game posted.
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Posts =
		new List<KeyValuePair<string, Dictionary<string, string>>>();

	// Test only: seconds added to the server's clock; and no answer at all (the device is offline).
	public static long ClockShift;
	public static bool Offline;

	// The server's clock: Unix seconds.
	public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ClockShift; } }

	public static string Handle(string url, Dictionary<string, string> fields)
	{
		string[] S = ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources").Split('#');
		int page = Array.IndexOf(S, url, 184, 9) - 184;
		// Known pages: 0 score, 2 added coins, 3 purchase (the billing wrapper's receipt check too), 4 individual,
		// 5 game init, 7 leaderboard.
		if (Offline || page < 0 || page == 1 || page == 6 || page == 8)
			return null;
		fields = fields != null ? new Dictionary<string, string>(fields) : new Dictionary<string, string>();
		Posts.Add(new KeyValuePair<string, Dictionary<string, string>>(url, fields));
		Func<int, string> F = i => fields.ContainsKey(S[i]) ? fields[S[i]] : "";
		switch (page)
		{
		case 5:
			return GameInit(F(93), F(136));
		case 0:
		{
			// Race score: kept under its own field names, the keys of ranking types 1 and 2.
			bool known;
			Player p = Sign(F(93), F(95), out known);
			Put(p, S[155], F(155), S[156], F(156));
			Put(p, S[157], F(157), null, null);
			return (known ? "done0_" : "done1_") + p.uid;
		}
		case 4:
		{
			Player p = Sign(F(93), F(95), out _);
			string[] columns;
			if (IndivColumns(S).TryGetValue(F(132), out columns))
				Put(p, columns[0], F(144), columns[1], F(145));
			return "done0_" + p.uid;
		}
		case 7:
			return Ranking(F(132), F(133), F(130), F(135));
		case 3:
			// A purchase's receipt: verified once (S[240]); an order posted before gets the API error (S[243]).
			return orders.Add(F(98)) ? S[240] : S[243];
		default:
			return "done";
		}
	}

	// Total and daily ranking key fed by each individual category (ranking types in
	// iGUICode_World.Selection: 3/5 scenes, 4/8 cars, 6/7 coins, 9/10 ad clicks, 11/12 shares, 13-18 gift,
	// multi, online).
	static Dictionary<string, string[]> IndivColumns(string[] S)
	{
		return new Dictionary<string, string[]>
		{
			{ S[116], new[] { S[199], "TScenes" } },
			{ S[117], new[] { S[159], S[172] } },
			{ S[118], new[] { S[149], S[150] } },
			{ S[119], new[] { S[162], S[164] } },
			{ S[120], new[] { S[166], S[168] } },
			{ "gift", new[] { "TGift", "D_Gift" } },
			{ "multi", new[] { "TMulti", "D_Multi" } },
			{ "multionline", new[] { "TMultiOnline", "D_MultiOnline" } },
		};
	}

	// Game init: the server's time, the newest app version any device has reported, the uid it
	// knows, and no coin reduction (amount 0, unsigned).
	static string GameInit(string uid, string version)
	{
		if (Weight(version) > Weight(latestVersion))
			latestVersion = version;
		Player p = Find(uid);
		return (p != null ? "PassInit1_" : "PassInit0_") + Now + "_" + latestVersion + "_" + (p != null ? p.uid : 0) + "_0_";
	}

	// "1.2.5" -> 10205, as the game compares versions; -1 when not three numbers.
	static int Weight(string version)
	{
		string[] a = version.Split('.');
		int x, y, z;
		if (a.Length != 3 || !int.TryParse(a[0], out x) || !int.TryParse(a[1], out y) || !int.TryParse(a[2], out z))
			return -1;
		return x * 10000 + y * 100 + z;
	}

	static Player Find(string uid)
	{
		int n;
		return int.TryParse(uid, out n) ? players.Find(p => p.uid == n) : null;
	}

	// The player with that uid, or a newly registered one; takes the posted name.
	static Player Sign(string uid, string name, out bool known)
	{
		Player p = Find(uid);
		known = p != null;
		if (p == null)
		{
			p = new Player { uid = players.Count + 1 };
			players.Add(p);
		}
		p.name = name;
		return p;
	}

	// Records a total and a daily value (unparsable ones are skipped).
	static void Put(Player p, string total, string totalValue, string daily, string dailyValue)
	{
		long v;
		if (long.TryParse(totalValue, out v))
			p.values[total] = new Value { value = v, time = Now };
		if (daily != null && long.TryParse(dailyValue, out v))
			p.values[daily] = new Value { value = v, time = Now, daily = true };
	}

	// Rows "name\tscore\tcarpic" by score, highest first, at most `limit`; a daily key counts only
	// values posted since the day start. "Empty" when nobody has one.
	static string Ranking(string key, string carKey, string limit, string dayStart)
	{
		long start;
		int n;
		long.TryParse(dayStart, out start);
		List<string> rows = players
			.Where(p => p.values.ContainsKey(key) && (!p.values[key].daily || p.values[key].time >= start))
			.OrderByDescending(p => p.values[key].value)
			.Take(int.TryParse(limit, out n) ? n : players.Count)
			.Select(p => p.name.Replace('\t', ' ').Replace('\n', ' ') + "\t" + p.values[key].value + "\t"
				+ (p.values.ContainsKey(carKey) ? p.values[carKey].value : 0))
			.ToList();
		return rows.Count == 0 ? "Empty" : string.Join("\n", rows);
	}
}
