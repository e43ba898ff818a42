/*
 * Clears two popup flags, counts this scene's starts in PlayerPrefs, then loads MenuPage after
 * twelve seconds.
 */
using UnityEngine;
using System.Collections;

public class AutoLoadMenuScene : MonoBehaviour {

	void Start () {
		PlayerPrefs.SetInt ("SharkLevelPopup", 0);
		PlayerPrefs.SetInt ("RatePopup",0);
		// The first start stores 1 and each later start adds 1, so the third start stores 3.
		if (!PlayerPrefs.HasKey ("SceneLoadCount")) {
			PlayerPrefs.SetInt ("SceneLoadCount",1);
		}else if(PlayerPrefs.HasKey("SceneLoadCount")){
			PlayerPrefs.SetInt ("SceneLoadCount",PlayerPrefs.GetInt ("SceneLoadCount") + 1);
		}
		StartCoroutine(LoadMenuScene (12.0f));
	}

	IEnumerator LoadMenuScene(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("MenuPage");
	}
}
