/*
 * Plays the level through the scene that Level builds and the commands it takes, checking what the
 * level's scripts are expected to do. Play wipes PlayerPrefs, rebuilds the scene, sets the menu's
 * choices and runs one frame so Start has run before any command. Level, PlayerPrefs,
 * Time.timeScale and GameManager are static and shared by every test, so these tests rely on the
 * assembly-wide setting in TimeManagerTests.cs that turns off parallel runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Plays the level through the scene that the example builds and its commands.</summary>
public class LevelTests
{
    /// <summary>
    /// level goes to levelConditions (the level to play), unlocked to Level (the highest level
    /// open) and coin to the balance. DeleteAll comes first so star keys from an earlier test don't
    /// carry over. carsno and the setting are written after Build but before the first Frame, so
    /// Start reads them.
    /// </summary>
    static gamecntroler Play(int level, int setting = 0, int unlocked = 0, int coin = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("levelConditions", level);
        PlayerPrefs.SetInt("Level", unlocked);
        PlayerPrefs.SetInt("coin", coin);
        Level.Build();
        GameManager.instance.carsno = 1;
        GameManager.instance.setingchose = setting;
        Level.Frame();
        return Level.controller;
    }

    /// <summary>
    /// Transform.Find also returns inactive children, so this reads each star's own activeSelf and
    /// never gets null for stars 1 to 3.
    /// </summary>
    static bool Star(gamecntroler level, int n) => level.levlecompletedialog.transform.Find("star (" + n + ")").gameObject.activeSelf;

    [Fact]
    public void LevelStartPlacesCarLevelTextsStarTimesAndFinish()
    {
        // Level 3 with the wheel setting and 250 coins is expected to drive car 1, turn on
        // levelsdata[2] (level i sits at index i - 1) and set the timer's three star limits.
        var level = Play(3, setting: 1, coin: 250);
        var timer = level.timemangerobj.GetComponent<timeManager>();
        Assert.Same(level.Mainplayer[1], level.Main_player);
        Assert.True(level.Main_player.activeSelf);
        Assert.Equal(new Vector3(100.7f, -30.59f, -18.45f), level.Main_player.transform.position);
        Assert.True(level.levelsdata[2].activeSelf);
        Assert.Equal(("3", "250"), (level.leveltext.text, level.coins.text));
        Assert.Equal(new[] { 80f, 100f, 120f }, new[] { timer.firstStarTime, timer.SecondStarTime, timer.ThirdStarTime });
        Assert.True(level.steeringoptn.activeSelf);
        Assert.Equal(new Vector3(255.5f, -122.85f, -676.1f), level.trigringobj.transform.position);

        // Only ten level objects exist, so levelConditions 11 turns none of them on.
        level = Play(11);
        Assert.DoesNotContain(level.levelsdata, data => data.activeSelf);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void ControlsFollowTheSetting(int setting)
    {
        // Each setting is expected to show its own controls. One press of btnchoseoptn then moves
        // sliders to buttons, wheel to sliders and buttons to wheel.
        var level = Play(1, setting);
        Assert.Equal(setting == 0, level.steerslider.activeSelf && level.gasslider.activeSelf);
        Assert.Equal(setting == 1, level.steeringoptn.activeSelf && level.steeringoptn.transform.localScale.x > 0);
        Assert.Equal(setting == 2, level.leftbtn.activeSelf && level.rightbtn.activeSelf);

        Level.Command("btnchoseoptn");
        Assert.Equal(setting == 0, level.btnsteering.activeSelf && level.leftbtn.activeSelf);
        Assert.Equal(setting == 1, level.steerslider.activeSelf);
        Assert.Equal(setting == 2, level.btntouch.activeSelf && level.steeringoptn.activeSelf);
    }

    [Theory]
    [InlineData("slider", 0)]
    [InlineData("steering", 1)]
    [InlineData("butons", 2)]
    public void PauseDialogSettingResumesAndIsSaved(string button, int setting)
    {
        // Play starts on a different setting, for example 0 when the button is "butons", so the
        // pause dialog's button really has to change it.
        var level = Play(1, (setting + 1) % 3);
        Level.Command("btnpause");
        Level.Command(button);
        // Choosing a setting in the pause dialog is expected to resume play at timeScale 1 and
        // store the choice in GameManager.setingchose.
        Assert.Equal(1, Time.timeScale);
        Assert.False(level.pausedialog.activeSelf);
        Assert.Equal(setting, GameManager.instance.setingchose);
        Assert.Equal(setting == 0, level.steerslider.activeSelf);
        Assert.Equal(setting == 2, level.leftbtn.activeSelf);
    }

    [Fact]
    public void GearShowsDriveAtZeroAndReverseAbove()
    {
        // The gear images change in Update, so a Frame follows each slide. At 0.5 the reverse
        // image and brake show; at 0 the drive image and race button show.
        var level = Play(1, 1);
        Level.Command("slide slidervalget 0.5");
        Level.Frame();
        Assert.Equal((false, true, false, true), (level.imrdrive.activeSelf, level.imgreverse.activeSelf, level.racebtn.activeSelf, level.brakebtn.activeSelf));
        Level.Command("slide slidervalget 0");
        Level.Frame();
        Assert.Equal((true, false, true, false), (level.imrdrive.activeSelf, level.imgreverse.activeSelf, level.racebtn.activeSelf, level.brakebtn.activeSelf));
    }

    [Fact]
    public void PauseStopsTheCarAndTimeUntilResumed()
    {
        // While paused the car is expected to be kinematic and timeScale 0. The dialog is hidden
        // by hand, and a second btnpause press while paused must not bring it back.
        var level = Play(1);
        var car = level.Main_player.GetComponent<Rigidbody>();
        Level.Command("btnpause");
        Assert.True(car.isKinematic);
        Assert.Equal(0, Time.timeScale);
        Assert.True(level.pausedialog.activeSelf);
        level.pausedialog.SetActive(false);
        Level.Command("btnpause");
        Assert.False(level.pausedialog.activeSelf);

        Level.Command("resume_game");
        Assert.False(car.isKinematic);
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.pausebtn.activeSelf);
    }

    [Fact]
    public void CameraViewsButtonAndHeight()
    {
        var level = Play(1);
        var follow = level.rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings;
        // Each camposition press toggles the follow settings between distance 5, height 12 and
        // distance 6, height 3.
        Level.Command("camposition");
        Assert.Equal((5f, 12f), (follow.distance, follow.height));
        Level.Command("camposition");
        Assert.Equal((6f, 3f), (follow.distance, follow.height));

        Level.Command("camera");
        Assert.Equal((true, false), (level.camslider.activeSelf, level.camobjis.activeSelf));
        Level.Command("camera");
        Assert.Equal((false, true), (level.camslider.activeSelf, level.camobjis.activeSelf));

        // With heightcamera at 0.4, heightcam is expected to give height 5.8 and distance 4,
        // compared to 4 decimal places because of float arithmetic.
        Level.Command("slide heightcamera 0.4");
        Level.Command("heightcam");
        Assert.Equal(5.8f, follow.height, 4);
        Assert.Equal(4f, follow.distance, 4);
    }

    [Fact]
    public void ReleasingASliderSetsItToZero()
    {
        var level = Play(1);
        // Releasing a slider is expected to drop it to 0, whatever value it held.
        Level.Command("slide steer 0.7");
        Level.Command("slide gascontrols 0.9");
        Level.Command("steerpointerup");
        Level.Command("gaspointerup");
        Assert.Equal((0f, 0f), (level.steer.value, level.gascontrols.value));
    }

    [Fact]
    public void ParkingGrantsTheRatedRewardAndUnlocksTheNextLevel()
    {
        // The timer is set directly to 75 s, so the rating doesn't depend on how many frames run.
        // Level 2 at that time is expected to earn 2 stars and 400 coins, bringing the balance
        // from 100 to 500 and unlocking level 3.
        var level = Play(2, unlocked: 2, coin: 100);
        level.timemangerobj.GetComponent<timeManager>().time = 75;
        Level.Command("park");
        Level.Command("run 1");
        Assert.Equal(("400", "500"), (Level.finish.earnedcoins.text, Level.finish.coinbalance.text));
        Assert.Equal((500, 2, 3), (PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("star2"), PlayerPrefs.GetInt("Level")));
        Assert.True(level.levlecompletedialog.activeSelf);
        Assert.Equal((true, true, false), (Star(level, 1), Star(level, 2), Star(level, 3)));
    }

    [Fact]
    public void FinishGrantsNothingToOtherCollidersAndUnlocksNothingBelowTheHighestLevel()
    {
        var level = Play(2, unlocked: 2);
        // A collider on an object tagged "Untagged" rather than "frontcol" is expected to earn
        // nothing and open no dialog.
        var body = new GameObject("body").AddComponent<Collider>();
        Level.finish.gameObject.SendMessage("OnTriggerStay", body);
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("Level")));
        Assert.False(level.levlecompletedialog.activeSelf);

        // With level 5 already unlocked, replaying level 2 leaves Level at 5. A new timer at 0 s
        // earns 600 coins within "run 0.1", which is 5 frames.
        level = Play(2, unlocked: 5);
        Level.Command("park");
        Level.Command("run 0.1");
        Assert.Equal((600, 5), (PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("Level")));
        Assert.True(level.levlecompletedialog.activeSelf);
    }

    [Fact]
    public void LevelThreeAsksForARatingFirst()
    {
        // On level 3 the rating dialog is expected between 45 and 55 frames after parking, with
        // the 600 coins already granted. After rateusbtn the completion dialog appears between 0.2
        // s and 0.3 s later, and level 4 unlocks.
        var level = Play(3, unlocked: 3);
        Level.Command("park");
        Level.Command("run 0.9");
        Assert.False(level.rateusdilog.activeSelf);
        Level.Command("run 0.2");
        Assert.True(level.rateusdilog.activeSelf);
        Assert.False(level.levlecompletedialog.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("coin"));

        Level.Command("rateusbtn");
        Level.Command("run 0.2");
        Assert.False(level.levlecompletedialog.activeSelf);
        Level.Command("run 0.1");
        Assert.False(level.rateusdilog.activeSelf);
        Assert.True(level.levlecompletedialog.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void DecliningToRateUnlocksTheNextLevel()
    {
        // Declining the rating is expected to open the completion dialog at once and unlock level
        // 4.
        var level = Play(3, unlocked: 3);
        Level.Command("park");
        Level.Command("run 1.1");
        Level.Command("ratbtnNO");
        Assert.True(level.levlecompletedialog.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }

    [Theory]
    [InlineData(0, 3, 600)]
    [InlineData(200, 2, 400)]
    [InlineData(250, 1, 200)]
    public void LevelTenOpensAllLevelsComplete(float time, int stars, int coin)
    {
        // Level 10 is expected to rate 0 s, 200 s and 250 s as 3, 2 and 1 stars, worth 600, 400
        // and 200 coins. It opens the all-levels dialog instead of the level dialog and sets Level
        // to 11.
        var level = Play(10, unlocked: 10);
        level.timemangerobj.GetComponent<timeManager>().time = time;
        Level.Command("park");
        Level.Command("run 1");
        Assert.True(level.levleallgamecomplet.activeSelf);
        Assert.False(level.levlecompletedialog.activeSelf);
        Assert.Equal((stars, 11, coin), (PlayerPrefs.GetInt("star10"), PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("coin")));

        // A one-star replay keeps the better rating.
        Level.Command("replay_game");
        // replay_game asks for scene 3, so Command rebuilt the scene; this frame runs Start on the
        // new objects.
        Level.Frame();
        // Level.controller is read afresh because the local variable still points at the
        // controller from before the rebuild.
        Level.controller.timemangerobj.GetComponent<timeManager>().time = 250;
        Level.Command("park");
        Level.Command("run 1");
        Assert.Equal((stars, coin + 200), (PlayerPrefs.GetInt("star10"), PlayerPrefs.GetInt("coin")));
    }

    [Fact]
    public void LeavingTheFinishResetsAndHidesItsSlider()
    {
        // The slider is moved and shown first, so that leaving visibly resets it to 0 and hides
        // it.
        Play(1);
        Level.finish.sliderBarcntrl.value = 0.5f;
        Level.finish.Slidercontrol.SetActive(true);
        Level.Command("park");
        Level.Command("leave");
        Assert.Equal(0, Level.finish.sliderBarcntrl.value);
        Assert.False(Level.finish.Slidercontrol.activeSelf);
        Assert.False(Level.finish.fillarea.activeSelf);
    }

    [Fact]
    public void SceneChangesLoadTheLevelOrTheMenu()
    {
        // next_level is expected to load level 3 through a rebuild (a new controller) without
        // unlocking it; skip_level unlocks it too.
        Play(2, unlocked: 2);
        var played = Level.controller;
        Level.Command("next_level");
        Assert.NotSame(played, Level.controller);
        Assert.Equal((3, 2), (PlayerPrefs.GetInt("levelConditions"), PlayerPrefs.GetInt("Level")));

        Play(2, unlocked: 2);
        Level.Command("skip_level");
        Assert.Equal((3, 3), (PlayerPrefs.GetInt("levelConditions"), PlayerPrefs.GetInt("Level")));

        Play(2);
        played = Level.controller;
        // Replay and main menu are pressed while paused, so both are expected to restore timeScale
        // 1. The menu request only sets sceneToLoad, because Command rebuilds only for scene 3.
        Level.Command("btnpause");
        Level.Command("replay_game");
        Assert.NotSame(played, Level.controller);
        Assert.Equal((2, 1f), (PlayerPrefs.GetInt("levelConditions"), Time.timeScale));

        Play(2);
        Level.Command("btnpause");
        Level.Command("btnmainmenu");
        Assert.Equal(("Main_Menu", 1f), (SceneManager.sceneToLoad, Time.timeScale));
    }
}
