/*
 * Runs the vehicle picker: it reads the coin total and the per-car unlock flags ("car1".."car3")
 * from PlayerPrefs and keeps the chosen car in the static carNumber, which is always 1..3 when
 * changed through the arrow buttons. Arrow and bus buttons change carNumber, point the main
 * camera's Flying_Camera at the ship tagged for that car and call checkLockIcon to redraw the
 * screen. Buying spends coins and writes the unlock flag. Driving stores the chosen car in "car"
 * and restarts LevelSelection so it unlocks the levels saved for that car. Each frame the four
 * spec bars ease toward that car's target widths.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	public GameObject _Camera ;
	public float smooth;
	bool cnt;

	public static string  player_car ;
	public static int carNumber;
	public Text TotalCoin;
	public Text insufficient;
	public Image[] lockIcon;
	public Sprite[]performanceSprite;
	public Image performanceImage;
	public Button buy;
	public GameObject[] CostText;
	public GameObject[] BuyText;
	private Vector3 newPosition;
	public GameObject prev;
	public GameObject next;
	int totalCoins;
	public Sprite[]car;
	public Image car_;
	public GameObject storePanel;
	public Image[]specs;
	/// <summary>
	/// Indexed by carNumber (1..3), so index 0 is never read. 1 means unlocked. loadGameData
	/// overwrites entries 1..3 from PlayerPrefs.
	/// </summary>
	int[] iconOnOff = { 0, 1, 1, 1};
	/// <summary>
	/// Also indexed by carNumber: car 1 is free, car 2 costs 2000 and car 3 costs 5000.
	/// </summary>
	int[] price = { 0, 0, 2000, 5000};
	/// <summary>
	/// One row per car (row carNumber-1) and one column per spec bar; the values are target widths
	/// for each bar's sizeDelta.x.
	/// </summary>
	public int[,] specsSize={ { -50,-60,-80,-60},{-40,-50,-70,-30},{-35,-30,-50,-10}};


	void Awake () {
	}

	public void Start()
	{
		totalCoins=PlayerPrefs.GetInt("Coin");//getting total coins
		loadGameData();
		TotalCoin.text = totalCoins+"";
		// carNumber must be set before checkLockIcon, which indexes performanceSprite and car with
		// carNumber-1.
		carNumber=1;
		checkLockIcon();
		/*optional function for sound button*/
		if(PlayerPrefs.GetInt("soundOnOff")==0)
		{
			if(AudioListener.pause)
			{
				AudioListener.pause = false;
			}
		}
	}


	void Update () 
	{
		changeStat();
		
		if(Input.GetKeyDown(KeyCode.Escape)){ 
			
			
			
		}
	}

	/*getting car lock status 0 locked and 1 unlocked*/
	void loadGameData()
	{
		iconOnOff[1] = PlayerPrefs.GetInt("car1");
		iconOnOff[2] = PlayerPrefs.GetInt("car2");
		iconOnOff[3] = PlayerPrefs.GetInt("car3");
		
	}

	/*smoothly changing specs of car vs*/
	void changeStat()
	{
		// A Lerp with t = Time.deltaTime moves each bar by a fraction of the remaining gap every
		// frame, so it slows as it nears the target. For example, at 60 fps a bar at -50 heading
		// to -40 moves about 10 × 0.0167 ≈ 0.17 in one frame.
		float s1 = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x,specsSize[carNumber-1,0],1 * Time.deltaTime);
		float s2 = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x,specsSize[carNumber-1,1],1 * Time.deltaTime);
		float s3 = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x,specsSize[carNumber-1,2],1 * Time.deltaTime);
		float s4 = Mathf.Lerp(specs[3].rectTransform.sizeDelta.x,specsSize[carNumber-1,3],1 * Time.deltaTime);
		
		specs[0].rectTransform.sizeDelta = new Vector2(s1, specs[0].rectTransform.sizeDelta.y);
		specs[1].rectTransform.sizeDelta = new Vector2(s2, specs[1].rectTransform.sizeDelta.y);
		specs[2].rectTransform.sizeDelta = new Vector2(s3, specs[2].rectTransform.sizeDelta.y);
		specs[3].rectTransform.sizeDelta = new Vector2(s4, specs[3].rectTransform.sizeDelta.y);
		
	}

	/*switching cars to left*/
	public void left_bttn()
	{
		
		// Keeps carNumber at 1 or more; checkLockIcon also disables the prev button at car 1.
		if (carNumber>1) 
		{
			carNumber--;
			checkLockIcon();//check icons
			if(carNumber==1)
			{
				
				// The camera is moved to the ship whose tag matches the new car number.
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship1");//Ship1
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
				
			}
			if(carNumber==2)
			{
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship2");//Ship2
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
			}
			if(carNumber==3)
			{
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship3");//Ship3
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
			}
			
			
		}
		
	}

	public void store()
	{
		
	}
	/*switches bus ships*/
	public void busselection(int busNumber)
	{
		// Nothing checks the range here, so busNumber must be 1..3 for checkLockIcon's array
		// lookups. This path also leaves the camera mount unchanged.
		carNumber = busNumber;
		checkLockIcon();
		
	}

	/*start driving*/
	public void Drive_bttn()
	{
		// "car" is written only when the shown car is unlocked. For a locked car, the value saved
		// earlier stays and LevelSelection is still reset below.
		if(carNumber == 1 && iconOnOff[carNumber] ==1)
		{
			
			PlayerPrefs.SetInt("car",1);
			
		}
		
		
		if(carNumber == 2 && iconOnOff[carNumber] ==1)
		{
			PlayerPrefs.SetInt("car",2);
			Debug.Log("car_s"+car);
			
		}
		
		
		if(carNumber == 3 && iconOnOff[carNumber] ==1)
		{
			PlayerPrefs.SetInt("car",3);
		}
		
		
		
		// LevelSelection.Start reads "car" to choose which level buttons to enable, so the
		// PlayerPrefs writes above must happen before this reset.
		LevelSelection levelselection = (LevelSelection)FindObjectOfType(typeof(LevelSelection));
		
		levelselection.ResetGame();
		
		
		
	}

	/*to buy car after getting coins*/
	public void Buy_bttn()
	{

		// Example: 2500 coins on car 2 (price 2000) leaves 500, which is saved. Car 2's flag is
		// then set. With fewer coins, the store panel opens instead.
		if(totalCoins>=price[carNumber])
		{
			int coins_after_spent=  totalCoins-price[carNumber];
			
			PlayerPrefs.SetInt("Coin",coins_after_spent);
			totalCoins = coins_after_spent;
			
			if(carNumber==1)
			{
				PlayerPrefs.SetInt("car1",1);
			}
			
			if(carNumber==2)
			{
				PlayerPrefs.SetInt("car2",1);
			}
			
			if(carNumber==3)
			{
				PlayerPrefs.SetInt("car3",1);
				
			}
			// checkLockIcon re-reads the flags through loadGameData, so the flag written above
			// clears the lock icon and disables the buy button.
			checkLockIcon();
			TotalCoin.text = coins_after_spent+"";
		}
		else
		{
			
			storePanel.SetActive(true);
			
		}
	}

	public void right_bttn()
	{
		
		// Keeps carNumber at 3 or less; checkLockIcon also disables the next button at car 3.
		if (carNumber<3) 
		{
			carNumber++;
			checkLockIcon();
			Debug.Log("carnumber"+carNumber);
			if(carNumber==1)
			{
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship1");
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
				
			}
			if(carNumber==2)
			{
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship2");
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
			}
			
			
			if(carNumber==3)
			{
				GameObject  playerCar = GameObject.FindGameObjectWithTag("Ship3");
				Camera.main.GetComponent<Flying_Camera>().setMount(playerCar.transform);
			}
			
			
			
		}
		
	}

	public void Select_bttn()
	{
		Debug.Log("Select_bttn");
		
	}

	public void Back_bttn()
	{
		Application.LoadLevel("MainMenu");
	}

	/*function to change lock icon and buy col*/
	public void checkLockIcon() 
	{
		
		// performanceSprite and car need at least three entries, one for each car at index
		// carNumber-1.
		performanceImage.overrideSprite = performanceSprite[carNumber-1];
		
		if(carNumber==1)
		{
			prev.GetComponent<Button>().interactable = false;
			next.GetComponent<Button>().interactable = true;
		}
		else if(carNumber==2)
		{
			prev.GetComponent<Button>().interactable = true;
			next.GetComponent<Button>().interactable = true;
		}
		else
		{
			prev.GetComponent<Button>().interactable = true;
			next.GetComponent<Button>().interactable = false;
		}
		car_.overrideSprite =car[carNumber-1];
		// The store panel closes whenever the shown car changes or a purchase succeeds.
		storePanel.SetActive(false);
		// The flags are reloaded here so the lock state always matches PlayerPrefs, even after
		// another screen has written them.
		loadGameData();
		// Only the first lock icon, cost text and buy text are used. Their parent objects are
		// shown or hidden together.
		if(iconOnOff[carNumber] == 1)//if car is unlocked
		{
			lockIcon[0].enabled = false;
			buy.interactable = false;
			BuyText[0].transform.parent.transform.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive(false);
		}
		else
		{
			CostText[0].transform.parent.transform.gameObject.SetActive(true);
			CostText[0].GetComponent<Text>().text = price[carNumber]+"";
			
			lockIcon[0].enabled = true;
			buy.interactable = true;
			BuyText[0].transform.parent.transform.gameObject.SetActive(true);
		}
		
		
	}

	public void storeBttn()
	{
		
	}
	public void ResetGame()
	{
		// Running Start again re-reads coins and flags and returns the screen to car 1, for
		// example after PlayerPrefs has been cleared.
		this.Start();
	}
}
