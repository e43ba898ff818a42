// Stand-in for the app store's billing service, which is not on this machine: every purchase is
// reported unpaid, unless a test sets Paid.
using UnityEngine;

public static class Billing
{
	public static bool Paid;

	public static bool Purchase (string productId)
	{
		Debug.Log ("Purchase " + productId + (Paid ? ": paid" : ": unpaid"));
		return Paid;
	}
}
