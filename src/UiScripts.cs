/*
 * Runs the main-menu screens of a racing game and keeps its progress in PlayerPrefs. The screen
 * methods switch panels for the main menu, car selection, track selection, store pages and
 * settings by toggling GameObjects. Left and Right move the index Num through Cars and show one
 * car with its PowerIndicators entry. Each frame, Update reads which car is active, shows the buy
 * button and price for locked cars, and saves CurrentVehicle for owned ones. The Buy methods spend
 * RaceCoins and set the CarN flags that Update checks, while selected and playButton pass the
 * chosen level through the Level key before the Loading scene is loaded.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using UnityEngine.UI; // Required to access UI elements
using Facebook.Unity;
using System.Collections.Generic;		// List

public class UiScripts : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so other scripts get static access to the latest instance of this menu.
	/// </summary>
	public static UiScripts uiscripts_ref;
	/// <summary>
	/// Panels and controls assigned in the Inspector; each screen method switches views by turning
	/// these objects on or off.
	/// </summary>
	public GameObject Mainmenu_,CarSelection_,CarSelectionRight,CarSelectionLeft,BuyButton,ScrollViewTrack,trackselection,CoinsRef1,CoinsRef2,CoinsRef3,SettingsUI;
	/// <summary>
	/// Index into Cars of the car on show. Left and Right move it by one within 0 to 11, and a
	/// fresh entry in Start puts it back to 0.
	/// </summary>
	int Num;
	/// <summary>
	/// Coins[i] is the price label for Cars[i + 1]. Car 0 has no price, which gives the offset of
	/// one.
	/// </summary>
	public GameObject[] Cars,Coins;
	/// <summary>
	/// Stars_All holds three stars per level in order, so level n uses indexes 3(n-1) to 3(n-1)+2.
	/// AllHighlitedLevels and AllDullLevels share the same level index.
	/// </summary>
	public GameObject[] AllHighlitedLevels,AllHighlitedLevelsglow,AllDullLevels,PowerIndicators,Stars_All,All_Buttons;
	/// <summary>
	/// MusicLeft/MusicRight and SoundLeft/SoundRight are switch pairs; each setter below shows one
	/// object of its pair and hides the other.
	/// </summary>
	public GameObject Store1,Store2,MusicLeft,MusicRight,SoundLeft,SoundRight,Canvas_Moregames,Video_Prefab;
	/// <summary>
	/// Which of these is active sets the coin tier that ClaimButtonAll pays out.
	/// </summary>
	public GameObject[] ClaimButtons;
	int age;
	/// <summary>
	/// Last level chosen in selected. It persists between calls, so a button with an unrecognised
	/// name reuses it, and it starts at 0.
	/// </summary>
	int Level_;

	private void Awake()
	{
		// Set in Awake so the reference exists before any Start in the scene runs.
		uiscripts_ref = this;
	}

	void Start () 
	{
		// FromGame 0 means a fresh entry with a full reset of the menu. FromGame 1 skips the reset
		// and opens track selection. Any other value runs neither branch.
		if (PlayerPrefs.GetInt("FromGame") == 0) {
			// Music and Sound are on until the player switches them off, and the settings
			// switches are set from the saved values.
			PlayerPrefs.SetInt ("Music", PlayerPrefs.GetInt ("Music", 1));
			PlayerPrefs.SetInt ("Sound", PlayerPrefs.GetInt ("Sound", 1));
			// Only the off case is applied here. RightMusic and RightSound set the switch images
			// to off and write 0 again; the on position depends on how the switches start in the
			// scene.
			if (PlayerPrefs.GetInt ("Music") == 0) RightMusic ();
			if (PlayerPrefs.GetInt ("Sound") == 0) RightSound ();
			// Sets timeScale back to 1 so the menu runs at normal speed whatever value an earlier
			// scene left.
			Time.timeScale = 1;
			Mainmenu_.SetActive (true);
			CarSelection_.SetActive (false);
			
			for (int i=0; i<Cars.Length; i++) {
				Cars [i].SetActive (false);
			}
			
			// Car 0 is the one always shown first, and Num goes back to it.
			Cars [0].SetActive (true);
			Num = 0;
			
			// Car 0 has nothing before it, so only the right arrow shows. The buy button is hidden
			// because Update treats car 0 as always owned.
			CarSelectionLeft.SetActive (false);
			CarSelectionRight.SetActive (true);
			BuyButton.SetActive (false);

			// The camera's MainMenu component is on for this screen.
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
			// Stars are drawn only on a fresh entry. StarsFunction only turns stars on, so stars
			// that are already lit stay lit.
			StarsFunction();

		} else if (PlayerPrefs.GetInt ("FromGame") == 1) {
			// The flag is cleared at once, so the next load of this scene, or the manual Start
			// call in ClaimButtonAll, takes the fresh-entry branch.
			PlayerPrefs.SetInt ("FromGame", 0);
			ScrollViewTrack.SetActive (true);
			trackselection.SetActive (true);
		}

	}
	/// <summary>
	/// Shows PowerIndicators[0] alone. The loop length comes from Cars, so PowerIndicators needs at
	/// least as many entries as Cars.
	/// </summary>
	public void Car_Selection()
	{
		Mainmenu_.SetActive (false);
		CarSelection_.SetActive (true);
		for (int i = 0; i < Cars.Length; i++) {
			PowerIndicators [i].SetActive (false);
		}
		PowerIndicators [0].SetActive (true);
	}
	
	/// <summary>
	/// Hides every car and indicator, then shows the one before Num and decrements Num. Example:
	/// with Num 5 it shows Cars[4] and PowerIndicators[4] and sets Num to 4.
	/// </summary>
	public void Left()
	{
		for(int i=0;i<Cars.Length;i++)
		{
			Cars[i].SetActive(false);
			PowerIndicators[i].SetActive(false);
		}
		if(Num==0)
		{
		}
		else if(Num == 9)
		{
			Cars[8].SetActive(true);
			Num=8;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[8].SetActive(true);
		}
		else if(Num == 8)
		{
			Cars[7].SetActive(true);
			Num=7;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[7].SetActive(true);
		}
		else if(Num == 7)
		{
			Cars[6].SetActive(true);
			Num=6;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[6].SetActive(true);
		}
		else if(Num == 6)
		{
			Cars[5].SetActive(true);
			Num=5;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[5].SetActive(true);
		}
		else if(Num == 5)
		{
			Cars[4].SetActive(true);
			Num=4;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[4].SetActive(true);
		}
		else if(Num == 4)
		{
			Cars[3].SetActive(true);
			Num=3;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[3].SetActive(true);
		}
		else if(Num == 3)
		{
			Cars[2].SetActive(true);
			Num=2;
			CarSelectionRight.SetActive(true);
			PowerIndicators[2].SetActive(true);
		}
		else if(Num == 2)
		{
			Cars[1].SetActive(true);
			PowerIndicators[1].SetActive(true);
			Num=1;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
		}
		else 	if(Num == 1)
		{
			Cars[0].SetActive(true);
			Num=0;
			// Reaching car 0 hides the left arrow because no car comes before it.
			CarSelectionLeft.SetActive(false);
			CarSelectionRight.SetActive (true);
			PowerIndicators[0].SetActive(true);
		}
		else if (Num == 10) {
			Cars [9].SetActive (true);
			Num = 9;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[9].SetActive(true);
		}else if (Num == 11) {
			Cars [10].SetActive (true);
			Num = 10;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[10].SetActive(true);
		}
		print (Num);
	}
	/// <summary>
	/// Mirror of Left: shows the car after Num and increments Num, up to 11. Example: with Num 9 it
	/// shows Cars[10] and PowerIndicators[10] and sets Num to 10. The left arrow stays on, since
	/// the new index is at least 1.
	/// </summary>
	public void Right()
	{
		for(int i=0;i<Cars.Length;i++)
		{
			Cars[i].SetActive(false);
			PowerIndicators[i].SetActive(false);
		}
		if (Num == 0) {
			Cars [1].SetActive (true);
			Num = 1;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[1].SetActive(true);
		} else if (Num == 1) {
			Cars [2].SetActive (true);
			Num = 2;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[2].SetActive(true);
		} else if (Num == 2) {
			Cars [3].SetActive (true);
			Num = 3;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[3].SetActive(true);
		} else if (Num == 3) {
			Cars [4].SetActive (true);
			Num = 4;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[4].SetActive(true);
		} else if (Num == 4) {
			Cars [5].SetActive (true);
			Num = 5;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[5].SetActive(true);
		} else if (Num == 5) {
			Cars [6].SetActive (true);
			Num = 6;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[6].SetActive(true);
		} else if (Num == 6) {
			Cars [7].SetActive (true);
			Num = 7;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[7].SetActive(true);
		} else if (Num == 7) {
			Cars [8].SetActive (true);
			Num = 8;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[8].SetActive(true);
		} else if (Num == 8) {
			Cars [9].SetActive (true);
			Num = 9;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[9].SetActive(true);
		} else if (Num == 9) {
			Cars [10].SetActive (true);
			Num = 10;
			CarSelectionLeft.SetActive(true);
			CarSelectionRight.SetActive (true);
			PowerIndicators[10].SetActive(true);
		} else if (Num == 10) {
			Cars [11].SetActive (true);
			Num = 11;
			// Car 11 is the last, so the right arrow is hidden.
			CarSelectionRight.SetActive(false);
			CarSelectionLeft.SetActive(true);
			PowerIndicators[11].SetActive(true);
		}
		print(Num);
	}
	/// <summary>
	/// Rebuilds the menu from PlayerPrefs every frame, with no cached state: price labels, buy
	/// button, CurrentVehicle, unlocked levels, coin counters, button sounds, AudioSource and the
	/// more-games canvas. A purchase or new progress therefore shows on the next frame with no
	/// explicit refresh.
	/// </summary>
	void Update()
	{

		// All price labels are hidden first, so at most the label of the car on view comes back
		// on.
		for(int i=0;i<Coins.Length;i++)
		{
			Coins[i].SetActive(false);
		}
		// Applies only while car selection is open, and the first active entry in Cars decides.
		// Each unlock flag is CarN with N one above the index, so Cars[3] checks Car4 and shows
		// Coins[2]. An owned car is saved as CurrentVehicle as soon as it is viewed. Viewing a
		// locked car leaves CurrentVehicle at the last owned car viewed.
		if( CarSelection_.activeSelf)
		{
			if(Cars[0].activeSelf)
			{
				// Car 0 has no unlock flag and counts as owned.
				BuyButton.SetActive(false);
				PlayerPrefs.SetInt("CurrentVehicle",0);
			
			}
			else if(Cars[1].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car2") == 0)
				{
					BuyButton.SetActive(true);
					Coins[0].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",1);
				}
			}
			else if(Cars[2].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car3") == 0)
				{
					BuyButton.SetActive(true);
					Coins[1].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",2);
				}
			}
			else if(Cars[3].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car4") == 0)
				{
					BuyButton.SetActive(true);
					Coins[2].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",3);
				}
			}
			else if(Cars[4].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car5") == 0)
				{
					BuyButton.SetActive(true);
					Coins[3].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",4);
				}
			}
			else if(Cars[5].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car6") == 0)
				{
					BuyButton.SetActive(true);
					Coins[4].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",5);
				}
			}
			else if(Cars[6].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car7") == 0)
				{
					BuyButton.SetActive(true);
					Coins[5].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",6);
				}
			}
			else if(Cars[7].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car8") == 0)
				{
					BuyButton.SetActive(true);
					Coins[6].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",7);
				}
			}
			else if(Cars[8].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car9") == 0)
				{
					BuyButton.SetActive(true);
					Coins[7].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",8);
				}
			}
			else if(Cars[9].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car10") == 0)
				{
					BuyButton.SetActive(true);
					Coins[8].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",9);
				}
			}else if(Cars[10].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car11") == 0)
				{
					BuyButton.SetActive(true);
					Coins[9].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",10);
				}
			}else if(Cars[11].activeSelf)
			{
				if(PlayerPrefs.GetInt("Car12") == 0)
				{
					BuyButton.SetActive(true);
					Coins[10].SetActive(true);
				}
				else
				{
					BuyButton.SetActive(false);
					PlayerPrefs.SetInt("CurrentVehicle",11);
				}
			}
			
		}
		print (PlayerPrefs.GetInt ("LevelDone"));
		// Levels 0 through LevelDone inclusive are unlocked. Example: LevelDone 2 lights
		// AllHighlitedLevels[0], [1] and [2] and hides the matching dull images. A missing key
		// reads as 0, so level 0 is always open, and this loop never re-hides a level.
		for(int i=0;i<=PlayerPrefs.GetInt("LevelDone");i++)
		{
			AllHighlitedLevels[i].SetActive(true);
			AllDullLevels[i].SetActive(false);
		}
		// The same RaceCoins balance goes to all three counters each frame, so whichever screen is
		// visible shows the current total.
		CoinsRef1.GetComponent<UILabel>().text=PlayerPrefs.GetInt("RaceCoins").ToString();
		CoinsRef2.GetComponent<UILabel>().text=PlayerPrefs.GetInt("RaceCoins").ToString();
		CoinsRef3.GetComponent<UILabel>().text=PlayerPrefs.GetInt("RaceCoins").ToString();
		
		
		// Music controls the UIPlaySound component on every button. Values other than 0 or 1 leave
		// the components as they are.
		if(PlayerPrefs.GetInt("Music")==0){
			for(int i=0 ; i <All_Buttons.Length ; i++){
				All_Buttons[i].GetComponent<UIPlaySound>().enabled = false;
			}
		}
		else if(PlayerPrefs.GetInt("Music")==1){
			for(int i=0 ; i <All_Buttons.Length ; i++){
				All_Buttons[i].GetComponent<UIPlaySound>().enabled = true;
			}
		}
		// Sound controls this object's own AudioSource, not the buttons.
		if(PlayerPrefs.GetInt("Sound")==0){
			GetComponent<AudioSource>().enabled = false;
		}
		else if(PlayerPrefs.GetInt("Sound")==1){
			GetComponent<AudioSource>().enabled = true;
		}

		// The more-games canvas follows the main menu's visibility.
		if (Mainmenu_.activeSelf) {
			Canvas_Moregames.SetActive (true);
		} else {
			Canvas_Moregames.SetActive (false);
		}
	}
	/// <summary>
	/// The button's object name, "0" through "9", chooses the level. Any other name keeps the
	/// previous Level_, and that level's glow is lit again. Level_ is written to PlayerPrefs "Level",
	/// the level that playButton's race loads.
	/// </summary>
	public void selected(GameObject gob)
	{
		print ("in");
		// All glows are turned off first so only the chosen level glows.
		for(int i=0;i<AllHighlitedLevelsglow.Length;i++)
		{
			AllHighlitedLevelsglow[i].SetActive(false);
		}
		if(gob.name=="0"){
			Level_=0;
		}else
		if(gob.name=="1"){
			Level_=1;
		}else
		if(gob.name=="2"){
			Level_=2;
		}else
		if(gob.name=="3"){
			Level_=3;
		}else
		if(gob.name=="4"){
			Level_=4;
		}else
		if(gob.name=="5"){
			Level_=5;
		}else
		if(gob.name=="6"){
			Level_=6;
		}else
		if(gob.name=="7"){
			Level_=7;
		}else
		if(gob.name=="8"){
			Level_=8;
		}else
		if(gob.name=="9"){
			Level_=9;
		}
		// AllHighlitedLevelsglow needs at least ten entries to cover button names up to "9".
		// Example: a button named "4" lights index 4 and saves Level 4.
		AllHighlitedLevelsglow[Level_].SetActive(true);
		PlayerPrefs.SetInt("Level",Level_);
		print(Level_);

	}



	/// <summary>
	/// Entering track selection always resets the saved Level to 0 and lights only the first
	/// level's glow, whatever was chosen before.
	/// </summary>
	public void SelectTrack()
	{
		Mainmenu_.SetActive(false);
		CarSelection_.SetActive(false);
		ScrollViewTrack.SetActive(true);
		trackselection.SetActive(true);
		// The camera's MainMenu is switched off only here. BackFromTrack, BackFrom_Selectcar and
		// the store and settings methods switch it on again.
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = false;
		PlayerPrefs.SetInt("Level",0);
		for(int i=0;i<AllHighlitedLevelsglow.Length;i++)
		{
			AllHighlitedLevelsglow[i].SetActive(false);
		}
		AllHighlitedLevelsglow[0].SetActive(true);
		print("Selecttrack");
	}
	/// <summary>
	/// Goes back one step in the order main menu, car selection, track selection, so it lands on
	/// car selection rather than the main menu.
	/// </summary>
	public void BackFromTrack()
	{
		Mainmenu_.SetActive(false);
		CarSelection_.SetActive(true);
		ScrollViewTrack.SetActive(false);
		trackselection.SetActive(false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	public void BackFrom_Selectcar()
	{
		Mainmenu_.SetActive(true);
		CarSelection_.SetActive(false);
		ScrollViewTrack.SetActive(false);
		trackselection.SetActive(false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	/// <summary>
	/// The chosen level and car reach the next scene through the Level and CurrentVehicle
	/// PlayerPrefs written earlier.
	/// </summary>
	public void playButton()
	{
		Application.LoadLevel("Loading");
	}
	/// <summary>
	/// Level n reads LnStar, for n from 1 to 10, and lights 1, 2 or 3 stars starting at
	/// Stars_All[3*(n-1)]. Example: L4Star 2 lights Stars_All[9] and [10]. A value of 0 or above 3
	/// lights nothing, and no star is turned off.
	/// </summary>
	private void StarsFunction()
	{
		if (PlayerPrefs.GetInt ("L1Star") == 1) {
			Stars_All [0].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L1Star") == 2) {
			Stars_All [0].SetActive (true);
			Stars_All [1].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L1Star") == 3) {
			Stars_All [0].SetActive (true);
			Stars_All [1].SetActive (true);
			Stars_All [2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L2Star") == 1) {
			Stars_All [3].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L2Star") == 2) {
			Stars_All [3].SetActive (true);
			Stars_All [4].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L2Star") == 3) {
			Stars_All [3].SetActive (true);
			Stars_All [4].SetActive (true);
			Stars_All [5].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L3Star") == 1) {
			Stars_All [6].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L3Star") == 2) {
			Stars_All [6].SetActive (true);
			Stars_All [7].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L3Star") == 3) {
			Stars_All [6].SetActive (true);
			Stars_All [7].SetActive (true);
			Stars_All [8].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L4Star") == 1) {
			Stars_All [9].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L4Star") == 2) {
			Stars_All [9].SetActive (true);
			Stars_All [10].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L4Star") == 3) {
			Stars_All [9].SetActive (true);
			Stars_All [10].SetActive (true);
			Stars_All [11].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L5Star") == 1) {
			Stars_All [12].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L5Star") == 2) {
			Stars_All [12].SetActive (true);
			Stars_All [13].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L5Star") == 3) {
			Stars_All [12].SetActive (true);
			Stars_All [13].SetActive (true);
			Stars_All [14].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L6Star") == 1) {
			Stars_All [15].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L6Star") == 2) {
			Stars_All [15].SetActive (true);
			Stars_All [16].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L6Star") == 3) {
			Stars_All [15].SetActive (true);
			Stars_All [16].SetActive (true);
			Stars_All [17].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L7Star") == 1) {
			Stars_All [18].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L7Star") == 2) {
			Stars_All [18].SetActive (true);
			Stars_All [19].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L7Star") == 3) {
			Stars_All [18].SetActive (true);
			Stars_All [19].SetActive (true);
			Stars_All [20].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L8Star") == 1) {
			Stars_All [21].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L8Star") == 2) {
			Stars_All [21].SetActive (true);
			Stars_All [22].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L8Star") == 3) {
			Stars_All [21].SetActive (true);
			Stars_All [22].SetActive (true);
			Stars_All [23].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L9Star") == 1) {
			Stars_All [24].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L9Star") == 2) {
			Stars_All [24].SetActive (true);
			Stars_All [25].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L9Star") == 3) {
			Stars_All [24].SetActive (true);
			Stars_All [25].SetActive (true);
			Stars_All [26].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("L10Star") == 1) {
			Stars_All [27].SetActive (true);
		} else  if (PlayerPrefs.GetInt ("L10Star") == 2) {
			Stars_All [27].SetActive (true);
			Stars_All [28].SetActive (true);
		} else if (PlayerPrefs.GetInt ("L10Star") == 3) {
			Stars_All [27].SetActive (true);
			Stars_All [28].SetActive (true);
			Stars_All [29].SetActive (true);
		}

	}

	#region StoreFront

	/// <summary>
	/// Opens the first store page. NextStore swaps it for Store2, and BackMain hides both.
	/// </summary>
	public void StoreBtn()
	{
		Mainmenu_.SetActive (false);
		CarSelection_.SetActive (false);
		ScrollViewTrack.SetActive (false);
		trackselection.SetActive (false);
		Store1.SetActive (true);
		Store2.SetActive (false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	public void BackMain()
	{
		Mainmenu_.SetActive (true);
		CarSelection_.SetActive (false);
		ScrollViewTrack.SetActive (false);
		trackselection.SetActive (false);
		Store1.SetActive (false);
		Store2.SetActive (false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	public void NextStore()
	{
		Mainmenu_.SetActive (false);
		CarSelection_.SetActive (false);
		ScrollViewTrack.SetActive (false);
		trackselection.SetActive (false);
		Store1.SetActive (false);
		Store2.SetActive (true);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	/// <summary>
	/// Only settingsdone hides SettingsUI again; the other screen methods leave it as it is.
	/// </summary>
	public void SettingBtn()
	{
		SettingsUI.SetActive (true);
		Mainmenu_.SetActive (false);
		CarSelection_.SetActive (false);
		ScrollViewTrack.SetActive (false);
		trackselection.SetActive (false);
		Store1.SetActive (false);
		Store2.SetActive (false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}

	public void settingsdone()
	{
		SettingsUI.SetActive (false);
		Mainmenu_.SetActive (true);
		CarSelection_.SetActive (false);
		ScrollViewTrack.SetActive (false);
		trackselection.SetActive (false);
		Store1.SetActive (false);
		Store2.SetActive (false);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainMenu> ().enabled = true;
	}
	/// <summary>
	/// The names refer to switch positions. LeftMusic saves Music 1 and shows MusicRight;
	/// RightMusic saves 0 and shows MusicLeft. Update applies the saved value to the button sounds
	/// on the next frame.
	/// </summary>
	public void LeftMusic()
	{
		MusicLeft.SetActive (false);
		MusicRight.SetActive (true);
		PlayerPrefs.SetInt ("Music", 1);
	}
	public void RightMusic()
	{
		MusicLeft.SetActive (true);
		MusicRight.SetActive (false);
		PlayerPrefs.SetInt ("Music", 0);
	}
	/// <summary>
	/// Same pattern for Sound: Left saves 1 and Right saves 0, and Update then enables or disables
	/// this object's AudioSource.
	/// </summary>
	public void LeftSound()
	{
		SoundLeft.SetActive (false);
		SoundRight.SetActive (true);
		PlayerPrefs.SetInt ("Sound", 1);
	}
	public void RightSound()
	{
		SoundLeft.SetActive (true);
		SoundRight.SetActive (false);
		PlayerPrefs.SetInt ("Sound", 0);
	}
	/// <summary>
	/// Each BuyNk method pays N thousand RaceCoins for one car. Buy5k unlocks Car2, and each
	/// further 2000 coins moves up one car, ending with Buy25k for Car12. Example: with 6000 coins,
	/// Buy5k leaves 1000 and sets Car2 to 1. With 4000 coins it spends nothing and calls pack5 on
	/// this object's GamePlayExample component.
	/// </summary>
	public void Buy5k()
	{
		// A balance exactly equal to the price is enough.
		if (PlayerPrefs.GetInt ("RaceCoins") >= 5000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 5000);
			PlayerPrefs.SetInt ("Car2",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy7k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 7000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 7000);
			PlayerPrefs.SetInt ("Car3",1);
		} else { 
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy9k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 9000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 9000);
			PlayerPrefs.SetInt ("Car4",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy11k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 11000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 11000);
			PlayerPrefs.SetInt ("Car5",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy13k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 13000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 13000);
			PlayerPrefs.SetInt ("Car6",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
	
		}
	}
	public void Buy15k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 15000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 15000);
			PlayerPrefs.SetInt ("Car7",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy17k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 17000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 17000);
			PlayerPrefs.SetInt ("Car8",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy19k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 19000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 19000);
			PlayerPrefs.SetInt ("Car9",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy21k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 21000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 21000);
			PlayerPrefs.SetInt ("Car10",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy23k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 23000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 23000);
			PlayerPrefs.SetInt ("Car11",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Buy25k()
	{
		if (PlayerPrefs.GetInt ("RaceCoins") >= 25000) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") - 25000);
			PlayerPrefs.SetInt ("Car12",1);
		} else {
			GetComponent<GamePlayExample>().pack5();
		}
	}
	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.garvelixgames.driftcar");
	}
	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=GarveLix+Games");
	}
	#endregion

	#region DailyReward
	/// <summary>
	/// ClaimButtons[k] being active pays 500*(k+1) coins, so index 3 adds 2000. Only the first
	/// active button counts. If none is active, no coins are added but the panel still closes.
	/// </summary>
	public void ClaimButtonAll()
	{
		if (ClaimButtons [0].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 500);
		} else if (ClaimButtons [1].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 1000);
		} else if (ClaimButtons [2].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 1500);
		} else if (ClaimButtons [3].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 2000);
		} else if (ClaimButtons [4].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 2500);
		} else if (ClaimButtons [5].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 3000);
		} else if (ClaimButtons [6].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 3500);
		} else if (ClaimButtons [7].activeSelf) {
			PlayerPrefs.SetInt ("RaceCoins", PlayerPrefs.GetInt ("RaceCoins") + 4000);
		}
		// Hides the reward panel held by this object's Daily_Reward component.
		GetComponent<Daily_Reward> ().DailyReward_ui.SetActive (false);
		// Start is called again by hand to rebuild the menu. On a fresh entry this also brings
		// back the first car.
		Start ();
	}
	#endregion

	/// <summary>
	/// Spawns Video_Prefab and adds 30 RaceCoins in the same call; Update shows the new balance on
	/// the next frame.
	/// </summary>
	public void Watch_Video()
	{
		Instantiate (Video_Prefab);
		PlayerPrefs.SetInt("RaceCoins", PlayerPrefs.GetInt("RaceCoins") + 30);
	}
}
