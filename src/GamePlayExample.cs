using UnityEngine;

/// <summary>
/// Coin packs from the store; UiScripts calls pack5 when the player is short of coins for a car.
/// </summary>
public class GamePlayExample : MonoBehaviour
{
	public void pack5 ()
	{
		// Coins are added only when the store reports the purchase paid.
		if (Billing.Purchase ("pack5"))
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 5000);
	}
}
