// Stand-in for the game's store wrapper (cdo_iap_work: Google billing, StoreKit, Amazon). Billing is
// supported, but a purchase is only recorded and stays unpaid. The only way to pay one is a test's own
// call to Complete_Purchase, which fills the order fields as the store did and, as the Google wrapper did,
// has the receipt checked by the game's server (its stand-in): the answer (g_n_post_pass), or no answer
// (g_n_post_fail).
using System;
using System.Collections.Generic;

public static class cdo_iap_work
{
	public static bool g_b_Bill_Support = true;

	public static int g_n_complete;
	public static int g_n_post_pass;
	public static int g_n_post_fail;
	public static string g_str_server_verify = string.Empty;
	public static string g_item_orderID = string.Empty;
	public static string g_itm_sku = string.Empty;
	public static string g_item_purchaseTime = string.Empty;
	public static string g_item_payload = string.Empty;

	// Product ids asked for, in order; and those not paid yet.
	public static readonly List<string> Purchases = new List<string>();
	static readonly List<string> unpaid = new List<string>();

	public static void Act_Purchase(string productId)
	{
		Purchases.Add(productId);
		unpaid.Add(productId);
	}

	// Test only: pays the latest unpaid purchase under orderID. False when nothing is unpaid.
	public static bool Complete_Purchase(string orderID)
	{
		if (unpaid.Count == 0) return false;
		g_itm_sku = unpaid[unpaid.Count - 1];
		unpaid.RemoveAt(unpaid.Count - 1);
		g_item_orderID = orderID;
		g_item_purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
		g_item_payload = string.Empty;
		string[] S = ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources").Split('#');
		string serverVerify = GameServer.Handle(S[187], new Dictionary<string, string> { { S[98], orderID }, { S[99], g_itm_sku } });
		g_str_server_verify = serverVerify ?? string.Empty;
		if (serverVerify != null) g_n_post_pass = 1;
		else g_n_post_fail = 1;
		g_n_complete = 1;
		return true;
	}
}
