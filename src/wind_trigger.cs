/*
 * Handles a pickup when any collider enters. On the first entry it adds ten seconds to
 * timer.timeLeft; it also enables its AudioSource and shows timeP. After one second it destroys
 * timeP and time_P_old and disables its BoxCollider.
 */
using UnityEngine;
using System.Collections;

public class wind_trigger : MonoBehaviour {
    [SerializeField]
    public GameObject timeP;
    [SerializeField]
    public GameObject time_P_old;
    int i ;
	// Use this for initialization
	void Start () {
        
	
	}
	void OnTriggerEnter(Collider player)
    {
        addTimeOnce();
        ((AudioSource)transform.GetComponent(typeof(AudioSource))).enabled = true;
        timeP.SetActive(true);
        StartCoroutine(removePickup());

    }
    IEnumerator removePickup()
    {
        yield return new WaitForSeconds(1f);

        Destroy(timeP);

        Destroy(time_P_old);

        ((BoxCollider)transform.GetComponent(typeof(BoxCollider))).enabled = false;

    }

    void addTimeOnce()
    {
        // i starts at 0, so only the first entry adds time; any later entry before the collider is
        // disabled destroys the object named Power instead.
        if (i == 0)
        {
            timer.timeLeft += 10.0f;
            i++;
        }
        else
        {
            Destroy(GameObject.Find("Power"));
        }
       
    }
}
