/*
 * Sets time scale to 1 and spawns each prefab at its matching position. It then gives each spawned
 * object its matching path and plays a numbered walk clip.
 */
using UnityEngine;

public class instantiate_AI : MonoBehaviour {
	public Transform[] path;
	public GameObject[] prefab;
	public Transform[] position;
	private GameObject[] Main_Player;
   public  void Start()
    {
        Time.timeScale = 1.0f;
        Main_Player = new GameObject[prefab.Length];
        // The path, position and prefab arrays share an index, so path and position need at least
        // as many entries as prefab; for i = 2 the clip is walk2.
        for (int i = 0; i < prefab.Length; i++)
        {

            Main_Player[i] = Instantiate(prefab[i], position[i].position, position[i].rotation) as GameObject;
            Main_Player[i].GetComponent<PathFollow>().enabled = true;

            Main_Player[i].GetComponent<PathFollow>().path = path[i].transform;
            Main_Player[i].GetComponent<Animation>().Play("walk"+i.ToString());
        }
    }
}
