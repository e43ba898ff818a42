/*
 * Runs a menu ad from touch input. Each frame it shows one of two close buttons based on the
 * PlayerPrefs "displayed" flag. While the ads manager shows its more-games or exit view, it
 * ignores input. Otherwise it raycasts the first touch to open the market link or hide this
 * object.
 */
using UnityEngine;

public class MenuAdButtonHandler : MonoBehaviour {
	public Camera MainCamera;
	public GameObject MenuAd;
	public GameObject CloseButton, CloseButton1;
	Ray ray;
	RaycastHit hit;
	Vector3 touchPosition;

	void Start(){
		if (!MainCamera) {
			MainCamera=Camera.main;
		}
	}
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("displayed") == 0) {
			CloseButton.SetActive (true);
			CloseButton1.SetActive (false);
		} else {
			CloseButton.SetActive (false);
			CloseButton1.SetActive (true);
		}
		if (OBMENOAdsManager.Instance.IsMoreGamesShowing || OBMENOAdsManager.Instance.IsExitShowing) {
			return;
		}
		if (Input.touchCount > 0) {
			touchPosition = Input.GetTouch(0).position;
			ray = MainCamera.ScreenPointToRay (touchPosition);
			if (Physics.Raycast (ray,out hit)) {
				// A touch and a mouse-down must both occur in the same frame. Any hit collider
				// sets displayed to 1, so CloseButton1 replaces CloseButton from the next frame.
				if (Input.GetMouseButtonDown(0)) {
					PlayerPrefs.SetInt ("displayed", 1);
					if (hit.collider.gameObject == MenuAd) {
						BribeviaDebug.Log ("MenuAd Clicked");
						OBMENOAdsManager.Instance.LoadMarketURL ();
					}else if (hit.collider.gameObject == CloseButton) {
						BribeviaDebug.Log ("Closed Menu Ad");
						gameObject.SetActive(false);
						
						// Only the first close button also tells the ads manager to close the menu
						// ad.
						OBMENOAdsManager.Instance.CloseMenuAd();
					}else if (hit.collider.gameObject == CloseButton1) {
						BribeviaDebug.Log ("Closed Menu Ad");
						gameObject.SetActive(false);
						
					}
				}
			}
		}
	}
}
