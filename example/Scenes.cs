using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's scenes and prefabs, built in code as the engine would load them from scene files.
/// Blank objects stand for the art; colliders sit apart on the screen so that a tap finds one.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A fresh start of the app: the prefabs, then the Splash scene.
	/// </summary>
	public static void Start ()
	{
		// This must come first: it destroys the old roots and clears coroutines, prefs and
		// recorded calls, so a second Start does not leave the old scene beside the new one.
		Engine.Reset ();
		// If a scene's name is missing here, a LoadLevel to it leaves the current scene standing.
		Engine.Scenes ["Splash"] = Splash;
		Engine.Scenes ["MenuPage"] = MenuPage;

		GameObject popup = new GameObject ("PopupAd");
		popup.AddComponent<Renderer> ();
		OBMENOPopupAd popupAd = popup.AddComponent<OBMENOPopupAd> ();
		popupAd.PopupCamera = new GameObject ("PopupCamera", popup).AddComponent<Camera> ();
		popupAd.LeftIcon = Icon ("LeftIcon", popup, 100, 300);
		popupAd.RightIcon = Icon ("RightIcon", popup, 200, 300);
		popupAd.MoreGames = Icon ("MoreGames", popup, 300, 300);
		popupAd.LeftICon1 = Icon ("LeftICon1", popup, 100, 400);
		popupAd.RightICon1 = Icon ("RightICon1", popup, 200, 400);
		popupAd.MoreGames1 = Icon ("MoreGames1", popup, 300, 400);
		// Resources.Add takes the popup out of the scene roots, and its children go with it, so
		// only copies made by Instantiate run. Instantiate points each copy's fields at the copied
		// camera and icons.
		Resources.Add ("Prefabs/PopupAd", popup);
		Resources.Add ("Video_Prefab", new GameObject ("Video_Prefab"));

		Splash ();
	}

	static GameObject Icon (string name, GameObject parent, float x, float y)
	{
		GameObject icon = new GameObject (name, parent);
		icon.AddComponent<Renderer> ();
		// With the default size of 1, a box covers only centre ± 0.5 on each axis.
		icon.AddComponent<BoxCollider> ().center = new Vector3 (x, y, 0);
		return icon;
	}

	static void Splash ()
	{
		new GameObject ("AutoLoadMenuScene").AddComponent<AutoLoadMenuScene> ();
		new GameObject ("OBMENOAdsManager").AddComponent<OBMENOAdsManager> ();
	}

	static void MenuPage ()
	{
		// Camera.main looks for this tag.
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		camera.AddComponent<MainMenu> ();

		GameObject menu = new GameObject ("UiScripts");
		menu.AddComponent<AudioSource> ();
		UiScripts ui = menu.AddComponent<UiScripts> ();
		List<GameObject> buttons = new List<GameObject> ();

		ui.Mainmenu_ = Panel ("Mainmenu", true);
		ui.CarSelection_ = Panel ("CarSelection", false);
		ui.ScrollViewTrack = Panel ("ScrollViewTrack", false);
		ui.trackselection = Panel ("trackselection", false);
		ui.SettingsUI = Panel ("SettingsUI", false);
		ui.Store1 = Panel ("Store1", false);
		ui.Store2 = Panel ("Store2", false);
		ui.Canvas_Moregames = Panel ("Canvas_Moregames", true);
		// Children are named with their index, Car0 to Car11, and stay hidden while CarSelection_
		// is inactive.
		ui.Cars = Many ("Car", 12, ui.CarSelection_, false);
		ui.PowerIndicators = Many ("PowerIndicator", 12, ui.CarSelection_, false);
		ui.Coins = Many ("Price", 11, ui.CarSelection_, false);
		ui.CarSelectionLeft = Button ("CarSelectionLeft", ui.CarSelection_, buttons);
		ui.CarSelectionRight = Button ("CarSelectionRight", ui.CarSelection_, buttons);
		ui.BuyButton = Button ("BuyButton", ui.CarSelection_, buttons);
		// The level buttons are named "0" to "9": selected reads the level from the name.
		ui.AllHighlitedLevels = Many ("", 10, ui.ScrollViewTrack, false);
		ui.AllHighlitedLevelsglow = Many ("Glow", 10, ui.ScrollViewTrack, false);
		// These are active themselves, yet stay hidden until ScrollViewTrack is switched on,
		// because activeInHierarchy checks each parent.
		ui.AllDullLevels = Many ("Dull", 10, ui.ScrollViewTrack, true);
		ui.Stars_All = Many ("Star", 30, ui.ScrollViewTrack, false);
		ui.MusicLeft = Button ("MusicLeft", ui.SettingsUI, buttons);
		ui.MusicRight = Button ("MusicRight", ui.SettingsUI, buttons);
		ui.SoundLeft = Button ("SoundLeft", ui.SettingsUI, buttons);
		ui.SoundRight = Button ("SoundRight", ui.SettingsUI, buttons);
		ui.MusicLeft.SetActive (false);
		ui.SoundLeft.SetActive (false);
		ui.CoinsRef1 = new GameObject ("CoinsRef1", ui.Mainmenu_);
		ui.CoinsRef2 = new GameObject ("CoinsRef2", ui.CarSelection_);
		ui.CoinsRef3 = new GameObject ("CoinsRef3", ui.Store1);
		foreach (GameObject label in new[] { ui.CoinsRef1, ui.CoinsRef2, ui.CoinsRef3 })
			label.AddComponent<UILabel> ();
		ui.Video_Prefab = (GameObject)Resources.Load ("Video_Prefab");

		GameObject dailyReward = Panel ("DailyReward_ui", false);
		// Awake runs inside AddComponent, but Start waits for the next frame. So ClaimButtons, set
		// below, is in place when Daily_Reward.Start reads it from this object's UiScripts.
		menu.AddComponent<Daily_Reward> ().DailyReward_ui = dailyReward;
		// There are eight buttons, ClaimButton0 to ClaimButton7, one for each RewardDay value 0 to
		// 7.
		ui.ClaimButtons = Many ("ClaimButton", 8, dailyReward, false);
		// This is a snapshot: a Button made after this line would be missing from All_Buttons.
		ui.All_Buttons = buttons.ToArray ();
		menu.AddComponent<GamePlayExample> ();

		GameObject menuAd = Icon ("MenuAd", null, 500, 100);
		MenuAdButtonHandler handler = menuAd.AddComponent<MenuAdButtonHandler> ();
		handler.MenuAd = menuAd;
		handler.CloseButton = Icon ("CloseButton", menuAd, 600, 100);
		handler.CloseButton1 = Icon ("CloseButton1", menuAd, 700, 100);
	}

	static GameObject Panel (string name, bool active)
	{
		GameObject panel = new GameObject (name);
		panel.SetActive (active);
		return panel;
	}

	static GameObject[] Many (string name, int count, GameObject parent, bool active)
	{
		// ToArray builds the objects once; if left lazy, each enumeration would add a fresh set to
		// the scene.
		return Enumerable.Range (0, count).Select (i => {
			GameObject o = new GameObject (name + i, parent);
			o.SetActive (active);
			return o;
		}).ToArray ();
	}

	static GameObject Button (string name, GameObject parent, List<GameObject> buttons)
	{
		GameObject button = new GameObject (name, parent);
		button.AddComponent<UIPlaySound> ();
		buttons.Add (button);
		return button;
	}
}
