/*
 * Finds the object tagged bus at start and disables its Animator after thirty seconds, which
 * freezes its animation.
 */
using UnityEngine;
using System.Collections;

public class stop_bus : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

		StartCoroutine (stopBusAnimator());

		

	}
	
	IEnumerator stopBusAnimator()
	{
		// The lookup happens before the wait, so the bus must exist when Start runs.
		GameObject stop_b = GameObject.FindGameObjectWithTag ("bus");


		yield return new WaitForSeconds(30f);
		stop_b.GetComponent<Animator> ().enabled = false;
	}
}
