/*
 * Builds the level grid from the children of btnContainer, one button per level. It enables
 * buttons up to the level saved for the car stored in "car", and only five buttons are shown at a
 * time. LevelNumber is the index of the first child on the current page, and the arrow buttons
 * move it in steps of 5. Pressing a level button saves its number in "CurrentLevel" and loads the
 * Level1 scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	
public	Image btnContainer;
public	float smooth;
private int LevelNumber;
public	Sprite[]ExtraTexture;
public	GameObject	STAGE1;
public	GameObject	STAGE2;
public	GameObject	STAGE3;
public	static int LevelCompleted;
public float minSwipeDistY;
public float minSwipeDistX;

	private Vector2 startPos;

	int carNumber;
	
	void Start () 
	{
		LevelNumber=0;
		carNumber= PlayerPrefs.GetInt("car");
		int colorNumber =0;
		// Child 0 is not touched here. The unlock loops below enable children 0 through the saved
		// level.
		for(int i=1;i<btnContainer.transform.childCount;i++)
		{
			btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
		}
		
		if(carNumber== 1)
		{
			// The loop bound is inclusive: a saved "Car1Level" of 4 enables children 0..4, which
			// are levels 1–5. Only for car 1, STAGE1 opens once child 5 (level 6) is enabled,
			// STAGE2 at child 10 and STAGE3 at child 15.
			for(int i=0;i<=PlayerPrefs.GetInt ( "Car1Level" );i++)
			{
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
				
				if(  btnContainer.gameObject.transform.GetChild (5).GetComponent < Button > ().interactable == true)
				{
					Debug.Log("valrevio");
					Debug.Log(STAGE1);
					STAGE1.GetComponent<Button>().interactable = true;
					if(btnContainer.gameObject.transform.GetChild(10).GetComponent<Button>().interactable==true)
					{
						STAGE2.GetComponent<Button>().interactable = true;
						if(btnContainer.gameObject.transform.GetChild(15).GetComponent<Button>().interactable==true)
						{
							STAGE3.GetComponent<Button>().interactable = true;
						}
					}
				}
				else
				{
					STAGE1.GetComponent<Button>().interactable = false;
					STAGE2.GetComponent<Button>().interactable = false;
					STAGE3.GetComponent<Button>().interactable = false;
				}
				
			}
			
			
			
		}
		
		else if(carNumber == 2)
		{
			
			
			for(int i=0;i<=PlayerPrefs.GetInt ( "Car2Level" );i++)
			{
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
				
			}
			
			
		}
		else if(carNumber == 3)
		{
			
			
			for(int i=0;i<=PlayerPrefs.GetInt ( "Car3Level" );i++)
			{
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
				print("car3="+PlayerPrefs.GetInt ( "Car3Level" ));
			}
			
			
		}
		
		for(int i=0;i<btnContainer.gameObject.transform.childCount;i++)
		{
			if(colorNumber==5)
			{
				colorNumber=0;
			}
			else
			{
				colorNumber++;
			}
			if(i>=10)
			{
				
			}
			
			
			
			// Each button's label is its child index plus one, written to the button's first child
			// Text.
			btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = string.Empty+(i+1);
		}
		
		/*optional function for sound button*/
		
		if(PlayerPrefs.GetInt("soundOnOff")==0)
		{
			if(AudioListener.pause)
			{
				AudioListener.pause = false;
			}
		}
		
		levelBttn();
		
	}
	
	
	void levelBttn(int level=0)
	{
		
		// All buttons are hidden first, then the five from LevelNumber are shown. For example,
		// LevelNumber 10 shows children 10..14, which are levels 11–15.
		for(int j=0;j<btnContainer.gameObject.transform.childCount;j++)
		{
			
			btnContainer.gameObject.transform.GetChild(j).gameObject.SetActive(false);
			
		}
		for(int i=LevelNumber;i<LevelNumber+5;i++)
		{
			// The container needs at least LevelNumber+5 children.
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
		
	}
	
	
	void Update () 
	{
		
		if(Input.GetKeyDown(KeyCode.Escape)){ 
			
			
		}
		
		if( Input.touchCount > 0 ){
			
			
			// Only the first touch is tracked: its start position is stored at Began and compared
			// at Ended.
			Touch touch = Input.touches[0];
			switch(  touch.phase )
			{
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			case TouchPhase.Ended:
				float swipeDistVertical = (new Vector3(0, touch. position .y ,0) - new Vector3(0, startPos.y, 0)).magnitude;
				
				
				break; 
			}
			
		}
		
		
	}
	
	public void levelLoad( UnityEngine.EventSystems.BaseEventData eventData )
	{
		// Nothing happens when no object is selected.
		if( eventData.selectedObject==null )return;
		string buttonName = eventData.selectedObject.name;
		string[] nameParts = buttonName.Split('_');

		// The level number is the part of the button's name before the first underscore, so "7_x"
		// gives 7. int.Parse throws if that part is not a number.
		int levelNumber =int.Parse( nameParts[0] );

		PlayerPrefs.SetInt("UINumber", 0);
		PlayerPrefs.SetInt("CurrentLevel",levelNumber);
		Application.LoadLevel("Level1");
		
	}
	
	void changeStat()
	{
		
		
	}
	

	
	

	
	public void left_bttn()
	{
		
		// LevelNumber stays at 0, 5, 10 or 15, so there are four pages of five levels.
		if (LevelNumber>0) 
		{
			LevelNumber-=5;
			levelBttn(1);
			Debug.Log("left_bttn");
			
			
			
		}
		
	}
	
	public void right_bttn()
	{
		
		if (LevelNumber<15) 
		{
			LevelNumber+=5;
			levelBttn(2);
			Debug.Log("right_bttn");
			
			
		}
		
	}
	
	public void LevelSelection_Back()
	{
		Debug.Log("Load Velect Selection Screen");
		Application.LoadLevel("Vehicleselect");
		
		
	}
	public void ResetGame()
	{
		// Running Start again resets the page to 0 and re-reads "car" and that car's saved level.
		this.Start();
	}
	
}
