/*
 * Exposes one public method that plays the assigned AudioSource ob.
 */
using UnityEngine;

public class button_click : MonoBehaviour {
	public AudioSource ob;
	public void valrevio()
	{
		ob.Play ();
	}
}
