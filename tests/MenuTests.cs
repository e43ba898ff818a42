/*
 * Checks the menu scene's UiScripts after Game.Menu runs through the 12-second splash: panel
 * switching, car browsing and buying, track choice, level locks, audio switches, links, and the
 * daily and video rewards. Two helpers turn GameObject arrays into activeSelf flags and build the
 * expected flags, so each check states which indexes are shown. Engine.Frame runs one update so
 * per-frame refreshes of buttons, labels and locks take effect before asserting.
 */
using UnityEngine;
using System.Linq;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Returns each object's activeSelf in array order.
	/// </summary>
	static bool[] Shown (GameObject[] objects)
	{
		return objects.Select (o => o.activeSelf).ToArray ();
	}

	/// <summary>
	/// Returns flags that are true only at the given indexes; for example, Only(4, 1, 3) gives
	/// false, true, false, true. Indexes outside the length are ignored.
	/// </summary>
	static bool[] Only (int length, params int[] shown)
	{
		return Enumerable.Range (0, length).Select (shown.Contains).ToArray ();
	}

	[Fact]
	public void AFreshEntryResetsTheMenuAndAReturnFromARaceOpensTrackSelection ()
	{
		Game.Start ();
		PlayerPrefs.SetInt ("Music", 0);
		PlayerPrefs.SetInt ("L2Star", 2);
		// A Music value set before entry survives, and an unset Sound defaults to 1. With L2Star
		// at 2, only stars 3 and 4 of the 30 (three for each of the 10 levels) are shown.
		Engine.Run (12.1f);
		UiScripts ui = UiScripts.uiscripts_ref;
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (ui.Mainmenu_.activeSelf && !ui.CarSelection_.activeSelf && !ui.CarSelectionLeft.activeSelf);
		Assert.Equal (Only (12, 0), Shown (ui.Cars));
		Assert.Equal (Only (30, 3, 4), Shown (ui.Stars_All));

		Game.Start ();
		// FromGame 1 marks a return from a race: the menu clears the flag and opens track
		// selection instead of the main menu.
		PlayerPrefs.SetInt ("FromGame", 1);
		Engine.Run (12.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("FromGame"));
		Assert.True (UiScripts.uiscripts_ref.trackselection.activeSelf && UiScripts.uiscripts_ref.ScrollViewTrack.activeSelf);
	}

	[Fact]
	public void LeftAndRightBrowseTheCarsFromTheFirstToTheLast ()
	{
		UiScripts ui = Game.Menu ();
		ui.Car_Selection ();
		// Each Right step from car 0 shows exactly one car and its power indicator. The right
		// arrow hides at car 11, and stepping back to car 0 hides the left arrow.
		for (int car = 1; car < 12; car++) {
			ui.Right ();
			Assert.Equal (Only (12, car), Shown (ui.Cars));
			Assert.Equal (Only (12, car), Shown (ui.PowerIndicators));
		}
		Assert.False (ui.CarSelectionRight.activeSelf);
		for (int car = 10; car >= 0; car--) {
			ui.Left ();
			Assert.Equal (Only (12, car), Shown (ui.Cars));
			Assert.True (ui.CarSelectionRight.activeSelf);
		}
		Assert.False (ui.CarSelectionLeft.activeSelf);
	}

	[Fact]
	public void ALockedCarShowsItsPriceAndAnOwnedCarIsChosen ()
	{
		UiScripts ui = Game.Menu ();
		ui.Car_Selection ();
		ui.Right ();
		// The car at index 1 is locked, so the next frame shows its buy button and its price coin.
		// Setting Car2 marks that same car as owned, after which it is stored as CurrentVehicle 1.
		Engine.Frame ();
		Assert.True (ui.BuyButton.activeSelf);
		Assert.Equal (Only (11, 0), Shown (ui.Coins));
		PlayerPrefs.SetInt ("Car2", 1);
		Engine.Frame ();
		Assert.False (ui.BuyButton.activeSelf || ui.Coins [0].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentVehicle"));
	}

	[Fact]
	public void BuyingTakesTheExactPriceElseSellsACoinPackOnlyWhenPaid ()
	{
		UiScripts ui = Game.Menu ();
		// 6999 is one coin short of 7000, so nothing happens. With paid billing, a coin pack adds
		// 5000 (6999 to 11999) without buying Car3. The finally block restores unpaid billing for
		// other tests. Exactly 7000 buys Car3 and leaves 0.
		PlayerPrefs.SetInt ("RaceCoins", 6999);
		ui.Buy7k ();
		Assert.Equal (6999, PlayerPrefs.GetInt ("RaceCoins"));
		Billing.Paid = true;
		try {
			ui.Buy7k ();
		} finally {
			Billing.Paid = false;
		}
		Assert.Equal (11999, PlayerPrefs.GetInt ("RaceCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Car3"));
		PlayerPrefs.SetInt ("RaceCoins", 7000);
		ui.Buy7k ();
		Assert.Equal (0, PlayerPrefs.GetInt ("RaceCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car3"));
	}

	[Fact]
	public void TheSelectedTrackIsTheOneThatPlayLoads ()
	{
		UiScripts ui = Game.Menu ();
		// Track selection disables the camera's MainMenu. Choosing index 3 lights only its glow,
		// and playing stores Level 3 after a frame and loads the Loading scene.
		ui.SelectTrack ();
		Assert.False (Game.Find ("Main Camera").GetComponent<MainMenu> ().enabled);
		ui.selected (ui.AllHighlitedLevels [3]);
		Assert.Equal (Only (10, 3), Shown (ui.AllHighlitedLevelsglow));
		ui.playButton ();
		Engine.Frame ();
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("LoadLevel Loading", Engine.Calls.Last ());
		// Entering track selection again resets Level to 0.
		ui.SelectTrack ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		ui.BackFromTrack ();
		Assert.True (ui.CarSelection_.activeSelf && !ui.trackselection.activeSelf && Game.Find ("Main Camera").GetComponent<MainMenu> ().enabled);
		ui.BackFrom_Selectcar ();
		Assert.True (ui.Mainmenu_.activeSelf && !ui.CarSelection_.activeSelf);
	}

	[Fact]
	public void LevelsUnlockUpToLevelDoneAndTheLabelsShowTheCoins ()
	{
		UiScripts ui = Game.Menu ();
		// LevelDone 2 unlocks levels 0 to 2, and the other seven stay dull. All three coin labels
		// show the RaceCoins value as text.
		PlayerPrefs.SetInt ("LevelDone", 2);
		PlayerPrefs.SetInt ("RaceCoins", 1234);
		Engine.Frame ();
		Assert.Equal (Only (10, 0, 1, 2), Shown (ui.AllHighlitedLevels));
		Assert.Equal (Only (10, 3, 4, 5, 6, 7, 8, 9), Shown (ui.AllDullLevels));
		Assert.All (new[] { ui.CoinsRef1, ui.CoinsRef2, ui.CoinsRef3 }, c => Assert.Equal ("1234", c.GetComponent<UILabel> ().text));
	}

	[Fact]
	public void TheStoreAndSettingsPanelsOpenAndClose ()
	{
		UiScripts ui = Game.Menu ();
		ui.StoreBtn ();
		Assert.True (ui.Store1.activeSelf && !ui.Mainmenu_.activeSelf);
		ui.NextStore ();
		Assert.True (ui.Store2.activeSelf && !ui.Store1.activeSelf);
		ui.BackMain ();
		Assert.True (ui.Mainmenu_.activeSelf && !ui.Store2.activeSelf);
		ui.SettingBtn ();
		Assert.True (ui.SettingsUI.activeSelf && !ui.Mainmenu_.activeSelf);
		ui.settingsdone ();
		Assert.True (ui.Mainmenu_.activeSelf && !ui.SettingsUI.activeSelf);
	}

	[Fact]
	public void TheMusicAndSoundSwitchesReachTheButtonsAndTheAudio ()
	{
		UiScripts ui = Game.Menu ();
		// The Right switches turn music and sound off: button click sounds and the menu's
		// AudioSource are disabled after a frame. The Left switches turn them back on.
		ui.RightMusic ();
		ui.RightSound ();
		Engine.Frame ();
		Assert.True (ui.MusicLeft.activeSelf && !ui.MusicRight.activeSelf);
		Assert.DoesNotContain (ui.All_Buttons, b => b.GetComponent<UIPlaySound> ().enabled);
		Assert.False (ui.GetComponent<AudioSource> ().enabled);
		ui.LeftMusic ();
		ui.LeftSound ();
		Engine.Frame ();
		Assert.All (ui.All_Buttons, b => Assert.True (b.GetComponent<UIPlaySound> ().enabled));
		Assert.True (ui.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheirLinks ()
	{
		UiScripts ui = Game.Menu ();
		// Clearing the recorded calls after the menu load leaves only the two link openings.
		Engine.Calls.Clear ();
		ui.Rate ();
		ui.MoreGames ();
		Assert.Equal (new[] { "OpenURL https://play.google.com/store/apps/details?id=com.garvelixgames.driftcar",
			"OpenURL https://play.google.com/store/apps/developer?id=GarveLix+Games" }, Engine.Calls);
	}

	[Fact]
	public void TheDailyRewardIsOfferedOnceADayAndRoundAgainAfterEightDays ()
	{
		UiScripts ui = Game.Menu ();
		Daily_Reward reward = ui.GetComponent<Daily_Reward> ();
		// The first entry offers day 0, and claiming it adds 500 coins and hides the panel. A
		// reload on the same day offers nothing.
		Assert.True (reward.DailyReward_ui.activeSelf);
		Assert.Equal (Only (8, 0), Shown (ui.ClaimButtons));
		ui.ClaimButtonAll ();
		Assert.Equal (500, PlayerPrefs.GetInt ("RaceCoins"));
		Assert.False (reward.DailyReward_ui.activeSelf);
		Application.LoadLevel ("MenuPage");
		Engine.Run (0.2f);
		Assert.False (UiScripts.uiscripts_ref.GetComponent<Daily_Reward> ().DailyReward_ui.activeSelf);

		// An old RewardDate with RewardDay 7 offers the eighth day: claiming it adds 4000 (500 to
		// 4500) and wraps RewardDay to 0.
		PlayerPrefs.SetString ("RewardDate", "2000-01-01");
		PlayerPrefs.SetInt ("RewardDay", 7);
		Application.LoadLevel ("MenuPage");
		Engine.Run (0.2f);
		UiScripts.uiscripts_ref.ClaimButtonAll ();
		Assert.Equal (4500, PlayerPrefs.GetInt ("RaceCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RewardDay"));
	}

	[Fact]
	public void AVideoRewardAddsThirtyCoins ()
	{
		UiScripts ui = Game.Menu ();
		// Watching a video spawns a single Video_Prefab and adds 30 coins.
		ui.Watch_Video ();
		Assert.Single (Engine.Objects (), o => o.name == "Video_Prefab");
		Assert.Equal (30, PlayerPrefs.GetInt ("RaceCoins"));
	}
}
