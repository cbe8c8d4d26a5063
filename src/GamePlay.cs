/*
 * Runs one level from spawn to result. Start launches Initializ, which spawns the car and props
 * from TrollyManagement tables (loadCar), sets the timer and HUD (loadGameAssets), plays a
 * countdown, then enables the car scripts. Parking areas are spawned hidden in path order;
 * enemyDown reveals the next one, and LeveComplete ends the level once ParkingAreaLeft reaches
 * zero. Panels are switched by index through SetActiveItem, and lastUi remembers which ones to
 * restore. LeveComplete, Timeup and levelFailed each clear GameStart before acting, so only the
 * first of them to run takes effect, and each then scores through saveScore.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour
{
    public AudioSource Pause_sound;
    public AudioSource level_ui__sound;
    /// <summary>
    /// Static, so other scripts such as CarGameplay read it directly. The end-of-level handlers use
    /// it as a one-shot guard.
    /// </summary>
    public static bool GameStart;
    /// <summary>
    /// Counts the parking areas still to reach. totalParking - ParkingAreaLeft is the index of the
    /// current target in parkingArea.
    /// </summary>
    public static int ParkingAreaLeft;
    public static GameObject parkingBG;
    public static int levelDone;
    public Sprite[] StartSprite;
    public GameObject[] UI;
    public GameObject[] Players;
    public GameObject[] tut;
    public GameObject[] levelProps;
    public Canvas MainCanvas;
    public GameObject arrow;
    public GameObject shadow;
    public GameObject Force;
    public GameObject EnemyContainer;
    public GameObject levelPropsPostion;
    public GameObject healthSlider;
    public GameObject coinAnimation;
    [HideInInspector]
    public GameObject PlayerVehicle;
    [HideInInspector]
    public int CarNumber;
    [HideInInspector]
    public int currentlevel;
    [HideInInspector]
    public GameObject lastPostionObject;
    public static bool trollyAttached;
    private Image CollisionSprite;
    private Text PText;
    private Text fps;
    private Text parking_txt;
    private Text Coin_txt;
    private Text Distance_Text;
    private bool sceneLoaded;
    private GameObject[] parkingArea;
    private GameObject player;
    public int life;
    private int totalParking;
    private int totalParked;
    private int levelname;
    private int lastUi;
    private int totalCoin;
    private int levelscore;
    /// <summary>
    /// Indexed by currentlevel - 1. _RandomNumber rejects any slot index above the entry for the
    /// current level.
    /// </summary>
    private int[] playerPostion = new int[] { 0, 21, 3, 8, 9, 4, 1, 14, 13, 16, 17, 8, 15, 11, 15, 16, 17, 13, 12, 1 };
    private int[] oldValue = new int[] { };
    /// <summary>
    /// Holds the slot indices chosen by _RandomNumber. loadCar fills every entry with 100, which no
    /// pick can equal while there are at most 100 slots.
    /// </summary>
    private int[] newvalue;
    private int randomNumber;
    private int parkingAreaAdded;
    private int nextValue;
    private bool off;
    [HideInInspector]
    public Vector3 newPostion;
    [HideInInspector]
    public Vector3 newRotaion;
    private bool newValue;
    private bool playerPlaced;
    private soundControll soundhandler;

    public GameObject _EnemyPosition;
    public GameObject[] Enemy_;

    private TrollyManagement trollyData;
    private GameObject carload;
    AD Ad;
    private int postionNumber;
    /// <summary>
    /// With timeDecrease the timer starts at the level's time; with timeIncrease it starts at zero.
    /// </summary>
    public TimeType timeType = TimeType.timeDecrease;

    public enum TimeType
    {
        timeIncrease,
        timeDecrease
    }

    // Use this for initialization
    void Start()
    {
        Ad =(AD) GetComponent(typeof(AD));
        // Statics outlive a scene reload (Retry, Next), so they are reset here.
        GameStart = false;
        // Pause may have left the global time scale at 0 before a reload.
        Time.timeScale = 1;
        sceneLoaded = false;
        levelDone = 0;
        StartCoroutine(Initializ());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundhandler = transform.GetComponent<soundControll>();
        soundhandler.sound_();

    }

    // Update is called once per frame
    void Update()
    {
        // Example: path {10,11,5} gives parkingArea length 3 with areas at [0] and [1], and
        // totalParking is 2. The arrow aims at [0], then [1]. Once both are done the index is 2,
        // the never-filled entry, and the Unity null test skips it.
        if (GameStart && parkingArea.Length > 0 && sceneLoaded && parkingArea[totalParking-ParkingAreaLeft])
        {
            arrow.transform.LookAt(parkingArea[totalParking-ParkingAreaLeft].transform);
        }
        if (Input.GetKeyDown(KeyCode.Escape) && sceneLoaded && GameStart)
        {
            if (lastUi == 11 || lastUi == 12)
                return;
            RandomAd.AdLoaded = false;
            // UI[3] is the panel Pause shows, so Escape toggles between pausing and resuming.
            if (!UI[3].activeSelf)
            {
                Pause();
            }
            else
            {
                Time.timeScale = 1;
                Resume();
            }
        }
    }


    /// <summary>
    /// Order matters: trollyData must be fetched before loadCar and loadGameAssets read its tables,
    /// and loadCar must fill parkingArea before totalParking is derived from it.
    /// </summary>
    IEnumerator Initializ()
    {
        trollyData = GetComponent<TrollyManagement>();
        loadCar();
        loadGameAssets();
        SetActiveItem(new int[] { 6 });
        lastUi = 6;
        arrowDistance(0);
        yield return new WaitForSeconds(1);
        UI[6].gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        UI[6].gameObject.transform.GetChild(0).GetComponent<Text>().text = " Get";
        yield return new WaitForSeconds(0.7f);
        UI[6].gameObject.transform.GetChild(0).GetComponent<Text>().text = " Set";
        // The car's controller, audio and input scripts are looked up by type name and switched on
        // only now, mid-countdown.
        MonoBehaviour carController = PlayerVehicle.GetComponent("CarController") as MonoBehaviour;
        MonoBehaviour carAudio = PlayerVehicle.GetComponent("CarAudio") as MonoBehaviour;
        MonoBehaviour carUserControl = PlayerVehicle.GetComponent("CarUserControl") as MonoBehaviour;
        carController.enabled = true;
        carAudio.enabled = true;
        carUserControl.enabled = true;
        transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
        transform.GetComponent<AudioSource>().enabled = true;
        yield return new WaitForSeconds(1.2f);
        UI[6].gameObject.transform.GetChild(0).GetComponent<Text>().text = " Go";
        yield return new WaitForSeconds(1);

        UI[6].gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
        int uicheck = PlayerPrefs.GetInt("UIcheck");

        // The first path entry places the player instead of a parking area, so one slot stays
        // empty and Length - 1 is the real number of areas.
        totalParking = parkingArea.Length - 1;
        ParkingAreaLeft = totalParking;
        // Only the first area is shown here; enemyDown reveals each following one.
        parkingArea[0].SetActive(true);
        yield return new WaitForSeconds(1);

        GameStart = true;
        updateStatus();
        // On level 1, the tutorial keeps appearing until UIcheck, bumped by hideTutorial, reaches
        // 5.
        if (currentlevel == 1 && uicheck <5)
        {
            SetActiveItem(new int[] { 5, 9, 10 });
            tutorial();
            lastUi = 3;
        }
        else
        {
            SetActiveItem(new int[] { 5, 9 });
            lastUi = 9;
        }
        // Hands the car to physics after the countdown; saveScore makes it kinematic again when
        // the level ends.
        PlayerVehicle.GetComponent<Rigidbody>().isKinematic = false;
        sceneLoaded = true;
        Ad.RequestInterstitial();
    }

    /// <summary>
    /// Call after life, ParkingAreaLeft or coins change. The coin text shows the saved total, not
    /// this level's totalCoin.
    /// </summary>
    public void updateStatus()
    {
        Coin_txt.text = PlayerPrefs.GetInt("Coin") + "";
        PText.text = "Life : " + life;
        parking_txt.text = "P : " + ParkingAreaLeft;
        Distance_Text.text = "L: " + currentlevel;
        healthSlider.GetComponent<Slider>().value = life;
    }
    /// <summary>
    /// Picks one of three tutorial objects by the saved "Controller": 0 shows tut[1], 1 shows
    /// tut[0], and any other value shows tut[2].
    /// </summary>
    public void tutorial()
    {
        int controller = PlayerPrefs.GetInt("Controller");
        if (currentlevel > 1)
            return;
        if (controller == 0)
        {
            tut[1].SetActive(true);
            tut[0].SetActive(false);
            tut[2].SetActive(false);
        }
        else if (controller == 1)
        {
            tut[1].SetActive(false);
            tut[0].SetActive(true);
            tut[2].SetActive(false);
        }
        else
        {
            tut[1].SetActive(false);
            tut[0].SetActive(false);
            tut[2].SetActive(true);
        }

    }

    public void hideTutorial()
    {
        Debug.Log("hideTut");
        PlayerPrefs.SetInt("UIcheck", PlayerPrefs.GetInt("UIcheck") + 1);
        SetActiveItem(new int[] { 5, 9 });
        lastUi = 9;
    }

    /// <summary>
    /// Adds 500 both to this level's totalCoin, shown by showScore, and to the saved "Coin" total
    /// shown on the HUD.
    /// </summary>
    public void coinCollect()
    {
        totalCoin += 500;
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 500);
        updateStatus();
        return;
    }

    /// <summary>
    /// Each arrowDistance row holds a single entry, so i must be 0. CarNumber must be 1 to 3 to
    /// pick a row.
    /// </summary>
    public void arrowDistance(int i)
    {
        arrow.transform.localPosition = trollyData.arrowDistance[CarNumber - 1][i];
    }

    /// <summary>
    /// While newPostion.x is 0 the car goes back to the level's start slot. CarGameplay sets
    /// newPostion when a checkpoint is touched.
    /// </summary>
    public void resetPostion()
    {
        if (newPostion.x == 0)
        {
            // Example: currentlevel 2 → levelToLoad[1] = 3 → levelPath[2] = {4,5} → entry 0 → the
            // child at index 4.
            PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.rotation;
            PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.position;
        }
        else
        {
            PlayerVehicle.transform.eulerAngles = newRotaion;
         
            PlayerVehicle.transform.position = newPostion;
        }
        PlayerVehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// levelname becomes the next level to unlock for the chosen car (saved count + 1);
    /// LeveComplete compares it with currentlevel.
    /// </summary>
    public void loadCar()
    {
        CarNumber = PlayerPrefs.GetInt("car");

        if (CarNumber == 1)
        {
            levelname = PlayerPrefs.GetInt("Car1Level") + 1;
        }
        else if (CarNumber == 2)
        {
            levelname = PlayerPrefs.GetInt("Car2Level") + 1;
            Debug.Log(levelname + " levelname");
        }
        else if (CarNumber == 3)
        {
            levelname = PlayerPrefs.GetInt("Car3Level") + 1;
            Debug.Log(levelname + " levelname");

        }
        else
        {
            levelname = PlayerPrefs.GetInt("LevelCompleted") + 1;
        }
        currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        // The props prefab index comes from element 0 of propsPosition for this level's layout.
        Instantiate(levelProps[trollyData.propsPosition[trollyData.levelToLoad[currentlevel - 1] - 1][0]], levelPropsPostion.transform.position, levelPropsPostion.transform.rotation);
        PlayerVehicle = (GameObject)Instantiate(Players[CarNumber - 1], transform.position, transform.rotation);
        // This object becomes a child of the spawned car and moves with it.
        transform.parent = PlayerVehicle.transform;
        // Instantiated objects carry Unity's "(Clone)" suffix, so that is the name saved.
        PlayerPrefs.SetString("carName", PlayerVehicle.name);
        // GameStart is already true from here on, before the countdown runs.
        GameStart = true;
        ParkingTrigger.PlayerCar = PlayerVehicle;

        newvalue= new int[_EnemyPosition.transform.childCount];
        for(int a = 0;a<_EnemyPosition.transform.childCount;a++)
        {
            newvalue[a]=100;
            // The slot markers stay in the scene only as positions; their renderers are hidden.
            _EnemyPosition.transform.GetChild(a).GetComponent<Renderer>().enabled=false;
        }
        parkingArea = new GameObject[trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1].Length];
        for (int a = 0; a < trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1]-1].Length; a++)
        {
            // playerPlaced is false only on the first pass, so entry 0 places the car and each
            // later entry spawns a hidden Enemy_[0] copy, stored in order from parkingArea[0].
            if (!playerPlaced)
            {
                playerPlaced = true;
                PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][a]).transform.rotation;
                PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][a]).transform.position;
            }
            else
            {
                GameObject enemy = (GameObject)Instantiate(Enemy_[0], _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][a]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][a]).transform.rotation);
                enemy.transform.parent = EnemyContainer.transform;
                enemy.SetActive(false);
                parkingArea[parkingAreaAdded] = enemy;
                parkingAreaAdded++;
            }
        }

    }
    /// <summary>
    /// Draws slot indices until one is neither already in newvalue nor above playerPostion for the
    /// level. It stores that index at nextValue and retries through recursion.
    /// </summary>
    void _RandomNumber()
    {
        randomNumber = UnityEngine.Random.Range(0, _EnemyPosition.transform.childCount);
        oldValue = new int[newvalue.Length];
        newValue = true;
        for (int a = 0; a < newvalue.Length; a++)
        {
            oldValue[a] = newvalue[a];
            if (randomNumber == newvalue[a] || randomNumber > playerPostion[currentlevel - 1])
            {
                newValue = false;
            }
        }
        if (newValue)
        {
            newvalue[nextValue] = randomNumber;
            nextValue++;
        }
        else
        {
            _RandomNumber();
        }
    }
    public void loadGameAssets()
    {
        timer.currentLevel = currentlevel;
        // Level time = base + extra + 40. Example: level 1 → layout 1 → column 0 → 20 + 20 + 40 =
        // 80 seconds.
        float time = (trollyData.levelTimer[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1] + trollyData.extraTime[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1])+40;
        if(timeType==TimeType.timeDecrease)
        {
            timer.timeLeft = time; //time level time plus extra
        }else
        {
            timer.timeLeft =0;
        }
        life = 100;
        // GameObject.Find only finds active objects, so these HUD objects must be active in the
        // scene by name.
        fps = GameObject.Find("FPS").GetComponent<Text>();
        fps.gameObject.SetActive(true);
        PText = GameObject.Find("P_txt").GetComponent<Text>();
        // The life text is hidden, but updateStatus still writes it; the slider shows life
        // instead.
        PText.enabled = false;
        parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
        Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
        Distance_Text = GameObject.Find("Distance_mesh").GetComponent<Text>();
        Distance_Text.resizeTextForBestFit = true;
        Distance_Text.horizontalOverflow = HorizontalWrapMode.Overflow;
        updateStatus();
    }

    /// <summary>
    /// Restores the panel saved in lastUi. Value 9 always reopens together with panel 5.
    /// </summary>
    public void warning_cancel()
    {
        Time.timeScale = 1;
        RandomAd.AdLoaded = false;
        if (lastUi == 9)
        {
            SetActiveItem(new int[] { 5, 9 });
        }
        else
        {
            SetActiveItem(new int[] { lastUi });
        }
    }
    public void Quit_app()
    {
        Time.timeScale = 1;
        Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// Example with two areas: the first call sets ParkingAreaLeft 2→1 and totalParked 1, then
    /// shows parkingArea[1]. The second call sets it to 0 and reveals nothing, which lets
    /// LeveComplete pass.
    /// </summary>
    public void enemyDown()
    {
        ParkingAreaLeft--;
        totalParked++;
        coinCollect();
        Debug.Log("EnemyDown " + ParkingAreaLeft);
        if (ParkingAreaLeft != 0)
        {
            parkingArea[totalParked].SetActive(true);
        }
    }

    /// <summary>
    /// true shows panels 5 and 9, false only 5. Both do nothing once GameStart is cleared.
    /// </summary>
    public IEnumerator hideGameControll(bool controlActive = true)
    {
        if (controlActive && GameStart == true)
        {
            SetActiveItem(new int[] { 5, 9 });
            lastUi = 5;
        }
        else if (GameStart == true)
        {
            SetActiveItem(new int[] { 5 });
            lastUi = 5;
        }
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Impact speed is truncated and subtracted from life. Example: 100 - (int)7.8 = 93. At 0 it
    /// stays clamped and levelFailed runs; later hits no longer subtract.
    /// </summary>
    public IEnumerator collisioneffect(float _life)
    {
        if (life > 0)
        {
            life -= (int)_life;
        }
        if (life < 0)
            life = 0;
        updateStatus();
        if (life <= 0)
        {
            levelFailed();
        }

        yield return new WaitForSeconds(1.5f);

    }

    /// <summary>
    /// Acts only while the level runs and the failed panel (lastUi 1) is not showing.
    /// </summary>
    public void getMoreLife()
    {
        if (GameStart && lastUi != 1)
        {
            PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;
        }
        else
        {
            return;
        }
    }

    public void addlife()
    {
        // No upper cap is applied; the Slider clamps what it draws to its own range.
        life += 20;
        SetActiveItem(new int[] { 5, 9 });
        lastUi = 5;
        updateStatus();
    }

    public void cancelMoreLife()
    {
        levelFailed();
    }

    public void getMoreTimePanel()
    {
        Timeup();
    }

    public void getMoreTime()
    {
        if (GameStart)
        {
            PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;

        }
        else
        {
            return;
        }
    }

    public void addtime()
    {
        // Adds 40 seconds and restores normal time scale.
        timer.timeLeft += 40;
        updateStatus();
        SetActiveItem(new int[] { 5, 9 });
        lastUi = 5;
        Time.timeScale = 1;
    }
    public void cancelMoreTime()
    {
        Time.timeScale = 1;
        Timeup();
    }

    /// <summary>
    /// Hides every UI entry, then shows those whose index is listed. Indices outside the array are
    /// ignored, and listed ones must refer to assigned entries.
    /// </summary>
    public void SetActiveItem(int[] obj)
    {
        for (int i = 0; i < UI.Length; i++)
        {
            if (UI[i])
            {
                UI[i].SetActive(false);
            }

            for (int j = 0; j < obj.Length; j++)
            {
                if (obj[j] == i)
                {

                    UI[i].SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Destroys every item except the one at index carN.
    /// </summary>
    public void DeleteUnusedItem(GameObject[] obj, int carN)
    {
        int numb = 0;
        foreach (GameObject item in obj)
        {
            if (numb == carN)
            {
                numb++;
                continue;
            }
            Destroy(item);
            numb++;
        }
    }

    public void Pause()
    {
        Ad.ShowInterstitial();
        RandomAd.AdLoaded = false;
        Debug.Log("Pause");
        // Scaled time stops, which also suspends WaitForSeconds coroutines until Resume.
        Time.timeScale = 0;
        SetActiveItem(new int[] { 3 });
        lastUi = 3;
        Pause_sound.Play();
    }

    public void Resume()
    {
        Time.timeScale = 1;
        SetActiveItem(new int[] { 5, 9 });
        lastUi = 9;
        Ad.RequestInterstitial();
    }

    public void Next()
    {
        Debug.Log("Next");
        // loadCar reads CurrentLevel after the reload, so this picks the next level.
        PlayerPrefs.SetInt("CurrentLevel", currentlevel + 1);
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void Retry()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
        Debug.Log("Retry");
    }

    public void Level()
    {
        Debug.Log("Level");
        Time.timeScale = 1;
        // Flying_Camera reads UINumber on the menu scene to choose the canvas and camera mount.
        PlayerPrefs.SetInt("UINumber", 2);
        Application.LoadLevel("MainMenu");
    }

    public void Menu()
    {
        Debug.Log("Menu");
        Time.timeScale = 1;
        PlayerPrefs.SetInt("UINumber", 0);
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Saved progress advances only when the finished level is the newest unlocked one and below
    /// 20. Example: Car1Level 3 gives levelname 4, so finishing level 4 saves 4, while replaying
    /// level 2 saves nothing.
    /// </summary>
    public void LeveComplete()
    {
        if (ParkingAreaLeft != 0)
            return;
        if (!GameStart)
        {
            return;
        }
        GameStart = false;
        PlayerVehicle.GetComponent<Rigidbody>().drag = 5;
        if (levelname == currentlevel && currentlevel < 20)
        {
            if (CarNumber == 1)
            {
                PlayerPrefs.SetInt("Car1Level", PlayerPrefs.GetInt("Car1Level") + 1);
            }
            else if (CarNumber == 2)
            {
                PlayerPrefs.SetInt("Car2Level", PlayerPrefs.GetInt("Car2Level") + 1);
            }
            else if (CarNumber == 3)
            {
                PlayerPrefs.SetInt("Car3Level", PlayerPrefs.GetInt("Car3Level") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("LevelCompleted", PlayerPrefs.GetInt("LevelCompleted") + 1);
            }

        }
        // Level 20 shows panel 2 instead of the usual completion panel 0.
        if (currentlevel == 20)
        {
            SetActiveItem(new int[] { 2 });
            lastUi = 2;
        }
        else
        {
            SetActiveItem(new int[] { 0 });
            lastUi = 0;
            level_ui__sound.Play();
        }
        saveScore(1);
        Ad.ShowInterstitial();
    }

    /// <summary>
    /// Every 5 seconds, moves parkingArea[1] onto the next slot and restarts itself until the slots
    /// run out.
    /// </summary>
    public IEnumerator checkPostion()
    {
        yield return new WaitForSeconds(5);

        if (postionNumber < _EnemyPosition.transform.childCount)

        {
            parkingArea[1].transform.position = _EnemyPosition.transform.GetChild(postionNumber).transform.position;
            parkingArea[1].transform.rotation = _EnemyPosition.transform.GetChild(postionNumber).transform.rotation;
            postionNumber++;
            StartCoroutine(checkPostion());
        }



    }

    /// <summary>
    /// The GameStart guard makes this, levelFailed and LeveComplete mutually exclusive.
    /// </summary>
    public void Timeup()
    {

        if (!GameStart)
        {
            return;
        }
        GameStart = false;
        lastUi = 4;
        SetActiveItem(new int[] { 4 });
        saveScore(2);
        Ad.ShowInterstitial();
    }

    public void levelFailed()
    {
        if (!GameStart)
        {
            return;
        }
        GameStart = false;
        lastUi = 1;
        SetActiveItem(new int[] { 1 });
        saveScore(2);
        Ad.ShowInterstitial();
    }

    /// <summary>
    /// State 1 (complete): 1000 per area + 10 per life + 10 per whole second left. Example: 2
    /// areas, life 60, 25.7 s → 2000 + 600 + 250 = 2850. State 2 counts only areas. Any other value
    /// keeps the previous levelscore.
    /// </summary>
    public void saveScore(int gameState)
    {
        if (gameState == 1)
        {
            levelscore = (totalParked * 1000) + (life * 10) + ((int)timer.timeLeft * 10);
        }
        else if (gameState == 2)
        {

            levelscore = totalParked * 1000;
        }
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.text = "Score : " + levelscore;
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + levelscore);
        PlayerVehicle.GetComponent<Rigidbody>().drag = 5;
        PlayerVehicle.GetComponent<Rigidbody>().isKinematic = true;
        StartCoroutine(showScore());
    }

    /// <summary>
    /// Cycles score, time and coins one second each, restarting itself indefinitely.
    /// </summary>
    public IEnumerator showScore()
    {
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.text = "Score : " + levelscore;
        yield return new WaitForSeconds(1);
        score.text = "Time : " + (int)timer.timeLeft;
        yield return new WaitForSeconds(1);
        score.text = "Coin : " + totalCoin;
        yield return new WaitForSeconds(1);
        StartCoroutine(showScore());
    }
}
