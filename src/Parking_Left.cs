/*
 * Sets ParkingTrigger.Isouter_LeftCollider while a Player-tagged collider overlaps the left edge,
 * so the car cannot count as parked until it clears it.
 */
using UnityEngine;

public class Parking_Left : MonoBehaviour
{
    public void OnTriggerEnter(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_LeftCollider = true;
        }
    }
    public void OnTriggerExit(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_LeftCollider = false;
        }
    }
}
