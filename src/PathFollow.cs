using UnityEngine;

/// <summary>
/// Moves toward each child of path in turn, looping forward or backward through them.
/// </summary>
public class PathFollow : MonoBehaviour {
	// the path to follow
	public Transform path;
	public float speed = 1f;
	//the node that this object has reached
	public int currentPoint;
	//the speed at which this object rotates to face it's heading
	public float rspeed = 1f;
	//the distance that must be covered to consider the object reached it's destination
	public float reachDist = 1f;
	public enum rotateTOObject{
		yes,
		no

	};
	public enum direction{
		Forward,
		Backward

	};
	public rotateTOObject rotateOrNot;
	public direction PlayerDirection;

	// Use this for initialization
	void Start () {
		// The path markers are hidden but still serve as waypoints.
		for(int i = 0 ; i < path.childCount;i++)
		{

			path.GetChild(i).GetComponent<Renderer>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//get the distance from this object to the next point
		float dist = Vector3.Distance(path.GetChild(currentPoint).transform.position, transform.position);
		//move the object towards the point
		transform.position = Vector3.MoveTowards(transform.position,path.GetChild(currentPoint).transform.position, Time.deltaTime * speed);
		//rotate it to look in the heading direction
		Vector3 heading = path.GetChild(currentPoint).transform.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(heading);
		Quaternion cRot = transform.rotation;
		// Position still follows the path when rotation is off.
		if (rotateOrNot == rotateTOObject.yes)
			transform.rotation = Quaternion.Slerp (cRot, rotation, Time.deltaTime * rspeed); 
		//check if the distance is less a certain amount and switch to next points
		         
		if(dist <= reachDist)
		{
			
			// Forward wraps past the last child to 0: with 5 children, point 4 goes to 0.
			if(PlayerDirection == direction.Forward)
				currentPoint = (currentPoint + 1) % path.childCount;
			else if(PlayerDirection == direction.Backward)
			{
				// Backward wraps from 0 to the last child.
				if(currentPoint > 0)
					currentPoint--;
				else
					currentPoint = path.childCount - 1;
			}

		}
	}
}
