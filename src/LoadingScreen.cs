/*
 * Stays alive across scene loads and draws a full-screen texture whenever
 * Application.isLoadingLevel is true.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

public	Texture loadingTexture;
bool  loading = true ;


void  Awake(){
		PlayerPrefs.SetInt("UINumber", 0);
		DontDestroyOnLoad(gameObject);

	
}


void  Update (){
	if(Application.isLoadingLevel){
		loading = true;
	}else{
		loading = false;
	}
}


void  OnGUI (){
	if(loading){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadingTexture);
	}
}


}
