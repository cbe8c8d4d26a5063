using UnityEngine;

public class activate_smoke : MonoBehaviour {
	public ParticleSystem other;
	// Use this for initialization
	void Start () {
			// Turns on emission of the assigned particle system at start.
			other.GetComponent<ParticleSystem>().enableEmission = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	


	}
}
