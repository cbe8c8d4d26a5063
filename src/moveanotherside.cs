/*
 * Prints a console message when a Player-tagged object collides with this object.
 */
using UnityEngine;

public class moveanotherside : MonoBehaviour {

	void OnCollisionEnter (Collision player)
	{
	
		if(player.gameObject.tag == "Player")
		{

			print ("valrevio");
		}
	}
}
