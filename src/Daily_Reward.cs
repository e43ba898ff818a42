using UnityEngine;
using System;

/// <summary>
/// Offers the daily reward on the first start of each calendar day. The day's claim button counts
/// the days on which a reward was offered, 0 to 7 and round again; UiScripts.ClaimButtonAll pays
/// it and closes DailyReward_ui.
/// </summary>
public class Daily_Reward : MonoBehaviour
{
	public GameObject DailyReward_ui;

	void Start ()
	{
		string today = DateTime.Today.ToString ("yyyy-MM-dd");
		if (PlayerPrefs.GetString ("RewardDate") == today)
			return;
		int day = PlayerPrefs.GetInt ("RewardDay");
		PlayerPrefs.SetString ("RewardDate", today);
		PlayerPrefs.SetInt ("RewardDay", (day + 1) % 8);
		GameObject[] claimButtons = GetComponent<UiScripts> ().ClaimButtons;
		for (int i = 0; i < claimButtons.Length; i++) {
			claimButtons [i].SetActive (i == day);
		}
		DailyReward_ui.SetActive (true);
	}
}
