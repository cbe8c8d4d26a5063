/*
 * Sets ParkingTrigger.Isouter_ButtomCollider while a Player-tagged collider overlaps the bottom
 * edge, which blocks the parked check until the car leaves.
 */
using UnityEngine;

public class Parking_Buttom : MonoBehaviour
{
    public void OnTriggerEnter(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_ButtomCollider = true;
        }
    }
    public void OnTriggerExit(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
         ParkingTrigger.Isouter_ButtomCollider = false;
        }
    }
}
