/*
 * Shows a popup of up to six clickable icons that a dedicated camera renders.
 * OBMENOAdsManager.InstantiatePopupAd copies textures and URLs into the public fields and then
 * calls SetPositions. Start calls SetPositions again, so the values show either way. Each frame,
 * Update casts a ray from the first touch through PopupCamera and opens the URL paired with the
 * icon it hits.
 */
using UnityEngine;

public class OBMENOPopupAd : MonoBehaviour 
{

	#region Variables

	/// <summary>
	/// Update uses this camera for ray casting, and SetPositions reads its size and aspect from it.
	/// It must be assigned, or both methods throw.
	/// </summary>
	public Camera PopupCamera;
	public GameObject LeftIcon;
	public GameObject RightIcon;
	public GameObject MoreGames;

	public GameObject LeftICon1;
	public GameObject RightICon1;
	public GameObject MoreGames1;

	[HideInInspector]
	public string LeftURL;
	[HideInInspector]
	public string RightURL;
	[HideInInspector]
	public string thirdURL;

	[HideInInspector]
	public string Left1URL;
	[HideInInspector]
	public string Right1URL;
	[HideInInspector]
	public string third1URL;

	/// <summary>
	/// InstantiatePopupAd fills this from OBMENOAdsManager's MoreGamesPackageName.
	/// </summary>
	[HideInInspector]
	public string PublisherName;

	/// <summary>
	/// A null texture leaves that icon's current material texture in place, because SetPositions
	/// skips nulls.
	/// </summary>
	public Texture2D LeftIconTexture;
	public Texture2D RightIconTexture;
	public Texture2D MoreGamesIconTexture;

	public Texture2D LeftIcon1Texture;
	public Texture2D RightIcon1Texture;
	public Texture2D MoreGamesIcon1Texture;

	Ray ray;
	RaycastHit hit;
	Vector3 touchPosition;

	[HideInInspector]
	public float offSet = 0.25f;

	float height;
	float width;

	string moreGamesURL = "market://details?id={0}";

	#endregion

	// Use this for initialization
	void Start () 
	{
		// Runs again after OBMENOAdsManager sets the textures and URLs, so icons set after Start
		// still show.
		SetPositions ();
	}
	
	// Update is called once per frame
	void Update () 
	{

		// The touch position aims the ray, but a URL opens only when GetMouseButtonDown(0) is true
		// in the same frame. Unity's touch-to-mouse simulation reports that for a touch that
		// begins that frame.
		if(Input.touchCount > 0)
		{
			touchPosition = Input.GetTouch(0).position;
			ray = PopupCamera.ScreenPointToRay (touchPosition );
			
			if(Physics.Raycast(ray, out hit))
			{
				if(Input.GetMouseButtonDown(0))
				{
					// The match is on the exact GameObject, so the collider must sit on the icon
					// object itself. A hit on a child collider matches no branch.
					if(hit.collider.gameObject == LeftIcon)
					{
						Application.OpenURL(LeftURL);
						Debug.Log("URL : " + LeftURL);
					}
					else if(hit.collider.gameObject == RightIcon)
					{
						Application.OpenURL(RightURL);
						Debug.Log("URL : " + RightURL);
					}
					else if(hit.collider.gameObject == MoreGames)
					{
						Debug.Log("URL : " + thirdURL);
						Application.OpenURL(thirdURL);
					}
					else if(hit.collider.gameObject == RightICon1)
					{
						Debug.Log("URL : " + Right1URL);
						Application.OpenURL(Right1URL);
					}
					else if(hit.collider.gameObject == MoreGames1)
					{
						Debug.Log("URL : " + third1URL);
						Application.OpenURL(third1URL);
					}
					else if(hit.collider.gameObject == LeftICon1)
					{
						Debug.Log("URL : " + Left1URL);
						Application.OpenURL(Left1URL);
					}
				}
			}

		}
	}

	public void SetPositions ()
	{
		//setup screen offset
		height = PopupCamera.orthographicSize * 2;
		width = PopupCamera.aspect * height;

		//Set Texture
		if(LeftIconTexture != null)
		{
		// Accessing .material creates a per-renderer material instance, so this texture change
		// affects only this icon.
		LeftIcon.GetComponent<Renderer>().material.mainTexture = LeftIconTexture;
		}
		if(RightIconTexture != null)
		{
		RightIcon.GetComponent<Renderer>().material.mainTexture = RightIconTexture;
		}
		if(MoreGamesIconTexture != null)
		{
		MoreGames.GetComponent<Renderer>().material.mainTexture = MoreGamesIconTexture;
		}
		
		// The second row of icons follows the same rule, keeping its own texture when the incoming
		// one is null.
		if(LeftIcon1Texture != null)
		{
			LeftICon1.GetComponent<Renderer>().material.mainTexture = LeftIcon1Texture;
		}
		if(RightIcon1Texture != null)
		{
			RightICon1.GetComponent<Renderer>().material.mainTexture = RightIcon1Texture;
		}
		if(MoreGamesIcon1Texture != null)
		{
			Debug.Log("MoreGamesIcon1Texture" + MoreGamesIcon1Texture);
			MoreGames1.GetComponent<Renderer>().material.mainTexture = MoreGamesIcon1Texture;
		}
	}



}
