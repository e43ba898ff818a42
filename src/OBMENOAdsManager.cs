#define GS_ENABLED

using UnityEngine;
using System.Text;
using UnityEngine.UI;
using System;

public class OBMENOAdsManager : OBMENOReadXML
{

	public static bool IsAdmobReadyToDisplay = false;

	#region Variables

	private static OBMENOAdsManager _instance;

	private DateTime adShownTime;

	#endregion

	#region Properties

	public static OBMENOAdsManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<OBMENOAdsManager>();
			return _instance;
		}
	}



	#endregion

	#region  Instance Creation and Other unity Events

	void Awake()
	{
		DontDestroyOnLoad (this);
		GameObjName = this.name;
		AdIDs.GetAllIDs ();
		Debug.Log ("Admob id : " + AdIDs.Admob_ID + " :: GameObj name :: " + GameObjName);
	}

	void Start () 
	{

		#if GS_ENABLED
		BribeviaDebug.Log ("Authenticating play game services ");
		#endif
#if UNITY_ANDROID
		StartCoroutine (LoadXmlAllinone ());
#endif
	}

	#endregion

	#region Admob Appodeal

	public void ShowAd (GameState currentState ) 
	{
		if(currentState    == GameState.LEVEL_COMPLETE ||
		   currentState    == GameState.LEVEL_FAIL 		||
		   currentState    == GameState.MENU 			||
		   currentState    == GameState.LEVEL_SELECTION)
		{
			if(IsInternetAvailable ())
			{
			}
		}
		else 
		{
			HideGplus ();
		}
			
		if(PlayerPrefs.GetString("NoAds","false") == "true")
			return;
			
		if(DateTime.Now.Subtract (adShownTime).TotalSeconds < AdIDs.AdDelayTime) // if the ad delay has not passed return
			return;

		AdNetwork.ShowInterstitial (AdIDs.Admob_ID);
		adShownTime = DateTime.Now;
	}

	#endregion

	#region Menu Ad

	public void LoadMarketURL ()
	{
		Application.OpenURL (AdIDs.GameUrl);
	}

	public void CloseMenuAd ()
	{
		ShowAd (GameState.MENU);
	}

	#endregion

	#region Popups

	#region ShowPopupAd

	public void ShowPopupAd(GameState currentState){

		if (!(CurrentIDPopupInfo.Contains(((int)currentState).ToString()))) {
			return;
		}
		
		switch (currentState) {
		case GameState.MENU: 
			InstantiatePopupAd (MenuPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
			break;
		case GameState.LEVEL_COMPLETE: 
			InstantiatePopupAd (LevelCompletePopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
			break;
		case GameState.LEVEL_FAIL : 
			InstantiatePopupAd (LevelFailPopup, CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()), CurrentIDRightPopupInfo.Contains(((int)currentState).ToString())); 
			break;
		}		
	}

	public void InstantiatePopupAd (AdDetails adDetails,bool isLeftOn,bool isRightOn)
	{
		GameObject popup = Instantiate (Resources.Load ("Prefabs/PopupAd")) as GameObject;
		OBMENOPopupAd popupAdScript = popup.GetComponent<OBMENOPopupAd> ();
			if(adDetails != null && adDetails.LeftIconTexture != null)
				popupAdScript.LeftIconTexture = adDetails.LeftIconTexture ;
			if(adDetails != null && adDetails.RightIconTexture != null)
				popupAdScript.RightIconTexture = adDetails.RightIconTexture;
			if(adDetails != null && adDetails.ThirdIconTexture != null)		
				popupAdScript.MoreGamesIconTexture = adDetails.ThirdIconTexture;
			
			if(adDetails != null && adDetails.LeftIcon1Texture != null)
				popupAdScript.LeftIcon1Texture = adDetails.LeftIcon1Texture;
			if(adDetails != null && adDetails.RightIcon1Texture != null)
				popupAdScript.RightIcon1Texture = adDetails.RightIcon1Texture;
			if(adDetails != null && adDetails.ThirdIcon1Texture != null)	
				popupAdScript.MoreGamesIcon1Texture = adDetails.ThirdIcon1Texture;
			
			if(adDetails != null)popupAdScript.LeftURL = adDetails.LeftIconURL;
			if(adDetails != null)popupAdScript.RightURL = adDetails.RightIconURL;
			if(adDetails != null)popupAdScript.thirdURL = adDetails.ThirdIconURL;
			
			if(adDetails != null) popupAdScript.Right1URL = adDetails.RightIcon1URL;
			if(adDetails != null) popupAdScript.Left1URL = adDetails.LeftIcon1URL;
			if(adDetails != null) popupAdScript.third1URL = adDetails.ThirdIcon1URL;
			
			if(!isLeftOn)
				popupAdScript.LeftIcon.SetActive (false);	
			else
			{
				
			}
			
			if(!isRightOn)
				popupAdScript.RightIcon.SetActive(false);
			
		
		popupAdScript.PublisherName = MoreGamesPackageName;
		
		popupAdScript.SetPositions ();
	}
	#endregion

	#region ShowPopupAd shows the popup ad again when the user presses Back on level complete, level fail, etc


	public void ShowPopupAd(){
		OBMENOPopupAd popup = FindObjectOfType<OBMENOPopupAd> ();
		if (popup) {
						
						Renderer[] popupRenderers = popup.GetComponentsInChildren<Renderer> ();
						foreach (Renderer popupRenderer in popupRenderers) {
							popupRenderer.enabled = true ;
						}
						
						BoxCollider[] collider = popup.GetComponentsInChildren<BoxCollider> ();
						foreach (BoxCollider click in collider) {
							click.enabled = true ;
						}
						}		
		}

	#endregion

	#region HidePopupAd hides the popup ad's icons and disables their clicks
	public void HidePopupAd(){
		OBMENOPopupAd popup = FindObjectOfType<OBMENOPopupAd> ();
		if (popup) {
			
			Renderer[] popupRenderers = popup.GetComponentsInChildren<Renderer> ();
			foreach (Renderer popupRenderer in popupRenderers) {
				if(popupRenderer.gameObject != popup.gameObject)
				popupRenderer.enabled = false ;
			}
			
			BoxCollider[] collider = popup.GetComponentsInChildren<BoxCollider> ();
			foreach (BoxCollider click in collider) {
				click.enabled = false;
			}
		}		

	}

	#endregion

	#endregion
}
