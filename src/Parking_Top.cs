/*
 * Sets ParkingTrigger.Isouter_topCollider while a Player-tagged collider overlaps the top edge, so
 * the car cannot count as parked during that overlap.
 */
using UnityEngine;

public class Parking_Top : MonoBehaviour

{
    public void OnTriggerEnter(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_topCollider = true;
        }
    }
    public void OnTriggerExit(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_topCollider = false;
        }
    }
}
