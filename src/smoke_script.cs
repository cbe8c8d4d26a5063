using UnityEngine;

public class smoke_script : MonoBehaviour {
	public ParticleSystem ps;
	// Use this for initialization
	void  Start (){
		ps = GetComponent<ParticleSystem>();

		//make sure we're getting the particle module to be used

		var size = ps.sizeBySpeed;

		//need to enable this too

		size.enabled = true;

		//set the velocity range that the curve will affect

		size.range = new Vector2(0f, 14f);
		//create a curve that will determine the particle scale

		AnimationCurve curve = new AnimationCurve();

		curve.AddKey(.1f, 3f);

		// The curve is scaled by 0.1, so its single key of 3 gives size 0.3 across speeds 0 to 14.
		size.size =  new ParticleSystem.MinMaxCurve(.1f, curve);

	}
}
