using UnityEngine;

public class rotate : MonoBehaviour {
	GameObject animation_;
	public GameObject fan;
	// Use this for initialization
	void Start () {
		animation_ =GameObject.Find ("animation");

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// All 25 children of animation copy the fan's rotation every frame.
		for(int i = 0 ;i<25 ; i++)
		{
			animation_.transform.GetChild(i).transform.rotation = fan.transform.rotation;
		}
	}
}
