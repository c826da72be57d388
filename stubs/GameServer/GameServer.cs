// Stand-in for the game's own HTTP server (score, leaderboard, game init, purchase verify).
// WWW hands every request here; no socket is opened. null = no server at that address.
using System.Collections.Generic;

public static class GameServer
{
	public static string Handle(string url, Dictionary<string, string> fields)
	{
		return null;
	}
}
