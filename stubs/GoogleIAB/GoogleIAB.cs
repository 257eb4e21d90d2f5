// Stand-in for the billing plug-in, which can't be had here: a purchase answers unpaid. Only a
// test's own call sets testAnswersPaid; then the purchase is paid and purchaseSucceededEvent is
// raised with the product id.
using System;

public static class GoogleIAB
{
	public static bool testAnswersPaid;

	public static void purchaseProduct (string productId)
	{
		Console.WriteLine ("[billing] " + productId + (testAnswersPaid ? " paid" : " unpaid"));
		if (testAnswersPaid) {
			GoogleIABManager.purchaseSucceeded (productId);
		}
	}
}

public static class GoogleIABManager
{
	public static event Action<string> purchaseSucceededEvent;

	internal static void purchaseSucceeded (string productId)
	{
		if (purchaseSucceededEvent != null) {
			purchaseSucceededEvent (productId);
		}
	}
}
