/*
 * Each frame eases the camera toward a mount transform; at start it shows only the canvas whose
 * index was saved under "UINumber" and picks the matching mount.
 */
using UnityEngine;

public class Flying_Camera : MonoBehaviour {

	public Transform currentMount;
	public Transform[] alltarget;
	public int currentTarget;
	public GameObject[] allcanvas;
	public float speedFactor = 0.1f;

	
	void Start ()
	{
		currentTarget = PlayerPrefs.GetInt("UINumber");
     
        Debug.Log(currentTarget);

	    for (int i=0;i<allcanvas.Length;i++)
	    {
	        allcanvas[i].SetActive(false);
	    }

	    allcanvas[currentTarget].SetActive(true);
        // Index 0 keeps the mount assigned in the Inspector.
        if(currentTarget==1)
		{
			currentMount=alltarget[1];
		}
		else if(currentTarget==2)
		{
			currentMount=alltarget[2];
		}
		else if(currentTarget==3)
		{
			currentMount=alltarget[3];
		}

	}
	void Update()
	{
		// With the default 0.1, each frame covers a tenth of the remaining gap.
		transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);

	}
	
	public void setMount(Transform newMount)
	{
		currentMount = newMount;
	}


}
