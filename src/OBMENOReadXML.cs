using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml;

/// <summary>
/// Reads the ad config: the local file in Resources until LoadXmlAllinone downloads a newer one.
/// It fills AdIDs, and from the block whose id is AdIDs.Xml_ID the popups and the states they show
/// in.
/// </summary>
public class OBMENOReadXML : OBMENOMoreGames
{
	#region Variables

	// GameState numbers for which a popup, its left icon and its right icon show.
	public static string CurrentIDPopupInfo = "";
	public static string CurrentIDLeftPopupInfo = "";
	public static string CurrentIDRightPopupInfo = "";
	public static string MoreGamesPackageName;

	public static AdDetails MenuPopup = new AdDetails ();
	public static AdDetails LevelCompletePopup = new AdDetails ();
	public static AdDetails LevelFailPopup = new AdDetails ();

	// The config at hand; null until the local file is read.
	static string xml;

	#endregion

	public static void GetAdDetails ()
	{
		if (xml == null)
			xml = ((TextAsset)Resources.Load (AdIDs.Resources_XML_FileName)).text;
		XmlDocument document = new XmlDocument ();
		document.LoadXml (xml);
		XmlElement config = document.DocumentElement;

		Read (config, AdIDs.ADMOB, ref AdIDs.Admob_ID);
		Read (config, AdIDs.APPODEAL, ref AdIDs.AppodealKey);
		Read (config, AdIDs.XML_LINK, ref AdIDs.XML_Url);
		Read (config, AdIDs.BACKUP_XML_LINK, ref AdIDs.Backup_XML_Url);
		Read (config, AdIDs.RESOURCES_XML, ref AdIDs.Resources_XML_FileName);
		Read (config, AdIDs.XML_ID_PREF, ref AdIDs.Xml_ID);
		Read (config, AdIDs.IS_PORTRAIT, ref AdIDs.IsPortraitGame);
		Read (config, AdIDs.NEXT_LEVEL, ref AdIDs.NextLevel);
		Read (config, AdIDs.NEXT_LEVEL_LOADTIME, ref AdIDs.NextLevelLoadTime);
		Read (config, AdIDs.AD_DELAY_TIME, ref AdIDs.AdDelayTime);
		Read (config, AdIDs.PLAYGAMESERVICES_ID, ref AdIDs.ClientID);
		Read (config, AdIDs.LEADERBOARD_ID, ref AdIDs.LeaderBoardID);
		Read (config, AdIDs.GAME_URL, ref AdIDs.GameUrl);
		Read (config, AdIDs.GAME_NAME, ref AdIDs.GameName);
		Read (config, AdIDs.GAME_CAPTION, ref AdIDs.GameCaption);
		Read (config, AdIDs.GAME_ICON_URL, ref AdIDs.IconURL);
		Read (config, AdIDs.GAME_DESCRIPTION, ref AdIDs.Description);
		Read (config, AdIDs.GAME_PACKAGE_NAME, ref AdIDs.GamePackageName);
		Read (config, AdIDs.INAPPBILLING_KEY, ref AdIDs.GoogleIABKey);

		foreach (XmlElement block in config.GetElementsByTagName ("Game")) {
			if (block.GetAttribute ("id") != AdIDs.Xml_ID.ToString ())
				continue;
			Read (block, "PopupInfo", ref CurrentIDPopupInfo);
			Read (block, "LeftPopupInfo", ref CurrentIDLeftPopupInfo);
			Read (block, "RightPopupInfo", ref CurrentIDRightPopupInfo);
			Read (block, "MoreGamesPackageName", ref MoreGamesPackageName);
			ReadPopup (block ["MenuPopup"], ref MenuPopup);
			ReadPopup (block ["LevelCompletePopup"], ref LevelCompletePopup);
			ReadPopup (block ["LevelFailPopup"], ref LevelFailPopup);
		}
	}

	// A missing entry leaves the field as it is.
	static void Read<T> (XmlElement parent, string key, ref T field)
	{
		if (parent [key] != null)
			field = (T)Convert.ChangeType (parent [key].InnerText, typeof(T), CultureInfo.InvariantCulture);
	}

	// The popup's links, one element for each of AdDetails' string fields.
	static void ReadPopup (XmlElement entry, ref AdDetails popup)
	{
		if (entry == null)
			return;
		popup = new AdDetails ();
		foreach (FieldInfo field in typeof(AdDetails).GetFields ()) {
			if (field.FieldType == typeof(string) && entry [field.Name] != null)
				field.SetValue (popup, entry [field.Name].InnerText);
		}
	}

	/// <summary>
	/// Downloads the config, from the backup link when the first fails, and applies it; then the
	/// popups' images. When both links fail, the config at hand stays.
	/// </summary>
	public IEnumerator LoadXmlAllinone ()
	{
		WWW www = new WWW (AdIDs.XML_Url);
		yield return www;
		if (www.error != null) {
			BribeviaDebug.Log ("Config download failed: " + www.error);
			www = new WWW (AdIDs.Backup_XML_Url);
			yield return www;
		}
		if (www.error == null) {
			xml = www.text;
			GetAdDetails ();
		}

		// Each image link fills the texture of the same name: LeftIconTextureURL, LeftIconTexture.
		foreach (AdDetails popup in new AdDetails[] { MenuPopup, LevelCompletePopup, LevelFailPopup }) {
			foreach (FieldInfo field in typeof(AdDetails).GetFields ()) {
				string link = field.GetValue (popup) as string;
				if (!field.Name.EndsWith ("TextureURL") || string.IsNullOrEmpty (link))
					continue;
				WWW image = new WWW (link);
				yield return image;
				if (image.error == null)
					typeof(AdDetails).GetField (field.Name.Replace ("URL", ""), BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).SetValue (popup, image.texture);
			}
		}
	}

	public static bool IsInternetAvailable ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
