/*
 * Checks the ad, popup and native-page behaviour by driving the game through the Game and Engine
 * helpers. Each test restarts the game with a config link and advances the simulated clock with
 * Engine.Run. It then checks PlayerPrefs, the AdIDs and OBMENOReadXML statics, the AdNetwork.Shown
 * count or the strings recorded in Engine.Calls. The tests share one process-wide engine, so they
 * run one at a time.
 */
using UnityEngine;
using System.Linq;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// Engine records every native call with this prefix, so expected calls are built by joining it
	/// to the method text, and the back-key test strips it off to compare method names alone.
	/// </summary>
	const string Java = "Java com.bribevia.moregames.webViewClass.";

	[Fact]
	public void SplashResetsPopupsCountsStartsAndLoadsTheMenuAfter12Seconds ()
	{
		Game.Start ();
		PlayerPrefs.SetInt ("RatePopup", 1);
		PlayerPrefs.SetInt ("SceneLoadCount", 2);
		// 11.9 seconds is just under the splash length: the popup flags are already reset and
		// SceneLoadCount has gone from 2 to 3, but no menu UiScripts exists yet. The next 0.1
		// second reaches 12 and causes the single LoadLevel.
		Engine.Run (11.9f);
		Assert.Equal (0, PlayerPrefs.GetInt ("RatePopup"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SharkLevelPopup"));
		Assert.Equal (3, PlayerPrefs.GetInt ("SceneLoadCount"));
		Assert.Null (UnityEngine.Object.FindObjectOfType<UiScripts> ());
		Engine.Run (0.1f);
		Assert.Equal (new[] { "LoadLevel MenuPage" }, Engine.Calls);
		Assert.NotNull (UnityEngine.Object.FindObjectOfType<UiScripts> ());
		Assert.NotNull (OBMENOAdsManager.Instance);
	}

	[Fact]
	public void StartAppliesTheDownloadedConfigOfItsIdAndItsImages ()
	{
		// Start points XML_Url at the given link and Backup_XML_Url at a missing file. Overriding
		// the backup link after Start therefore makes the config arrive only through the fallback,
		// and Run(2) gives the download time to finish.
		string config = Game.Config ();
		Game.Start ();
		AdIDs.Backup_XML_Url = config;
		Engine.Run (2);
		Assert.Equal ("ca-app-test", AdIDs.Admob_ID);
		Assert.Equal ("market://details?id=com.example.game", AdIDs.GameUrl);
		Assert.Equal ("YOUR_PLAY_GAMES_CLIENT_ID", AdIDs.ClientID);
		// The config lists id 3 before id 2 with different PopupInfo, so "2,3" shows that the
		// entry for the game's own id is chosen rather than the first one. The right texture stays
		// null because the config gives only a left texture link.
		Assert.Equal ("2,3", OBMENOReadXML.CurrentIDPopupInfo);
		Assert.Equal ("market://details?id=com.example.left", OBMENOReadXML.LevelCompletePopup.LeftIconURL);
		Assert.EndsWith ("left.png", OBMENOReadXML.LevelCompletePopup.LeftIconTexture.name);
		Assert.Null (OBMENOReadXML.LevelCompletePopup.RightIconTexture);
	}

	[Fact]
	public void StartKeepsTheLocalConfigWhenBothLinksFail ()
	{
		Game.Start ();
		Engine.Run (2);
		// With both links at missing files, these values come from the local config, which
		// Game.Start forces to be read again by clearing the static xml field.
		Assert.Equal (90f, AdIDs.AdDelayTime);
		Assert.Equal ("0,2,3", OBMENOReadXML.CurrentIDPopupInfo);
		Assert.Equal ("market://details?id=com.example.complete.left", OBMENOReadXML.LevelCompletePopup.LeftIconURL);
	}

	[Fact]
	public void ShowAdShowsOnceWithinTheDelayAndNeverWithNoAds ()
	{
		Game.Start ();
		int shown = AdNetwork.Shown;
		// The second call falls within the ad delay, so the two calls together raise the count by
		// one. After a restart with NoAds set to "true", no further ad is shown.
		OBMENOAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		OBMENOAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		Assert.Equal (shown + 1, AdNetwork.Shown);
		Game.Start ();
		PlayerPrefs.SetString ("NoAds", "true");
		OBMENOAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		Assert.Equal (shown + 1, AdNetwork.Shown);
	}

	[Fact]
	public void ShowPopupAdShowsTheConfigsPopupForAListedStateOnly ()
	{
		Game.Start (Game.Config ());
		Engine.Run (2);
		// MENU is not a listed state in the downloaded popup info, so no popup object is created;
		// LEVEL_COMPLETE is listed.
		OBMENOAdsManager.Instance.ShowPopupAd (GameState.MENU);
		Assert.Null (UnityEngine.Object.FindObjectOfType<OBMENOPopupAd> ());
		OBMENOAdsManager.Instance.ShowPopupAd (GameState.LEVEL_COMPLETE);
		OBMENOPopupAd popup = UnityEngine.Object.FindObjectOfType<OBMENOPopupAd> ();
		Assert.Equal ("market://details?id=com.example.left", popup.LeftURL);
		Assert.Same (OBMENOReadXML.LevelCompletePopup.LeftIconTexture, popup.LeftIcon.GetComponent<Renderer> ().material.mainTexture);
		Assert.True (popup.LeftIcon.activeSelf);
		Assert.False (popup.RightIcon.activeSelf);
	}

	[Fact]
	public void HideAndShowPopupAdSwitchItsIconsAndTheirTaps ()
	{
		Game.Start ();
		OBMENOAdsManager.Instance.ShowPopupAd (GameState.LEVEL_COMPLETE);
		OBMENOPopupAd popup = UnityEngine.Object.FindObjectOfType<OBMENOPopupAd> ();
		OBMENOAdsManager.Instance.HidePopupAd ();
		Assert.True (popup.GetComponent<Renderer> ().enabled);
		// GetComponentsInChildren also returns the popup's own Renderer first. The single true is
		// that background, checked just above, and the six child renderers are off.
		Assert.Equal (new[] { true, false, false, false, false, false, false }, popup.GetComponentsInChildren<Renderer> ().Select (r => r.enabled));
		Assert.DoesNotContain (popup.GetComponentsInChildren<BoxCollider> (), c => c.enabled);
		OBMENOAdsManager.Instance.ShowPopupAd ();
		Assert.All (popup.GetComponentsInChildren<Renderer> (), r => Assert.True (r.enabled));
		Assert.All (popup.GetComponentsInChildren<BoxCollider> (), c => Assert.True (c.enabled));
	}

	[Fact]
	public void ATapOnAPopupIconOpensItsLink ()
	{
		Game.Start ();
		OBMENOAdsManager.Instance.ShowPopupAd (GameState.LEVEL_COMPLETE);
		// With the local config, tapping the second left icon opens its own link, which differs
		// from the first left icon's link.
		Engine.Tap (UnityEngine.Object.FindObjectOfType<OBMENOPopupAd> ().LeftICon1);
		Assert.Equal (new[] { "OpenURL market://details?id=com.example.complete.left1" }, Engine.Calls);
	}

	[Fact]
	public void TheMenuAdOpensTheMarketAndClosesWithAnInterstitial ()
	{
		Game.Menu (Game.Config ());
		OBMENOAdsManager.Instance.ShowMoreGames ();
		Engine.Calls.Clear ();
		// ShowMoreGames left IsMoreGamesShowing true, so this first close tap keeps MenuAd up.
		// Clearing the flag lets the next tap close it and show exactly one interstitial.
		Engine.Tap (Game.Find ("CloseButton"));
		Assert.True (Game.Find ("MenuAd").activeSelf);
		OBMENOAdsManager.Instance.IsMoreGamesShowing = false;
		int shown = AdNetwork.Shown;
		Engine.Tap (Game.Find ("CloseButton"));
		Assert.False (Game.Find ("MenuAd").activeSelf);
		Assert.Equal (shown + 1, AdNetwork.Shown);

		Game.Menu (Game.Config ());
		// A tap on the ad opens the downloaded GameUrl. CloseButton1 then closes it without
		// showing another interstitial.
		Engine.Tap (Game.Find ("MenuAd"));
		Assert.Equal ("OpenURL market://details?id=com.example.game", Engine.Calls.Last ());
		Engine.Tap (Game.Find ("CloseButton1"));
		Assert.False (Game.Find ("MenuAd").activeSelf);
		Assert.Equal (shown + 1, AdNetwork.Shown);
	}

	[Fact]
	public void TheNativePagesAreCalledWithTheConfigsValues ()
	{
		Game.Start (Game.Config ());
		// One second lets the downloaded config arrive before the native pages read it.
		Engine.Run (1);
		OBMENOAdsManager ads = OBMENOAdsManager.Instance;
		ads.AndroidCallNonStatic ();
		ads.ShowMoreGames ();
		ads.Share ();
		ads.ShowRatePopup ();
		ads.ShowPromoPopup ("Try it");
		ads.ShowToast ("Hi");
		// Share receives the game link and the name joined to the description by a newline. The
		// rate and promo pages receive the game name from the config.
		Assert.Equal (new[] {
			Java + "mContext.setupViewStatic()",
			Java + "showWebView(https://s3.ap-south-1.amazonaws.com/alnevex/24games/html/index.html, com.calvivia.archery3d)",
			Java + "nativeshare(market://details?id=com.example.game, Drift\nRace)",
			Java + "showRatePopup(Drift)",
			Java + "showPromo(Drift, OBMENOAdsManager, PromoCallBack, Try it)",
			Java + "showToastMessage(Hi)" }, Engine.Calls);
		Assert.True (ads.IsMoreGamesShowing);
	}

	[Fact]
	public void BackClosesAPageElseShowsTheExitPageOnlineAndQuitsOffline ()
	{
		Game.Start ();
		OBMENOAdsManager.Instance.ShowMoreGames ();
		// The first Escape hides the more-games page. With nothing open and the network reachable,
		// the second shows the exit page and the third hides it. With no network, the fourth
		// quits.
		Engine.Press (KeyCode.Escape);
		Engine.Press (KeyCode.Escape);
		Assert.True (OBMENOAdsManager.Instance.IsExitShowing);
		Engine.Press (KeyCode.Escape);
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Press (KeyCode.Escape);
		Assert.Equal (new[] { "showWebView", "hideWebView", "showWebView", "hideWebView", "Quit" },
			Engine.Calls.Select (c => c.Replace (Java, "").Split ('(') [0]));
		Assert.Contains ("exit.html", Engine.Calls [2]);
	}

	/// <summary>
	/// Records each HideGplus and ShowGplus reached in calls, so the test can check their order and
	/// timing.
	/// </summary>
	class GplusProbe : OBMENOMoreGames
	{
		public string calls = "";
		new void HideGplus () { calls += "hide "; }
		new void ShowGplus () { calls += "show "; }
	}

	[Fact]
	public void TheNativeCallbacksClearTheFlagsAndHideThenShowGplus ()
	{
		Game.Start ();
		OBMENOAdsManager.Instance.ShowMoreGames ();
		// Engine.Method finds the one-argument callback by name, and the test invokes it with an
		// empty message, as a native caller would.
		Engine.Method (typeof(OBMENOAdsManager), "unityhideWebView", 1).Invoke (OBMENOAdsManager.Instance, new object[] { "" });
		Assert.False (OBMENOAdsManager.Instance.IsMoreGamesShowing);
		GplusProbe probe = new GameObject ("Probe").AddComponent<GplusProbe> ();
		Engine.Method (typeof(GplusProbe), "unityhideGplus", 1).Invoke (probe, new object[] { "" });
		// After two seconds only the hide has run; the show follows after another half second.
		Engine.Run (2);
		Assert.Equal ("hide ", probe.calls);
		Engine.Run (0.5f);
		Assert.Equal ("hide show ", probe.calls);
	}
}
