/*
 * Colors this object's material red at start and then scrolls its main texture diagonally every
 * frame.
 */
using UnityEngine;

public class Parking_box : MonoBehaviour {

    public Renderer rend;

    public float scrollSpeed = 0.5f;

    void Start()
    {
        rend = GetComponent<Renderer>();
		GetComponent<Renderer>().material.color = new Color32(255,0,0,255);

    }

    void Update()
    {
        // The offset grows with elapsed time; at scrollSpeed 0.5, after 4 seconds it is 2,
        // shifting the texture by (-2, -2).
        float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (-1f * offset, -1f * offset));
       
    }
}
