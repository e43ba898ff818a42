using UnityEngine;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The game is one process-wide engine: its tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start's own scenes, with the config links at this machine's files.
/// </summary>
static class Game
{
	const string Missing = "file:///nonexistent/config.xml";

	public static void Start (string configUrl = Missing)
	{
		// A fresh start of the app reads the local config again.
		typeof(OBMENOReadXML).GetField ("xml", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Scenes.Start ();
		AdIDs.XML_Url = configUrl;
		AdIDs.Backup_XML_Url = Missing;
	}

	public static UiScripts Menu (string configUrl = Missing)
	{
		Start (configUrl);
		Engine.Run (12.1f);
		return UiScripts.uiscripts_ref;
	}

	/// <summary>
	/// A downloadable config with one icon image, for id 2 and, to be passed over, id 3.
	/// </summary>
	public static string Config ()
	{
		string folder = Directory.CreateTempSubdirectory ().FullName;
		File.WriteAllBytes (Path.Combine (folder, "left.png"), new byte[] { 137, 80, 78, 71 });
		File.WriteAllText (Path.Combine (folder, "config.xml"), @"<Config>
	<AdmobID>ca-app-test</AdmobID>
	<MarketLink>market://details?id=com.example.game</MarketLink>
	<GameName>Drift</GameName>
	<GameDescription>Race</GameDescription>
	<Game id=""3""><PopupInfo>0,1,2,3</PopupInfo></Game>
	<Game id=""2"">
		<PopupInfo>2,3</PopupInfo>
		<LeftPopupInfo>2</LeftPopupInfo>
		<RightPopupInfo>3</RightPopupInfo>
		<LevelCompletePopup>
			<LeftIconURL>market://details?id=com.example.left</LeftIconURL>
			<LeftIconTextureURL>file://" + folder + @"/left.png</LeftIconTextureURL>
		</LevelCompletePopup>
	</Game>
</Config>");
		return "file://" + folder + "/config.xml";
	}

	public static GameObject Find (string name)
	{
		return Engine.Objects ().First (o => o.name == name);
	}
}
