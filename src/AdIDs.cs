/*
 * Holds the game's configuration: each string constant is a key name, and the matching static
 * field in the Default Values region holds the value, as ADMOB does with Admob_ID. The static
 * fields start at the defaults shown and are public, so any class can read or reassign them.
 * OBMENOAdsManager.Awake calls GetAllIDs before any other use, and its ShowAd, LoadMarketURL and
 * the sharing code in OBMENOMoreGames read the values.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour
{
	#region Config Keys

	//Ad IDs
	public const string ADMOB				= "AdmobID";
	public const string APPODEAL			= "AppodealKey";

	//Xml URLS
	public const string XML_LINK			= "XmlUrl";
	public const string BACKUP_XML_LINK		= "BackUpXmlUrl";
	public const string RESOURCES_XML		= "LocalXmlFileName";
	public const string XML_ID_PREF			= "XmlID";

	//Custom Settings
	public const string IS_PORTRAIT			= "IsPortraitGame";
	public const string NEXT_LEVEL			= "NextLevel";
	public const string NEXT_LEVEL_LOADTIME	= "LevelLoadTime";
	public const string AD_DELAY_TIME		= "AdDelayTime";

	//Google Play Services
	public const string PLAYGAMESERVICES_ID	= "ClientID";
	public const string LEADERBOARD_ID		= "LeaderBoardID";

	//Market
	public const string GAME_URL			= "MarketLink";
	public const string GAME_NAME			= "GameName";
	public const string GAME_CAPTION		= "GameCaption";
	public const string GAME_ICON_URL		= "GameIconURL";
	public const string GAME_DESCRIPTION	= "GameDescription";
	public const string GAME_PACKAGE_NAME 	= "GamePackageName";

	//InAppBilling
	public const string INAPPBILLING_KEY	= "GoogleIABKey";

	#endregion


	#region Default Values

	/// <summary>
	/// This has no initializer, so it is null unless something assigns it. ShowAd passes it to
	/// AdNetwork.ShowInterstitial, and Awake logs it.
	/// </summary>
	public static string Admob_ID;
	public static string AppodealKey;

	public static string XML_Url							= "https://s3.ap-south-1.amazonaws.com/alnevex/newsuperherogames/gtasuperhero.xml";
	public static string Backup_XML_Url					= "https://s3.ap-south-1.amazonaws.com/alnevex/newsuperherogames/gtasuperhero.xml";
	public static string Resources_XML_FileName			= "alnevex";
	public static int	 Xml_ID								= 2;
	
	public static bool   IsPortraitGame					= true;
	public static string NextLevel						= "Menu";
	public static float	 NextLevelLoadTime				= 0.5f;
	/// <summary>
	/// ShowAd skips the interstitial while fewer than this many seconds have passed since the last
	/// one. At 90, an ad shown at 0 s blocks the next until 90 s. The first call always passes
	/// because adShownTime starts at DateTime's minimum.
	/// </summary>
	public static float	 AdDelayTime					= 90f;
	
	public static string ClientID						= "YOUR_PLAY_GAMES_CLIENT_ID";
	public static string LeaderBoardID					= "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// These stay empty until assigned. LoadMarketURL opens GameUrl, and Share sends it with
	/// GameName and Description joined by a newline.
	/// </summary>
	public static string GameUrl						= "";
	public static string GameName						= "";
	public static string GameCaption					= "";
	public static string IconURL						= "";
	public static string Description					= "";
	public static string GamePackageName				= "com.calvivia.archery3d";

	public static string GoogleIABKey 					= "YOUR_GOOGLE_IAB_PUBLIC_KEY";

	#endregion


	/// <summary>
	/// Filling these fields goes through OBMENOReadXML, so anything reading them before this call sees
	/// the defaults above.
	/// </summary>
	public static void GetAllIDs()
	{
		OBMENOReadXML.GetAdDetails ();
	}

}
