/*
 * Switches between a list of four stages and a detail view. show, show2 and show3 each hide all
 * four stages and the main back object, show btn, and reveal backone, backtwo or backthree
 * respectively. back1 reverses this by showing the stages and back again and hiding btn.
 */
using UnityEngine;

public class stage : MonoBehaviour {
	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;
	public GameObject stage4;
	public GameObject btn;
	public GameObject back;
	public GameObject backone;
	public GameObject backtwo;
	public GameObject backthree;

	// Use this for initialization
	void Start () {
	
	}
	public void show() {
		stage1.SetActive (false);
		stage2.SetActive (false);
		stage3.SetActive (false);
		stage4.SetActive (false);
		btn.SetActive(true);
		back.SetActive (false);
		backone.SetActive (true);
	}
	public void show2() {
		stage1.SetActive (false);
		stage2.SetActive (false);
		stage3.SetActive (false);
		stage4.SetActive (false);
		btn.SetActive(true);
		back.SetActive (false);
		backtwo.SetActive (true);
	}
	public void show3() {
		stage1.SetActive (false);
		stage2.SetActive (false);
		stage3.SetActive (false);
		stage4.SetActive (false);
		btn.SetActive(true);
		back.SetActive (false);
		backthree.SetActive (true);
	}

	/// <summary>
	/// back1 hides all three detail back objects, so it undoes whichever show method ran.
	/// </summary>
	public void back1()
	{
		stage1.SetActive (true);
		btn.SetActive(false);
		back.SetActive (true);
		backone.SetActive (false);
		backtwo.SetActive (false);
		backthree.SetActive (false);
		stage2.SetActive (true);
		stage3.SetActive (true);
		stage4.SetActive (true);
		
	}
}
