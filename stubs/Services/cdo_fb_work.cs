// Stand-in for the game's Facebook wrapper (cdo_fb_work). Signed in only when the setting GAME_FB_USER
// (environment) names a user id; then shares, image posts and app requests succeed at once and are
// recorded in Posts. Not signed in: nothing is posted (an image post reports a failed login).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cdo_fb_work
{
	public static int g_n_storypost;
	public static int g_n_imagepost;
	public static int g_n_imagepostfail;
	public static int g_n_loginFail;

	// What was posted: "story <platform>", "image <message>", "request".
	public static readonly List<string> Posts = new List<string>();

	static string User
	{
		get { return Environment.GetEnvironmentVariable("GAME_FB_USER"); }
	}

	static bool SignedIn
	{
		get { return !string.IsNullOrEmpty(User); }
	}

	public static void Act_LoadUserData()
	{
		g_n_loginFail = SignedIn ? 0 : 1;
	}

	public static bool Act_Check_Valid_ID()
	{
		return SignedIn;
	}

	public static string Act_Get_ID()
	{
		return SignedIn ? User : string.Empty;
	}

	// The stand-in's user is the setting: the next call signs in again.
	public static void Act_Logout()
	{
	}

	public static void ShareMessage(int platformId)
	{
		if (!SignedIn) return;
		Posts.Add("story " + platformId);
		g_n_storypost = 1;
	}

	public static void Act_Post_Image(string message, Texture2D image)
	{
		if (!SignedIn)
		{
			g_n_loginFail = 1;
			return;
		}
		Posts.Add("image " + message);
		g_n_imagepost = 1;
	}

	public static void Act_Send_App_Request()
	{
		if (SignedIn) Posts.Add("request");
	}
}
