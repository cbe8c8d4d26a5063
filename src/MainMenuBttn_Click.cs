/*
 * Drives the main menu. On first launch it fills in default PlayerPrefs values, then applies the
 * saved music volume, the total score and the sound on/off state to the UI. The stored "UINumber"
 * is used as an index into flyingCamera.alltarget to choose the camera view the menu returns to.
 * The reset button wipes all PlayerPrefs and re-initialises this menu, CarSelection and
 * LevelSelection.
 */
using UnityEngine;
using UnityEngine.UI;



public class MainMenuBttn_Click : MonoBehaviour {
	public const float DefaultVolumeLevel = 0.5f;
	public static int TotalScore;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;
	public CarSelection carSelection;
	public LevelSelection levelselection;
	
	public AudioSource bgSound;
	public Flying_Camera flyingCamera;
	public Text score;
	
	void Awake () 
	{
	}
	
	void Start () 
	{
		/*initial sound volume */
		string isLoginOnce = PlayerPrefs.GetString ( "_isLoginOnce" ); 
		
		// Any value other than "True", including the empty string returned on first run, writes
		// the defaults. Setting "car1" to 1 leaves the first car unlocked for CarSelection.
		if( isLoginOnce != "True" )
		{
			PlayerPrefs.SetString ( "_isLoginOnce" , "True" );
			PlayerPrefs.SetFloat ( "SFXVolumeLevel" , 1.0f );
			PlayerPrefs.SetFloat ( "VolumeLevel" , DefaultVolumeLevel );
			PlayerPrefs.SetInt ( "Controller" , 0 );
			PlayerPrefs.SetInt ( "car1" , 1 );
			PlayerPrefs.SetInt ( "car" , 1 );
			PlayerPrefs.SetString ( "AD" , "True" );
			PlayerPrefs.SetInt("soundOnOff",0);//0 for on ,1 for off
		}	
		if( isLoginOnce == "True" )
		{
			
		}

		bgSound.volume = PlayerPrefs.GetFloat ( "VolumeLevel" );
		bgSound.enabled = true;
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		Debug.Log("SCORE_TEXT="+score);
		score.text = "Score : "+TotalScore;
		/*optional sound button function*/
		if(PlayerPrefs.GetInt("soundOnOff")==0)
		{
			if(AudioListener.pause)
			{
				AudioListener.pause = false;
			}
			soudnBttn.overrideSprite = soundBttnTexture[ 0 ];
		}
		else
		{
			AudioListener.pause = true;
			soudnBttn.overrideSprite = soundBttnTexture[ 1 ];
		}
	}

	/*resetting game*/
	public void resetGame()
	{
		// After DeleteAll, "_isLoginOnce" is gone, so Start writes the defaults again before the
		// two ResetGame calls re-read them. Changing this order would make those screens read an
		// empty store.
		PlayerPrefs.DeleteAll();
		Start();
		carSelection.ResetGame();
		levelselection.ResetGame();
	}

	/*on pressing back button warning panels revert to normal*/
	public void warning_cancel()
	{
		// "UINumber" must be a valid index into alltarget.
		flyingCamera.currentMount = flyingCamera.alltarget[PlayerPrefs.GetInt("UINumber")];
	}


	/*optional sound click*/
	public void clickSound()
	{
		
	}

	/*quit app*/
	public void Quit_app()
	{
		Application.Quit();
	}
	void Update () 
	{
		/*reverts on pressing back key*/
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ 
			Debug.Log(PlayerPrefs.GetInt("UINumber"));
			flyingCamera.currentMount = flyingCamera.alltarget[3];
			if(flyingCamera.currentMount!= flyingCamera.alltarget[3])
			{
				
				flyingCamera.currentMount = flyingCamera.alltarget[3]; 
				Debug.Log("valrevio="+flyingCamera.currentMount);
			}
			else
			{
				
				flyingCamera.currentMount = flyingCamera.alltarget[PlayerPrefs.GetInt("UINumber")];
				
			}
			
		}
	}
	

	/*change between sound on and off*/
	public void soundOnOff()
	{
		// The new pause state is saved as 1 for off and 0 for on, which the Start methods of this
		// class and the selection screens apply again.
		AudioListener.pause= !AudioListener.pause;
		if( AudioListener.pause == true )
		{
			soudnBttn.overrideSprite = soundBttnTexture[ 1 ];
			PlayerPrefs.SetInt("soundOnOff",1);
		}
		else
		{
			soudnBttn.overrideSprite = soundBttnTexture[ 0 ];
			PlayerPrefs.SetInt("soundOnOff",0);
		}
	}
	

	public void play () 
	{
		Application.LoadLevel("Vehicleselect");
	}
	

	public void Moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}


	public void setMenuNumber(int i=0)
	{
		// The saved index is later used by warning_cancel and the Escape handler to choose the
		// camera target.
		PlayerPrefs.SetInt("UINumber",i);
	}
	
}
