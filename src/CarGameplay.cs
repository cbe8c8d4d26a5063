using UnityEngine;
using System.Collections;

/// <summary>
/// Player-car collision handler that forwards crashes and checkpoint triggers to the scene's
/// GamePlay.
/// </summary>
public class CarGameplay : MonoBehaviour {

	GamePlay player_State;
	private bool gamestart;
	public AudioSource bo;
	// Use this for initialization
	void Start () 
	{
		gamestart=false;
		player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
		StartCoroutine (enableCheckpoints());
	}
	
	void OnTriggerEnter(Collider collider) 
	{
		// Checkpoints are ignored for the first second (see enableCheckpoints) so triggers touched while
		// spawning do not become the reset point.
		if(collider.gameObject.tag == "lastPosition" && gamestart)
		{
		    Debug.Log(collider.gameObject.tag);
			// Stores the respawn pose used by GamePlay.resetPostion.
			player_State.lastPostionObject=collider.gameObject;
			player_State.newPostion=transform.position;
			player_State.newRotaion=transform.eulerAngles;
		}

	}
	void OnTriggerExit(Collider collider)
	{
	}
	

	void OnCollisionEnter(Collision collision)
	{
		if( GamePlay.GameStart)
		{
			// Only impacts faster than 5 units/s cost health, and the damage equals that speed,
			// e.g. a hit at 12 takes 12 life.
			if(collision.relativeVelocity.magnitude>5)
			{
				
				if(collision.gameObject.tag!="jumper" && collision.gameObject.tag!="bus"
				   && collision.gameObject.tag!="road")
				{ 
					StartCoroutine(player_State.collisioneffect(collision.relativeVelocity.magnitude));
					bo.Play();
					Handheld.Vibrate();
				}
			}
		}
	}
	
	/// <summary>
	/// Opens checkpoints one second after the start.
	/// </summary>
	public IEnumerator enableCheckpoints()
	{
		yield return new WaitForSeconds(1);
		gamestart=true;
	}
}
