using UnityEngine;

public class down_up : MonoBehaviour {
	GameObject animation_;
	public GameObject fan;
	float m;
	// Use this for initialization
	void Start () {
		animation_ =GameObject.Find ("pillars");

	
	}
	
	// Update is called once per frame
	void Update () 
	{
		m = fan.transform.position.y;

	
		// Needs at least 11 children under pillars; each copies the fan's y and keeps its own x
		// and z.
		for(int i = 0 ;i<11 ; i++)
		{
			animation_.transform.GetChild(i).transform.position = new Vector3 (animation_.transform.GetChild(i).transform.position.x,m,animation_.transform.GetChild(i).transform.position.z);
		}
	}
}
