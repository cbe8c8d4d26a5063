/*
 * Moves the first eight children of pillars1 to fan1's current y position while keeping their x
 * and z.
 */
using UnityEngine;
using System.Collections;

public class up_down : MonoBehaviour {
	GameObject animation_1;
	public GameObject fan1;
	float m1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			// A new coroutine starts every frame, so each alignment happens ten seconds after its
			// frame; after that, one alignment runs per frame.
			StartCoroutine (alignPillars ());
	}

	IEnumerator alignPillars()
	{
		yield return new WaitForSeconds (10f);
		animation_1 =GameObject.Find ("pillars1");
		m1 = fan1.transform.position.y;
		
		for(int i = 0 ;i<8 ; i++)
		{
			animation_1.transform.GetChild(i).transform.position = new Vector3 (animation_1.transform.GetChild(i).transform.position.x,m1,animation_1.transform.GetChild(i).transform.position.z);
		}
	}
}
