// Stand-in for the game's ad SDK wrapper (cdo_adv_work: AdMob banner and interstitial). No network:
// a banner shows when asked, an interstitial is loaded at once and shows when asked; both are recorded.
// What the user does with an ad is the app leaving the foreground (Engine.Pause): after an ad was shown
// that is a click on it, and the pause and resume times (whole seconds) are taken. Without a shown ad a
// pause changes nothing.
using System;
using UnityEngine;

public static class cdo_adv_work
{
	public static int g_n_BannerPresentScreen;
	public static int g_n_BannerReceive;
	public static int g_n_BannerLeaveApp;
	public static int g_n_InterReceive;
	public static int g_n_InterPresentScreen;
	public static int g_n_InterLeaveApp;
	public static long g_l_time_app_pause;
	public static long g_l_time_app_resume;
	public static float g_f_Time2ReloadInterAdv;

	// What was shown: count of interstitial showings.
	public static int InterstitialsShown;

	static bool bannerVisible;
	static bool interVisible;

	public static void Act_Show_Banner()
	{
		Listen();
		bannerVisible = true;
		g_n_BannerReceive = 1;
	}

	public static void Act_Hide_Banner()
	{
		bannerVisible = false;
		g_n_BannerReceive = 0;
	}

	public static void Act_Start_InterAd()
	{
		g_n_InterReceive = 1;
	}

	public static void Act_Show_InterAd()
	{
		if (g_n_InterReceive != 1) return;
		Listen();
		g_n_InterReceive = 0;
		g_n_InterPresentScreen = 1;
		interVisible = true;
		InterstitialsShown++;
	}

	static void Listen()
	{
		Engine.ApplicationPaused -= OnApplicationPaused;
		Engine.ApplicationPaused += OnApplicationPaused;
	}

	// The app left the foreground for this many seconds: a click on the ad on screen.
	static void OnApplicationPaused(float seconds)
	{
		if (interVisible)
		{
			interVisible = false;
			g_n_InterLeaveApp = 1;
		}
		else if (bannerVisible)
		{
			g_n_BannerLeaveApp = 1;
		}
		else
		{
			return;
		}
		g_l_time_app_pause = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		g_l_time_app_resume = g_l_time_app_pause + (long)seconds;
	}
}
