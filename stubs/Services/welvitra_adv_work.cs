// Stand-in for the game's second ad wrapper (welvitra_adv_work); its banner is the one of cdo_adv_work.
public static class welvitra_adv_work
{
	public static void Act_Hide_Banner()
	{
		cdo_adv_work.Act_Hide_Banner();
	}
}
