/*
 * Scenario tests for the parking levels: each one loads a level scene, drives it with command
 * strings such as "wait 1", "drive 0 0 -20", "click Pause" and "key Escape", then checks HUD
 * texts, PlayerPrefs, Time.timeScale and objects in the scene. Within a test the waits add up, so
 * every check sees the time already played, not just the last wait. PlayerPrefs values set before
 * a level loads make the scene start from that stored state, and several tests read the values it
 * writes back.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LevelTests : Player
{
    [Fact]
    public void LevelStartRunsTheCountdownAndShowsCarBayHudAndTutorial()
    {
        PlayerPrefs.SetInt("car", 1);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Engine.Load("Level1");
        // The countdown runs on the level's own clock: " Get" shows after 1.1 s, " Set" after 1.8
        // s (when the three car scripts are switched on), and " Go" after 3.0 s. The texts carry a
        // leading space.
        Do("wait 1.1");
        Assert.Equal(" Get", Text("Count"));
        Assert.False(Car.GetComponent<CarController>().enabled);
        Do("wait 0.7");
        Assert.Equal(" Set", Text("Count"));
        Assert.True(Car.GetComponent<CarController>().enabled && Car.GetComponent<CarAudio>().enabled && Car.GetComponent<CarUserControl>().enabled);
        Do("wait 1.2");
        Assert.Equal(" Go", Text("Count"));
        Assert.Contains("HandleInterstitialLoaded", Log("wait 2.2"));
        Assert.Equal("0", Text("coin_txt"));
        Assert.Equal("P : 1", Text("parking_txt"));
        Assert.Equal("L: 1", Text("Distance_mesh"));
        Assert.Equal(100, Game.healthSlider.GetComponent<UnityEngine.UI.Slider>().value);
        // The wait inside Log brings the total to 1.1 + 0.7 + 1.2 + 2.2 = 5.2 s, so a timer
        // starting at 80 and counting down shows about 74.8, and 74.8 + 5.2 gives 80 at one
        // decimal.
        Assert.Equal(80, timer.timeLeft + 5.2f, 1);
        Assert.Equal(Find("Point0").transform.position, Car.transform.position);
        // Level 1's only bay sits at x = 15, the spot that the later tests drive to.
        Assert.Equal(15, The<ParkingTrigger>().transform.parent.position.x, 3);
        Assert.True(Shown(10) && Game.tut[1].activeSelf && !Game.tut[0].activeSelf);
        Do("click HideTutorial");
        Assert.False(Shown(10));
        // Hiding the tutorial must also store UIcheck = 1.
        Assert.Equal(1, PlayerPrefs.GetInt("UIcheck"));
    }

    [Fact]
    public void ParkingABayPaysCoinsAndRevealsTheNext()
    {
        Level(3);
        Assert.Equal(150, Car.transform.position.x, 3);
        // On level 3 the car starts at x = 150 and the first bay is at 165.
        DriveTo(165);
        Do("wait 0.5");
        var bay = The<ParkingTrigger>();
        Renderer floor = bay.transform.parent.GetChild(0).GetComponent<Renderer>();
        Assert.True(bay.timer.enabled && bay.white1.enabled && bay.level_complete_sound.isPlaying);
        // The bay floor steps through colours about one second apart: red 102/255 at 0.5 s, then
        // blue 51/255 at 1.5 s, then red 51/255 at 2.5 s. At 3.5 s the bay has paid its 500 coins.
        Assert.Equal(102 / 255f, floor.material.color.r, 3);
        Do("wait 1");
        Assert.Equal(51 / 255f, floor.material.color.b, 3);
        Do("wait 1");
        Assert.Equal(51 / 255f, floor.material.color.r, 3);
        Do("wait 1");
        Assert.Equal("P : 1", Text("parking_txt"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Vector3 next = The<ParkingTrigger>().transform.parent.position;
        Assert.Equal(75, next.x, 3);
        Transform arrow = Game.arrow.transform;
        Vector3 facing = arrow.rotation * Vector3.forward, toBay = (next - arrow.position).normalized;
        // A dot product above 0.999 between two unit vectors means they lie less than about 2.6
        // degrees apart, so the arrow has to point at the new bay at x = 75.
        Assert.True(facing.x * toBay.x + facing.y * toBay.y + facing.z * toBay.z > 0.999f);
    }

    [Fact]
    public void CompletingTheLastBayScoresAndAdvancesTheCar()
    {
        PlayerPrefs.SetInt("TotalScore", 100);
        Level(1);
        DriveTo(15);
        Do("wait 3.1");
        Assert.True(Shown(0));
        // With, say, 74.6 s left, (int) gives 74, so the score is 1000 + 1000 + 740 = 2740, and
        // TotalScore goes from the preset 100 to 2840.
        int score = 1000 + 100 * 10 + (int)timer.timeLeft * 10;
        Assert.Equal("Score : " + score, Text("score_txt"));
        Assert.Equal(100 + score, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
        Assert.Equal("SG", PlayerPrefs.GetString("ADname"));
        Do("wait 1");
        // score_txt then shows the score, the time and the coins in turn, one second apart.
        Assert.Equal("Time : " + (int)timer.timeLeft, Text("score_txt"));
        Do("wait 1");
        Assert.Equal("Coin : 500", Text("score_txt"));
    }

    [Fact]
    public void ProgressRisesOnlyOnTheNewestLevelAndNotPastTwenty()
    {
        PlayerPrefs.SetInt("Car1Level", 3);
        Level(1);
        DriveTo(15);
        Do("wait 3.1");
        // Finishing level 1 while Car1Level is already 3 leaves it at 3.
        Assert.Equal(3, PlayerPrefs.GetInt("Car1Level"));
        PlayerPrefs.SetInt("Car1Level", 19);
        Level(20);
        foreach (float x in new float[] { 45, 330, 135, 285, 300 })
        {
            // The five bays of level 20 are parked in this order, each held for 3.1 s.
            DriveTo(x);
            Do("wait 3.1");
        }
        Assert.True(Shown(2));
        Assert.False(Shown(0));
        // The last level shows panel 2 rather than panel 0, and progress stays at 19.
        Assert.Equal(19, PlayerPrefs.GetInt("Car1Level"));
    }

    [Fact]
    public void BayCompletesOnlyInsideUntouchedStoppedAndFacingItsTop()
    {
        Level(1);
        // Each failed try waits 3.5 s, longer than the 3.1 s that a good park needs, so only the
        // bay's own rules can turn it down: off centre at x = 15.8, facing backwards, and still
        // moving at 0.05.
        DriveTo(15.8f);
        Do("wait 3.5");
        DriveTo(15);
        Car.transform.rotation = Quaternion.Euler(0, 180, 0);
        Do("wait 3.5");
        Car.transform.rotation = Quaternion.identity;
        Do("drive 0.05 0 0", "wait 3.5");
        Assert.Equal("P : 1", Text("parking_txt"));
        // Only the fourth try, stopped, facing forward and at x = 15, completes the bay.
        Do("drive 0 0 0", "wait 3.1");
        Assert.True(Shown(0));
    }

    [Fact]
    public void AfterALevelNextRetryLevelMenuAndQuitLoadTheirScenes()
    {
        Level(1);
        DriveTo(15);
        Do("wait 3.1", "click Next", "wait 5.1");
        Assert.Equal("L: 2", Text("Distance_mesh"));
        // Retry must set timeScale back to 1 after the pause and keep CurrentLevel at the level
        // reached.
        Do("click Pause", "click Retry", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Do("wait 5", "click Pause", "click Quit", "wait 0.04");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Level(1);
        Do("click Pause", "click Level", "wait 0.06");
        Assert.NotNull(Find("LevelCanvas"));
        Level(1);
        Do("click Pause", "click Menu", "wait 0.06");
        Assert.NotNull(Find("MenuCanvas"));
        Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
    }

    [Fact]
    public void RunningOutOfTimeScoresTheParkedBaysAndFreezesTheCar()
    {
        Level(3);
        DriveTo(165);
        Do("wait 3.1");
        // The 60 s wait runs the timer out after one bay is parked, which puts 1000 into
        // TotalScore and makes the car kinematic.
        Do("wait 60");
        Assert.True(Shown(4));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
        Assert.True(Car.GetComponent<Rigidbody>().isKinematic);
        Do("click AddTime");
        // AddTime sets the timer to 40 s and brings the play panels back.
        Assert.Equal(40, timer.timeLeft);
        Assert.True(Shown(5) && Shown(9));
    }

    [Fact]
    public void CountUpModeStartsAtZero()
    {
        PlayerPrefs.SetInt("car", 1);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Engine.Load("Level1");
        // The mode is changed right after the load, so over 6 s the timer climbs from 0 to about
        // 6.
        Game.timeType = GamePlay.TimeType.timeIncrease;
        Do("wait 6");
        Assert.Equal(6, timer.timeLeft, 1);
    }

    [Fact]
    public void CrashesFasterThanFiveCostLifeAndZeroLifeFailsTheLevel()
    {
        Level(1);
        // A crash at speed 10 takes life from 100 to 90 and logs the vibrate and sound lines.
        string log = Log("drive -10 0 0", "wait 1", "drive 0 0 0");
        Assert.Equal(90, Game.life);
        Assert.Contains("Vibrate", log);
        Assert.Contains("valrevio", log);
        Assert.True(Car.GetComponent<CarGameplay>().bo.isPlaying);
        // Moving at 5 and then back at -5 gives a speed of only 5, which costs no life; a crash at
        // 100 then ends the level with a score of 0.
        Do("drive 5 0 0", "wait 1", "drive -5 0 0", "wait 0.8");
        Assert.Equal(90, Game.life);
        Do("drive 100 0 0", "wait 0.2", "drive -100 0 0", "wait 0.2");
        Assert.True(Shown(1));
        Assert.Equal("Score : 0", Text("score_txt"));
        // MoreLife followed by AddLife sets life to 20 and reopens panel 5.
        Do("click MoreLife", "click AddLife");
        Assert.Equal(20, Game.life);
        Assert.True(Shown(5));
    }

    [Fact]
    public void ResetReturnsTheCarToTheLastCheckpointOrTheStart()
    {
        Level(1);
        // With no checkpoint passed, Reset puts the car back at Point0.
        Do("drive 0 0 -20", "wait 0.2", "click Reset");
        Assert.Equal(Find("Point0").transform.position, Car.transform.position);
        // Moving along (1, 0, 5) for 1.6 s passes a checkpoint, so the second Reset goes to
        // newPostion and also sets the velocity to zero.
        Do("drive 1 0 5", "wait 1.6", "drive 0 0 -20", "wait 0.2", "click Reset");
        Assert.NotEqual(0, Game.newPostion.x);
        Assert.Equal(Game.newPostion, Car.transform.position);
        Assert.Equal(0, Car.GetComponent<Rigidbody>().velocity.magnitude);
    }

    [Fact]
    public void PauseFreezesTimeAndPicksAnotherInHouseAd()
    {
        Level(1);
        Assert.Contains("HandleInterstitialOpened", Log("key Escape"));
        Assert.True(Shown(3));
        Assert.Equal(0, Time.timeScale);
        Assert.False(RandomAd.AdLoaded);
        float left = timer.timeLeft;
        Do("wait 1");
        // With timeScale at 0 the 1 s wait leaves the timer where it was, while the in-house ad
        // still loads.
        Assert.Equal(left, timer.timeLeft);
        Assert.True(RandomAd.AdLoaded);
        Assert.Contains(Find("Ad").GetComponent<UnityEngine.UI.Image>().overrideSprite, The<RandomAd>().AdList);
        Assert.Contains("HandleInterstitialLoaded", Log("key Escape"));
        Assert.True(Shown(5) && !Shown(3));
        Assert.Equal(1, Time.timeScale);
        Do("click Pause", "click Cancel");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TimeBonusAddsTenSecondsOnceThenRemovesPower()
    {
        Level(1);
        float left = timer.timeLeft;
        Do("drive 0 0 -40", "wait 0.2");
        // The bonus adds 10 s, and the 0.2 s that passes at the same time takes about 0.2 off it,
        // so the range starts at left + 9.7.
        Assert.InRange(timer.timeLeft, left + 9.7f, left + 10);
        Assert.NotNull(Find("timeP"));
        Assert.True(Find("Wind").GetComponent<AudioSource>().enabled);
        Do("wait 0.2", "drive 0 0 40", "wait 0.1", "drive 0 0 0");
        Assert.Null(Find("Power"));
        Do("wait 1");
        Assert.Null(Find("timeP"));
        Assert.Null(Find("time_P_old"));
        Assert.False(Find("Wind").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void InterstitialsAlternateUnitsAndNeedANewRequest()
    {
        Level(1);
        Do("click Pause");
        Assert.Equal("SG", PlayerPrefs.GetString("ADname"));
        Do("key Escape", "click Pause");
        // Each pause requests the other interstitial unit, so ADname goes from SG to Priralio.
        Assert.Equal("Priralio", PlayerPrefs.GetString("ADname"));
        Do("click Cancel");
        // After Cancel no new request has been made, so the failed level logs that the
        // interstitial is not ready.
        Assert.Contains("Interstitial is not ready yet.", Log("drive -100 0 0", "wait 0.1"));
        Assert.True(Shown(1));
        Assert.Contains("HandleRewardBasedVideoLoaded", Output(() => RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build())));
    }

    [Fact]
    public void WalkersFollowTheirPathsForwardAndBackward()
    {
        Level(1);
        GameObject first = Find("Walker0(Clone)"), second = Find("Walker1(Clone)");
        Assert.True(first.GetComponent<Animation>().IsPlaying("walk0") && second.GetComponent<Animation>().IsPlaying("walk1"));
        Assert.False(Find("Marker0").GetComponent<Renderer>().enabled);
        first.GetComponent<PathFollow>().speed = second.GetComponent<PathFollow>().speed = 100;
        // At speed 100 for 0.14 s the first walker reaches point 1 and the second reaches point 2.
        Do("wait 0.14");
        Assert.Equal(1, first.GetComponent<PathFollow>().currentPoint);
        Assert.Equal(2, second.GetComponent<PathFollow>().currentPoint);
    }

    [Fact]
    public void SceneryCopiesTheFanPushesTheCubeAndStopsTheBus()
    {
        Level(1);
        Assert.Equal(Find("Fan").transform.rotation.y, Find("animation_24").transform.rotation.y, 4);
        Assert.Equal(1, Find("pillars_10").transform.position.y, 4);
        Assert.Equal(5, Find("pillars1_7").transform.position.y, 4);
        Assert.False(Find("Cube").GetComponent<addforce>().enabled);
        // The cube's push has already run: addforce is off and the velocity along z is between 24
        // and 27.
        Assert.InRange(Find("Cube").GetComponent<Rigidbody>().velocity.z, 24, 27);
        Material floor = The<Parking_box>().rend.material;
        Assert.Equal((Color)new Color32(255, 0, 0, 255), floor.color);
        // The floor texture scrolls by -0.5 per second of Time.time.
        Assert.Equal(-Time.time * 0.5f, floor.mainTextureOffset.x, 3);
        Assert.True(Find("bus").GetComponent<Animator>().enabled);
        Do("wait 26");
        // After 26 s the pillar is back at y = 1 and the bus animator is off.
        Assert.Equal(1, Find("pillars1_7").transform.position.y, 4);
        Assert.False(Find("bus").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void EffectsAndSoundsTurnOn()
    {
        Level(1);
        var smoke = Find("Smoke").GetComponent<ParticleSystem>();
        Assert.True(smoke.enableEmission && smoke.sizeBySpeed.enabled);
        Assert.Equal(14, smoke.sizeBySpeed.range.y);
        Assert.Equal(0.1f, smoke.sizeBySpeed.size.curveMultiplier);
        Assert.Equal(3, smoke.sizeBySpeed.size.curve.keys[0].value);
        var click = Find("Pause").GetComponent<button_click>();
        Do("click Pause");
        Assert.True(click.ob.isPlaying && Game.Pause_sound.isPlaying);
    }

    [Fact]
    public void LevelSoundControlActsOnlyWhileSoundIsOn()
    {
        PlayerPrefs.SetInt("soundOnOff", 1);
        AudioListener.pause = true;
        Level(1);
        Do("click Mute");
        // While soundOnOff is 1 the Mute button leaves AudioListener.pause unchanged.
        Assert.True(AudioListener.pause);
        PlayerPrefs.SetInt("soundOnOff", 0);
        Do("click Mute");
        Assert.False(AudioListener.pause);
        AudioListener.pause = true;
        Level(1);
        // With soundOnOff at 0, loading a level sets AudioListener.pause back to false.
        Assert.False(AudioListener.pause);
    }
}
