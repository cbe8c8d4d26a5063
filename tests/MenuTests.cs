/*
 * Drives the menu scenes end to end through the Player base, which clears saved preferences, audio
 * pause and time scale before each test, so each test seeds only the keys it needs. A test stores
 * preferences, loads a scene through Menu (which saves the UINumber that picks the menu page,
 * loads the scene and waits 0.02 seconds), issues typed commands through Do, then reads back
 * preferences, UI text, button states and the camera mount. Tests never run in parallel, because
 * they share static state such as PlayerPrefs and the loaded level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Player
{
    [Fact]
    public void SplashOpensTheMainMenuAfterThreeAndAHalfSeconds()
    {
        Engine.Load("Splash");
        // Waiting 3.4 and then 0.2 seconds brackets the switch at 3.5 seconds: the scene must
        // still be Splash at 3.4 seconds and MainMenu by 3.6.
        Do("wait 3.4");
        Assert.Equal("Splash", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingOverlayCoversTheScreenOnlyWhileALevelLoads()
    {
        // A nonzero UINumber is stored first, so reading 0 afterwards shows that the splash wrote
        // 0 itself.
        PlayerPrefs.SetInt("UINumber", 3);
        Engine.Load("Splash");
        Do("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
        // In each frame until the switch, a texture must be drawn exactly when MainMenu is already
        // loaded, so the overlay appears in the frame the level changes and not earlier.
        while (Application.loadedLevelName == "Splash")
        {
            Engine.Frame();
            Assert.Equal(Application.loadedLevelName == "MainMenu", GUI.drawnTexture != null);
        }
        Assert.Equal(Screen.width, GUI.drawnRect.width);
        // One more frame must draw nothing, so the overlay lasts a single frame.
        Engine.Frame();
        Assert.Null(GUI.drawnTexture);
    }

    [Fact]
    public void FirstLaunchSeedsDefaultsAndLaterLaunchesKeepThem()
    {
        // A blank save must seed car1 and car to 1, with volume 0.5 and score 0.
        Menu("MainMenu", 0);
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.Equal(0.5f, The<MainMenuBttn_Click>().bgSound.volume);
        Assert.Equal("Score : 0", Text("Score"));
        // On the second load, the stored volume and score must be read back instead of the
        // defaults.
        PlayerPrefs.SetFloat("VolumeLevel", 0.2f);
        PlayerPrefs.SetInt("TotalScore", 1234);
        Menu("MainMenu", 0);
        Assert.Equal(0.2f, The<MainMenuBttn_Click>().bgSound.volume);
        Assert.Equal("Score : 1234", Text("Score"));
        // UINumber 2 opens the level page. MenuCanvas is not found because GameObject.Find skips
        // inactive objects. The camera x must match 20 to three decimal places.
        Menu("MainMenu", 2);
        Assert.NotNull(Find("LevelCanvas"));
        Assert.Null(Find("MenuCanvas"));
        Assert.Equal(20, The<Flying_Camera>().transform.position.x, 3);
    }

    [Fact]
    public void SoundButtonPausesAllAudioAndSavesTheChoice()
    {
        Menu("MainMenu", 0);
        var menu = The<MainMenuBttn_Click>();
        // The first click pauses the whole AudioListener, stores soundOnOff 1 and shows sprite 1.
        // The second click reverses all three.
        Do("click Sound");
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
        Assert.Same(menu.soundBttnTexture[1], menu.soudnBttn.overrideSprite);
        Do("click Sound");
        Assert.False(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
        Assert.Same(menu.soundBttnTexture[0], menu.soudnBttn.overrideSprite);
    }

    [Fact]
    public void MenuMovesFollowTheSavedMenuNumber()
    {
        Menu("MainMenu", 0);
        var camera = The<Flying_Camera>();
        // Exit moves the camera to mount 3 and Cancel returns it to mount 0. MoreGames is checked
        // only by its printed output containing OpenURL.
        Do("click Exit");
        Assert.Same(camera.alltarget[3], camera.currentMount);
        Do("click Cancel");
        Assert.Same(camera.alltarget[0], camera.currentMount);
        Assert.Contains("OpenURL", Log("click MoreGames"));
        // Play loads Vehicleselect and stores UINumber 1.
        Do("click Play", "wait 0.04");
        Assert.Equal("Vehicleselect", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("UINumber"));
        Do("key Escape");
        Assert.Same(The<Flying_Camera>().alltarget[1], The<Flying_Camera>().currentMount);
        Do("click Back", "wait 0.04");
        Assert.Contains("Quit", Log("click Quit"));
    }

    [Fact]
    public void ResetClearsProgressAndSeedsTheDefaultsAgain()
    {
        PlayerPrefs.SetInt("Coin", 5000);
        PlayerPrefs.SetInt("car2", 1);
        PlayerPrefs.SetInt("Car1Level", 3);
        Menu("MainMenu", 0);
        Do("click Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal("0", The<CarSelection>().TotalCoin.text);
        Assert.False(The<LevelSelection>().btnContainer.transform.GetChild(1).GetComponent<Button>().interactable);
    }

    [Fact]
    public void StagePanelsSwapForTheLevelPageAndBack()
    {
        PlayerPrefs.SetInt("Car1Level", 5);
        Menu("LevelSelection", 2);
        Do("click Stage2");
        Assert.Null(Find("Stage1"));
        Assert.NotNull(Find("LevelPage"));
        Assert.NotNull(Find("BackTwo"));
        Assert.Null(Find("LevelBack"));
        Do("click StageBack");
        Assert.NotNull(Find("Stage4"));
        Assert.NotNull(Find("LevelBack"));
        Assert.Null(Find("LevelPage"));
        Assert.Null(Find("BackTwo"));
    }

    [Fact]
    public void BrowsingCarsMovesButtonsSpritesPriceAndCamera()
    {
        Menu("Vehicleselect", 1);
        var cars = The<CarSelection>();
        // Car 1 is first, so Left starts disabled. One Right click makes carNumber 2 and shows
        // sprite index 1, the lock, price 2000 and the Ship2 camera mount.
        Assert.False(Pressable("Left"));
        Do("click Right");
        Assert.Equal(2, CarSelection.carNumber);
        Assert.True(Pressable("Left"));
        Assert.Same(cars.car[1], cars.car_.overrideSprite);
        Assert.True(cars.lockIcon[0].enabled);
        Assert.Equal("2000", Text("CostText"));
        Assert.Same(GameObject.FindGameObjectWithTag("Ship2").transform, Camera.main.GetComponent<Flying_Camera>().currentMount);
        Do("click Right");
        // After a second Right click, Right is disabled, so car 3 is the last car.
        Assert.False(Pressable("Right"));
        Do("click Bus1", "wait 1");
        Assert.False(cars.lockIcon[0].enabled);
        // One second after Bus1, spec bar 2's width offset lies within -80 to -40.
        Assert.InRange(cars.specs[2].rectTransform.sizeDelta.x, -80, -40);
        Do("click Back", "wait 0.04");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenThereAreEnoughCoins()
    {
        // 2500 coins buy car 2 for 2000, leaving 500. The 500 left is too little for car 3, so Buy
        // opens the Store and changes nothing.
        PlayerPrefs.SetInt("Coin", 2500);
        Menu("Vehicleselect", 1);
        Do("click Right", "click Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.Null(Find("Buy"));
        Do("click Right", "click Buy");
        Assert.NotNull(Find("Store"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("car3"));
    }

    [Fact]
    public void DriveSavesOnlyAnUnlockedCarAndRebuildsItsLevels()
    {
        PlayerPrefs.SetInt("car2", 1);
        PlayerPrefs.SetInt("Car2Level", 2);
        Menu("Vehicleselect", 1);
        // Car2Level 2 leaves button indexes up to 2 pressable. Choosing the locked car 3
        // afterwards keeps car at 2.
        Do("click Right", "click Drive");
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
        Transform levels = The<LevelSelection>().btnContainer.transform;
        Assert.True(levels.GetChild(2).GetComponent<Button>().interactable);
        Assert.False(levels.GetChild(3).GetComponent<Button>().interactable);
        Menu("Vehicleselect", 1);
        Do("click Right", "click Right", "click Drive");
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
    }

    [Fact]
    public void LevelButtonsFollowTheSavedLevelAndPageByFive()
    {
        // Pages hold five buttons each, and the unlocked count is the saved level plus one: level
        // 10 leaves 11 pressable and 12 locked on page three.
        PlayerPrefs.SetInt("Car1Level", 10);
        Menu("LevelSelection", 2);
        Do("click Stage1");
        Assert.True(Pressable("5_level"));
        Assert.Null(Find("6_level"));
        Assert.Equal("1", Text("Label1"));
        Do("click LevelRight");
        Assert.Null(Find("5_level"));
        Assert.NotNull(Find("10_level"));
        Do("click LevelRight");
        Assert.True(Pressable("11_level"));
        Assert.False(Pressable("12_level"));
        Do("click LevelLeft");
        Assert.NotNull(Find("6_level"));
        var levels = The<LevelSelection>();
        Assert.True(levels.STAGE2.GetComponent<Button>().interactable);
        Assert.False(levels.STAGE3.GetComponent<Button>().interactable);
        // Backing out of both pages returns to Vehicleselect.
        Do("click StageBack", "click LevelBack", "wait 0.04");
        Assert.Equal("Vehicleselect", Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonLoadsItsLevelUnlessLocked()
    {
        PlayerPrefs.SetInt("Car1Level", 2);
        Menu("LevelSelection", 2);
        // With Car1Level 2, level 4 is locked, so the scene and CurrentLevel stay unchanged. Level
        // 3 stores CurrentLevel 3, resets UINumber to 0 and loads Level1.
        Do("click Stage1", "click 4_level", "wait 0.04");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
        Do("click 3_level", "wait 0.04");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
        Assert.Equal("Level1", Application.loadedLevelName);
    }
}
