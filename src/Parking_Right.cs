/*
 * Sets ParkingTrigger.Isouter_RightCollider while a Player-tagged collider overlaps the right
 * edge, which blocks the parked check until the car leaves it.
 */
using UnityEngine;

public class Parking_Right : MonoBehaviour
{
    public void OnTriggerEnter(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_RightCollider = true;
        }
    }
    public void OnTriggerExit(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_RightCollider = false;
        }
    }
}
