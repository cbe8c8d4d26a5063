using UnityEngine;
using System.Collections;

public class addforce : MonoBehaviour 
{
	public float thrust;
	public Rigidbody rb;
	// Use this for initialization
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		

		// ForceMode.VelocityChange ignores mass, so each call adds this velocity directly.
		rb.AddForce (0.5f,0.5f,thrust,ForceMode.VelocityChange);
		StartCoroutine (disableCubeForce ());

	}
	IEnumerator disableCubeForce()
	{
		yield return new WaitForSeconds (.5f);
		GameObject.Find ("Cube").GetComponent<addforce> ().enabled = false;
	}
}
