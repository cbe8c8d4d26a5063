using UnityEngine;

public class soundControll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Toggles the global audio pause, but only when the saved soundOnOff value is 0.
	/// </summary>
	public void muteSound(){
		if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			AudioListener.pause = !AudioListener.pause;
		} 

	}
	public void sound_()
	{
		if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			if(AudioListener.pause == true)
			{
				AudioListener.pause = false;
			}
		}
	}
}
