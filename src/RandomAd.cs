/*
 * Start clears the static AdLoaded flag, and the next Update puts one random sprite from AdList on
 * this object's Image. Because the flag is static, all instances share it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RandomAd : MonoBehaviour {

	public Sprite[] AdList;
	public static int AdNumber;
	public static bool AdLoaded;

	private int randomNumber;
	private int nextValue;
	bool newValue;

	// Use this for initialization
	void Start () {

		AdLoaded = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if(!AdLoaded)
		{
			loadAd();
		}

	}

	void loadAd()
	{

		// The integer Range excludes its upper bound, giving an index from 0 to Length-1; with an
		// empty AdList there is no valid index.
		AdNumber = UnityEngine.Random.Range (0, AdList.Length);

		this.gameObject.GetComponent<Image> ().overrideSprite = AdList [AdNumber];

		AdLoaded = true;
	}
}
