/*
 * Bridges Unity to an Android Java class for more-games and exit web views, native sharing, rate
 * and promo popups and toasts, and handles the Back key. The private flags showWebView and
 * showExitView record which web view the Java side is showing. ShowMoreGames and AndroidCallStatic
 * set the first flag, Update sets the second, and unityhideWebView clears both along with their
 * public counterparts.
 */
using UnityEngine;
using UnityEngine.UI;

public class OBMENOMoreGames : MonoBehaviour
{
	#region Variables
	
	private AndroidJavaObject activityContext = null;		
	[HideInInspector]
	public bool IsMoreGamesShowing = false;
	[HideInInspector]
	public bool IsExitShowing = false;
	
	[HideInInspector]
	public string MoreGamesURL;
	[HideInInspector]
	public string ExitPageURL;
	[HideInInspector]
	public string GameObjName;
	
	bool showWebView = false;
	bool showExitView = false;
	
	private AndroidJavaObject toastExample;
	
	#endregion
	
	private static OBMENOMoreGames _instance;
	
	/// <summary>
	/// This is true while either web view is open, so Update can tell whether Back should close a
	/// view.
	/// </summary>
	public bool IsShowingWebview
	{
		get
		{
			return showWebView || showExitView;	
		}
	}
	
	void Start()
	{
		
	}

	public void AndroidCallNonStatic() {
		
		// This reads the static Java field mContext and calls setupViewStatic on that object. Both
		// Java handles are disposed when their using blocks end.
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("mContext"))    
			{
				activity.Call( "setupViewStatic" );
			}
		}
		
	}
	
	
	public void AndroidCallStatic() {
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			// The flag is set before the Java call, so the next Back press in Update hides this
			// view instead of opening the exit page.
			showWebView = true;
			
			jc.CallStatic( "showWebView" , "https://s3.ap-south-1.amazonaws.com/alnevex/24games/html/index.html", "com.calvivia.archery3d");
		}
	}
	
	void OnGUI()
	{
	}
	
	public void Share()
	{
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			// The shared text is the name and description on two lines, so a name "A" and
			// description "B" give "A\nB".
			jc.CallStatic( "nativeshare" , AdIDs.GameUrl, AdIDs.GameName + "\n" + AdIDs.Description );
		}
		
	}
	
	public void ShowRatePopup()
	{
		Debug.Log("Showing Rate popup");
		
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			jc.CallStatic( "showRatePopup" ,AdIDs.GameName );
		}
	}
	
	public void ShowPromoPopup(string Description)
	{
		Debug.Log("Showing Rate popup");
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			// This hands the Java side GameObjName and the method name "PromoCallBack" as a
			// callback target. Nothing in this class assigns GameObjName, so something outside it
			// must set it.
			jc.CallStatic( "showPromo" ,AdIDs.GameName, GameObjName,"PromoCallBack",Description );
		}
	}
	
	public void ShowToast(string message)
	{
		Debug.Log("Showing Rate popup");
		using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
		{
			jc.CallStatic( "showToastMessage",message);
		}
	}
	#region UnityMethods
	
	/// <summary>
	/// This resets all four flags together, so IsShowingWebview becomes false and the next Back
	/// press opens the exit page or quits.
	/// </summary>
	void unityhideWebView( string str)
	{		
		MonoBehaviour.print("---unityhidewebview---");
		IsMoreGamesShowing = false;
		IsExitShowing = false;
		showWebView = false;
		showExitView = false;
	}
	
	void unityhideGplus(string str)
	{
		MonoBehaviour.print("---unity hide gplus---");
		// Invoke looks these methods up by name after 2 and 2.5 seconds, so renaming HideGplus or
		// ShowGplus breaks these calls without a compile error.
		Invoke("HideGplus",2);
		Invoke("ShowGplus",2.5f);
	}
	
	public void ShowGplus ()
	{
	}
	
	public void HideGplus ()
	{
	}
#endregion


	void Update()
	{
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			MonoBehaviour.print("---pluginTest backSPace pressed");
			using( AndroidJavaClass jc = new AndroidJavaClass( "com.bribevia.moregames.webViewClass" ) )
			{
				
				// The first matching branch wins. With more games open, one Back press hides it.
				// With nothing open and a connection, the next press shows the exit page, and
				// another press hides it. Offline, a press with nothing open quits.
				if(showWebView)
				{
					jc.CallStatic( "hideWebView");
					showWebView = false;
				}
				else if(showExitView)
				{
					jc.CallStatic( "hideWebView");
					showExitView = false;
				}
				else if(OBMENOReadXML.IsInternetAvailable())
				{
					jc.CallStatic( "showWebView", "https://s3.ap-south-1.amazonaws.com/alnevex/24games/html/exit.html", "com.calvivia.archery3d");
					showExitView = true;
					IsExitShowing = true;
				}
				else
					Application.Quit();
			}
		}
	}
	
	void Delay()
	{
		IsExitShowing = false;
	}
	
	/// <summary>
	/// On first access this finds the instance in the scene and caches it. It stays null if no
	/// OBMENOMoreGames object exists.
	/// </summary>
	public static OBMENOMoreGames Instance
	{
		get
		{
			if(_instance == null)
				_instance = FindObjectOfType<OBMENOMoreGames>();
			return _instance;
		}
	}
	public void ShowMoreGames()
	{
		showWebView = true;
		IsMoreGamesShowing = true;
		AndroidCallStatic();
	}
}
