// Stand-in for Prime31's Google in-app billing plug-in (a billing service), not its code: it
// prints each purchase asked for and answers unpaid. Nothing is ever bought.
using UnityEngine;

public class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing: purchase of " + sku + " asked for; not paid");
	}
}
