/*
 * Detects a finished park and plays the level-complete sequence. Each instance tracks its own
 * inner trigger, and four static outer flags are set by the Parking_Top, Parking_Buttom,
 * Parking_Left and Parking_Right scripts. Each frame, Update checks that the car is inside the
 * inner zone and touching none of the outer zones. It then checks that the car is stopped and that
 * a forward raycast hits ParkedoutTopTrigger. If all of that holds, the levelComplete coroutine
 * recolors the bay, shows the timer images and, after three seconds, reports completion to
 * GamePlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingTrigger : MonoBehaviour {
    public AudioSource level_complete_sound;
    /// <summary>
    /// The outer flags are static so the separate edge scripts can set them, which means every
    /// ParkingTrigger instance reads the same four values.
    /// </summary>
    public static bool Isouter_topCollider;
    public static bool Isouter_ButtomCollider;
    public static bool Isouter_LeftCollider;
    public static bool Isouter_RightCollider;
    public bool IsinnerCollider;
    /// <summary>
    /// PlayerCar is static and not assigned here, yet Update dereferences it once the inner flag is
    /// set, so it must be set before the car enters.
    /// </summary>
    public static GameObject PlayerCar;

    /// <summary>
    /// parked is static and keeps levelComplete from starting again on later frames while the car
    /// stays still.
    /// </summary>
    public static bool parked;
    bool vehicleStoped;
    bool vehicleStoped2;
    Transform bg;

    public Image timer;
    public Image timer1;

    public Image white;
    public Image white1;

    GamePlay parking;
    // Use this for initialization
    void Start () {
        IsinnerCollider = false;
        Isouter_topCollider = false;
        Isouter_ButtomCollider = false;
        Isouter_LeftCollider = false;
        Isouter_RightCollider = false;
        parking = ((GamePlay)FindObjectOfType(typeof(GamePlay)));
        parked = false;
        // bg is the first child of this object's parent, and it is the renderer recolored on exit
        // and during completion.
        bg = gameObject.transform.parent.gameObject.transform.GetChild(0);
    }
	
	// Update is called once per frame
	void Update () {
        if (IsinnerCollider && !Isouter_topCollider && !Isouter_ButtomCollider && !Isouter_LeftCollider && !Isouter_RightCollider)
        {
            // A speed under 0.01 counts as stopped.
            if (PlayerCar.GetComponent<Rigidbody>().velocity.magnitude < 0.01f)
            {

                Vector3 forward = PlayerCar.transform.TransformDirection(Vector3.forward);
                RaycastHit hit;
              
                Debug.Log(Physics.Raycast(PlayerCar.transform.position, forward, out hit, 100));
                // The ray runs along the car's forward axis for up to 100 units, so the car must
                // both sit in the bay and face the object named ParkedoutTopTrigger.
                if (Physics.Raycast(PlayerCar.transform.position, forward, out hit, 100))
                {
                    Debug.Log(hit.collider.gameObject.name);
                    if (hit.collider.gameObject.name == "ParkedoutTopTrigger"&&!parked)
                    {
                        Debug.Log("Parked");
                        parked = true;
                        if (parked)
                        {
                            StartCoroutine(levelComplete());
                        }
                    }

                }

            }
            
        }
    }
    /// <summary>
    /// Only colliders tagged Player change the inner flag.
    /// </summary>
    public void OnTriggerEnter(Collider ParkingArea)
    {       
        if (ParkingArea.gameObject.tag == "Player")
        {
            IsinnerCollider = true;
            Debug.Log(ParkingArea.gameObject.tag);
        }
    }
    public void OnTriggerExit(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Player")
        {
            IsinnerCollider = false;
            bg.GetComponent<Renderer>().material.color = Color.yellow;
            Debug.Log("carExit");
        }
    }
    /// <summary>
    /// Each color step waits one second, so completion is reported about three seconds after
    /// parking.
    /// </summary>
    IEnumerator levelComplete()
    {
        level_complete_sound.Play();
        
        bg.GetComponent<Renderer>().material.color = new Color32(102,255,255,255);//blue
        this.timer.GetComponent<Image>().enabled = true;
            timer1.GetComponent<Image>().enabled = true;
                  white.GetComponent<Image>().enabled = true;
        white1.GetComponent<Image>().enabled = true;
            this.timer.GetComponent<Animator>().enabled = true;
                timer1.GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(1f);
        bg.GetComponent<Renderer>().material.color = new Color32(255, 255, 51,255);//yellow
        yield return new WaitForSeconds(1f);
        bg.GetComponent<Renderer>().material.color = new Color32(51, 255, 51, 255);//green
        yield return new WaitForSeconds(1f);
        // Completion is reported only while GamePlay.GameStart is true; otherwise parked stays
        // true and this check does not start the coroutine again.
        if (GamePlay.GameStart)
        {
  
            Debug.Log("enemyDown ");
  
            parking.enemyDown();
    
            parking.LeveComplete();
       
            parked = false;
        
            // Deactivating the parent turns off the whole bay, including this trigger.
            gameObject.transform.parent.gameObject.SetActive(false);
        }


    }
}
