/*
 * Grants the end-of-level reward when a parked vehicle reaches this trigger, then closes the
 * level. While an object tagged "frontcol" stays inside the trigger and the gamecontroller object
 * reports both its park and levelcompltchk flags as true, the star rating held by timeManager
 * becomes a coin payout by level band. The best star count for levels 1 to 10 is written to
 * PlayerPrefs, and timeManager's pause flag is set. The ending then depends on the stored
 * levelConditions value: 3 shows the rate-us prompt, whose handlers lead on to the level-complete
 * dialog; 10 opens the all-levels dialog; any other value opens the level-complete dialog at once.
 * Start must run first, because it loads the coin balance, star records and level number that the
 * reward uses, and it sets the leveladd flag that every ending clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class triggringcollision : MonoBehaviour
{
    /// <summary>
    /// Running coin balance, loaded from the "coin" key in Start. Each reward adds to it and writes
    /// the whole total back, so the key gets the new balance, not just the payout.
    /// </summary>
    private int coins;
    /// <summary>
    /// Stored best star count for level 1, read in Start; the fields that follow hold the counts
    /// for the later levels by number. Only star1 to star10 are loaded and compared in this class.
    /// </summary>
    private int star1;
    private int star2;
    private int star3;
    private int star4;
    private int star5;
    private int star6;
    private int star7;
    private int star8;
    private int star9;
    private int star10;
    private int star11;
    private int star12;
    private int star13;
    private int star14;
    private int star15;
    private int star16;
    private int star17;
    private int star18;
    private int star19;
    private int star20;
    private int star21;
    private int star22;
    private int star23;
    private int star24;
    private int star25;
    private int star26;
    private int star27;
    private int star28;
    private int star29;
    private int star30;
    private int star31;
    private int star32;
    private int star33;
    private int star34;
    private int star35;
    private int star36;
    private int star37;
    private int star38;
    private int star39;
    private int star40;
    private int star41;
    private int star42;
    private int star43;
    private int star44;
    private int star45;
    private int star46;
    private int star47;
    private int star48;
    private int star49;
    private int star50;
    private int star51;
    private int star52;
    private int star53;
    private int star54;
    private int star55;
    private int star56;
    private int star57;
    private int star58;
    private int star59;
    private int star60;
    private int star61;
    private int star62;
    private int star63;
    private int star64;
    private int star65;
    private int star66;
    private int star67;
    private int star68;
    private int star69;
    private int star70;
    private int star71;
    private int star72;
    private int star73;
    private int star74;
    private int star75;

    public Renderer[] parkingarray;
    public Text coinbalance;
    public Text earnedcoins;
    Renderer rend;
    public GameObject rateusdilogis;
    public GameObject timemanage;
    public GameObject levelcompletdialog;
    /// <summary>
    /// Copies of gamecntroler's levelcompltchk and park flags. Both are overwritten on each
    /// OnTriggerStay call before the reward check uses them.
    /// </summary>
    bool levelcompletis;
    bool parkis;
    public GameObject Slidercontrol;
    float timeduration;

    public Slider sliderBarcntrl;
    public GameObject fillarea;
    float timedurationIs;
    /// <summary>
    /// One-shot guard for the reward. It is true from Start, and each of the three endings in
    /// OnTriggerStay sets it false, so later physics steps with the same collider inside add no
    /// more coins.
    /// </summary>
    bool leveladd;
    int currentSCore;
    bool levelcompltwill;
    /// <summary>
    /// Level index from the "levelConditions" key, read once in Start. It picks the coin band and
    /// which star key is written.
    /// </summary>
    int levelnumber;

    int scorepoint = 5;
    public float increaseFillArea = 0.5f;

    /// <summary>
    /// Public flag that each ending in OnTriggerStay sets false; nothing in this class reads it.
    /// </summary>
    public bool timescale = true;

    void Start()
    {
        // Star records are read once at scene start. The "< 3" and "< 2" checks below compare
        // against these values, not against anything written during this scene.
        star1 = PlayerPrefs.GetInt("star1");
        star2 = PlayerPrefs.GetInt("star2");
        star3 = PlayerPrefs.GetInt("star3");
        star4 = PlayerPrefs.GetInt("star4");
        star5 = PlayerPrefs.GetInt("star5");
        star6 = PlayerPrefs.GetInt("star6");
        star7 = PlayerPrefs.GetInt("star7");
        star8 = PlayerPrefs.GetInt("star8");
        star9 = PlayerPrefs.GetInt("star9");
        star10 = PlayerPrefs.GetInt("star10");



        coins = PlayerPrefs.GetInt("coin");
        leveladd = true;
        rend = GetComponent<Renderer>();
        // Time.timeScale is global and persists across scene loads, so the scene is set back to
        // normal speed here.
        Time.timeScale = 1;
        levelnumber = PlayerPrefs.GetInt("levelConditions");
        levelcompltwill = false;
        // The slider starts disabled and its container hidden; OnTriggerExit hides the container
        // again and zeroes the value.
        sliderBarcntrl.enabled = false;
        Slidercontrol.SetActive(false);
    }
    /// <summary>
    /// Entering the trigger does nothing. The reward is checked in OnTriggerStay instead, so the
    /// controller flags can turn true after the vehicle has entered.
    /// </summary>
    void OnTriggerEnter(Collider coldr)
    {
    }
    void update()
    {


    }
    /// <summary>
    /// This runs on every physics step while a collider stays inside the trigger. Both flags are
    /// read fresh each step, so the reward is only granted once gamecntroler reports park and
    /// levelcompltchk as true, and only while leveladd is still true: every ending clears it.
    /// </summary>
    void OnTriggerStay(Collider coldr)
    {
        // Both flags are looked up through GameObject.Find on every step. An object named
        // "gamecontroller" with a gamecntroler component must exist in the scene, or these lines
        // throw.
        parkis = GameObject.Find("gamecontroller").GetComponent<gamecntroler>().park;
        levelcompletis = GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelcompltchk;
        // All four conditions must hold at once. A collider with any other tag never triggers the
        // reward, and once leveladd is false the whole block is skipped.
        if (coldr.gameObject.tag == "frontcol" && levelcompletis && parkis && leveladd)
        {

            // The branches cover star values 3, 2, 1 and 0. For any other value, no coins, star
            // record or pause change happen, but the ending block after the branches still runs.
            if (timemanage.GetComponent<timeManager>().star == 3)
            {
                timemanage.GetComponent<timeManager>().pause = true;
                // Payout bands by level number for three stars: levels up to 15 and levels 16 to
                // 30 both pay 600, 31 to 45 pay 900, 46 to 60 pay 1200, and 61 to 75 pay 1500. A
                // level above 75 matches no band, so nothing is added and earnedcoins keeps its
                // old text. A value of 15 or less, including 0 from a missing key, lands in the
                // first band.
                if (levelnumber <= 15)
                {
                    // earnedcoins shows this finish's payout, while coinbalance shows the new
                    // total. For example, a balance of 1000 on level 20 with three stars becomes
                    // 1600.
                    earnedcoins.text = 600 + "";
                    coins += 600;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 30 && levelnumber > 15)
                {
                    earnedcoins.text = 600 + "";
                    coins += 600;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 45 && levelnumber > 30)
                {
                    earnedcoins.text = 900 + "";
                    coins += 900;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 60 && levelnumber > 45)
                {
                    earnedcoins.text = 1200 + "";
                    coins += 1200;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);
                }
                else if (levelnumber <= 75 && levelnumber > 60)
                {
                    earnedcoins.text = 1500 + "";
                    coins += 1500;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                /////level conditions third star////////
                if (levelnumber == 1)
                {
                    // Writes 3 only when the record loaded in Start is lower, so a stored 3 is
                    // left untouched.
                    if (star1 < 3)
                    {
                        PlayerPrefs.SetInt("star1", 3);
                    }
                }
                else if (levelnumber == 2)
                {
                    if (star2 < 3)
                    {
                        PlayerPrefs.SetInt("star2", 3);
                    }
                }

                else if (levelnumber == 3)
                {
                    if (star3 < 3)
                    {
                        PlayerPrefs.SetInt("star3", 3);
                    }
                }
                else if (levelnumber == 4)
                {
                    if (star4 < 3)
                    {
                        PlayerPrefs.SetInt("star4", 3);
                    }
                }
                else if (levelnumber == 5)
                {
                    if (star5 < 3)
                    {
                        PlayerPrefs.SetInt("star5", 3);
                    }
                }
                else if (levelnumber == 6)
                {
                    if (star6 < 3)
                    {
                        PlayerPrefs.SetInt("star6", 3);
                    }
                }
                else if (levelnumber == 7)
                {
                    if (star7 < 3)
                    {
                        PlayerPrefs.SetInt("star7", 3);
                    }
                }
                else if (levelnumber == 8)
                {
                    if (star8 < 3)
                    {
                        PlayerPrefs.SetInt("star8", 3);
                    }
                }
                else if (levelnumber == 9)
                {
                    if (star9 < 3)
                    {
                        PlayerPrefs.SetInt("star9", 3);
                    }
                }
                else if (levelnumber == 10)
                {
                    if (star10 < 3)
                    {
                        PlayerPrefs.SetInt("star10", 3);
                    }
                }

            }
            else if (timemanage.GetComponent<timeManager>().star == 2)
            {
                // Two stars hide the third star icon on the completion dialog. The child must be
                // named exactly "star (3)", or Find returns null and this line throws.
                levelcompletdialog.transform.Find("star (3)").gameObject.SetActive(false);
                timemanage.GetComponent<timeManager>().pause = true;
                // Two-star payouts are two thirds of the three-star ones: 400, 400, 600, 800 and
                // 1000 across the five bands.
                if (levelnumber <= 15)
                {
                    earnedcoins.text = 400 + "";
                    coins += 400;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 30 && levelnumber > 15)
                {
                    earnedcoins.text = 400 + "";
                    coins += 400;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 45 && levelnumber > 30)
                {
                    earnedcoins.text = 600 + "";
                    coins += 600;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 60 && levelnumber > 45)
                {
                    earnedcoins.text = 800 + "";
                    coins += 800;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 75 && levelnumber > 60)
                {
                    earnedcoins.text = 1000 + "";
                    coins += 1000;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                /////level conditions second star////////
                if (levelnumber == 1)
                {
                    // A two-star finish replaces any stored record below 3 with 2, so only a
                    // stored 3 survives. For example, a level first cleared with one star (record
                    // 1) and replayed for two ends with record 2.
                    if (star1 < 3)
                    {
                        PlayerPrefs.SetInt("star1", 2);
                    }
                }
                else if (levelnumber == 2)
                {
                    if (star2 < 3)
                    {
                        PlayerPrefs.SetInt("star2", 2);
                    }
                }
                else if (levelnumber == 3)
                {
                    if (star3 < 3)
                    {
                        PlayerPrefs.SetInt("star3", 2);
                    }
                }
                else if (levelnumber == 4)
                {
                    if (star4 < 3)
                    {
                        PlayerPrefs.SetInt("star4", 2);
                    }
                }
                else if (levelnumber == 5)
                {
                    if (star5 < 3)
                    {
                        PlayerPrefs.SetInt("star5", 2);
                    }
                }
                else if (levelnumber == 6)
                {
                    if (star6 < 3)
                    {
                        PlayerPrefs.SetInt("star6", 2);
                    }
                }
                else if (levelnumber == 7)
                {
                    if (star7 < 3)
                    {
                        PlayerPrefs.SetInt("star7", 2);
                    }
                }
                else if (levelnumber == 8)
                {
                    if (star8 < 3)
                    {
                        PlayerPrefs.SetInt("star8", 2);
                    }
                }
                else if (levelnumber == 9)
                {
                    if (star9 < 3)
                    {
                        PlayerPrefs.SetInt("star9", 2);
                    }
                }
                else if (levelnumber == 10)
                {
                    if (star10 < 3)
                    {
                        PlayerPrefs.SetInt("star10", 2);
                    }
                }

            }
            else if (timemanage.GetComponent<timeManager>().star == 1)
            {

                // One star hides the second and third icons, leaving only "star (1)" visible.
                levelcompletdialog.transform.Find("star (2)").gameObject.SetActive(false);
                levelcompletdialog.transform.Find("star (3)").gameObject.SetActive(false);
                timemanage.GetComponent<timeManager>().pause = true;

                // One-star payouts are a third of the three-star ones: 200, 200, 300, 400 and 500
                // per band.
                if (levelnumber <= 15)
                {
                    earnedcoins.text = 200 + "";
                    coins += 200;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);
                    

                }
                else if (levelnumber <= 30 && levelnumber > 15)
                {
                    earnedcoins.text = 200 + "";
                    coins += 200;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 45 && levelnumber > 30)
                {
                    earnedcoins.text = 300 + "";
                    coins += 300;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                else if (levelnumber <= 60 && levelnumber > 45)
                {
                    earnedcoins.text = 400 + "";
                    coins += 400;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);
                }
                else if (levelnumber <= 75 && levelnumber > 60)
                {
                    earnedcoins.text = 500 + "";
                    coins += 500;
                    coinbalance.text = "" + coins;
                    PlayerPrefs.SetInt("coin", coins);

                }
                /////level conditions first star////////
                if (levelnumber == 1)
                {
                    // The one-star write tests "< 2" rather than "< 3", so a stored 2 or 3 is kept
                    // and only 0 or 1 becomes 1. A level with record 2 that is replayed for one
                    // star still keeps 2.
                    if (star1 < 2)
                    {
                        PlayerPrefs.SetInt("star1", 1);
                    }
                }
                else if (levelnumber == 2)
                {
                    if (star2 < 2)
                    {
                        PlayerPrefs.SetInt("star2", 1);
                    }
                }

                else if (levelnumber == 3)
                {
                    if (star3 < 2)
                    {
                        PlayerPrefs.SetInt("star3", 1);
                    }
                }
                else if (levelnumber == 4)
                {
                    if (star4 < 2)
                    {
                        PlayerPrefs.SetInt("star4", 1);
                    }
                }
                else if (levelnumber == 5)
                {
                    if (star5 < 2)
                    {
                        PlayerPrefs.SetInt("star5", 1);
                    }
                }
                else if (levelnumber == 6)
                {
                    if (star6 < 2)
                    {
                        PlayerPrefs.SetInt("star6", 1);
                    }
                }
                else if (levelnumber == 7)
                {
                    if (star7 < 2)
                    {
                        PlayerPrefs.SetInt("star7", 1);
                    }
                }
                else if (levelnumber == 8)
                {
                    if (star8 < 2)
                    {
                        PlayerPrefs.SetInt("star8", 1);
                    }
                }
                else if (levelnumber == 9)
                {
                    if (star9 < 2)
                    {
                        PlayerPrefs.SetInt("star9", 1);
                    }
                }
                else if (levelnumber == 10)
                {
                    if (star10 < 2)
                    {
                        PlayerPrefs.SetInt("star10", 1);
                    }
                }

            }
            else if (timemanage.GetComponent<timeManager>().star == 0)
            {
                // Zero stars hide all three icons and add nothing. coinbalance is refreshed with
                // the unchanged total, and no star record is written.
                levelcompletdialog.transform.Find("star (1)").gameObject.SetActive(false);
                levelcompletdialog.transform.Find("star (2)").gameObject.SetActive(false);
                levelcompletdialog.transform.Find("star (3)").gameObject.SetActive(false);
                coinbalance.text = "" + coins;
                earnedcoins.text = "0";
                timemanage.GetComponent<timeManager>().pause = true;
            }
            // The ending is chosen by reading "levelConditions" again rather than using
            // levelnumber. Both come from the same key, and nothing in this class writes it.
            if (PlayerPrefs.GetInt("levelConditions") == 3)
            {
                timescale = false;
                leveladd = false;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().ScaleChangetoZero();
                AudioListener.pause = true;
                Slidercontrol.SetActive(false);
                // The rate-us dialog appears after one second through rateusdelay, started by
                // name. This path neither opens the level-complete dialog nor calls Endfuntion;
                // rateusbtn and ratbtnNO are the handlers here that do so afterwards.
                StartCoroutine("rateusdelay", 1f);
                leveladd = false;
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 10)
            {

                // Level 10 ends with the all-levels-complete dialog instead of the regular one,
                // and the rate-us dialog is hidden.
                timescale = false;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().ScaleChangetoZero();
                AdsManager.Instance.showUnityApplovinAdmob();
                AdsManager.Instance.showBanner();
                AudioListener.pause = true;
                Slidercontrol.SetActive(false);
                rateusdilogis.SetActive(false);
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levleallgamecomplet.SetActive(true);
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
                AudioListener.pause = true;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();
                leveladd = false;
            }
            else
            {
                // The normal path also clears gamecntroler's gameover, levelcomplete, timeover and
                // pause flags.
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().ScaleChangetoZero();
                // Same sequence as the level 10 path, except that the regular level-complete
                // dialog opens in place of the all-levels one.
                AdsManager.Instance.showUnityApplovinAdmob();
                AdsManager.Instance.showBanner();
                AudioListener.pause = true;
                Slidercontrol.SetActive(false);
                timescale = false;
                rateusdilogis.SetActive(false);
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levlecompletedialog.SetActive(true);
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
                AudioListener.pause = true;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();
                leveladd = false;
                // These four flags are cleared after Endfuntion. levelcompltchk is therefore false
                // on the next physics step, and the reward condition fails there apart from
                // leveladd.
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().gameoverchk = false;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelcompltchk = false;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().timeoverchk = false;
                GameObject.Find("gamecontroller").GetComponent<gamecntroler>().pausechk = false;
            }


        }
    }
    /// <summary>
    /// Handler for declining the rate-us prompt. It shows ads, then the level-complete dialog, with
    /// audio kept paused, and calls Endfuntion as the rate button does.
    /// </summary>
    public void ratbtnNO()
    {
        // Runs at once with no coroutine. The rate path reaches the same dialog through
        // levelcompletdelay and makes no ad calls.
        AdsManager.Instance.showUnityApplovinAdmob();
        AdsManager.Instance.showBanner();
        rateusdilogis.SetActive(false);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levlecompletedialog.SetActive(true);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
        AudioListener.pause = true;
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();
    }
    /// <summary>
    /// Rate handler: it opens the URL through Application.OpenURL, then opens the level-complete
    /// dialog a quarter second later through levelcompletdelay.
    /// </summary>
    public void rateusbtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
        // Started by name with 0.25f as the delay passed to levelcompletdelay.
        StartCoroutine("levelcompletdelay", 0.25f);
    }
    /// <summary>
    /// Runs for any collider that leaves the trigger, whatever its tag. The slider value goes back
    /// to 0, and both the slider container and the fill area are hidden.
    /// </summary>
    void OnTriggerExit(Collider coldr)
    {


        sliderBarcntrl.value = 0;
        Slidercontrol.SetActive(false);
        fillarea.SetActive(false);

    }
    /// <summary>
    /// After the given delay, this closes the rate-us dialog, opens the level-complete dialog, sets
    /// levelscompletlist, pauses audio and calls Endfuntion, in that order.
    /// </summary>
    IEnumerator levelcompletdelay(float duration)
    {

        // WaitForSeconds counts scaled time, so the wait advances only while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(duration);
        rateusdilogis.SetActive(false);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levlecompletedialog.SetActive(true);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
        AudioListener.pause = true;

        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();
    }
    /// <summary>
    /// Does the same as levelcompletdelay but without a delay, for callers that need the switch at
    /// once.
    /// </summary>
    public void wait()
    {
        rateusdilogis.SetActive(false);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levlecompletedialog.SetActive(true);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
        AudioListener.pause = true;

        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();

    }
    /// <summary>
    /// Same as levelcompletdelay, but it opens the all-levels-complete dialog instead.
    /// </summary>
    IEnumerator allgamecompletdelay(float duration)
    {

        // Same scaled-time wait as in levelcompletdelay; the dialog switch happens only after it
        // elapses.
        yield return new WaitForSeconds(duration);
        rateusdilogis.SetActive(false);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levleallgamecomplet.SetActive(true);
        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().levelscompletlist = true;
        AudioListener.pause = true;

        GameObject.Find("gamecontroller").GetComponent<gamecntroler>().Endfuntion();
    }
    /// <summary>
    /// Only shows the rate-us dialog. It hides no other dialog, pauses no audio and calls no
    /// Endfuntion; those steps are left to rateusbtn and ratbtnNO.
    /// </summary>
    IEnumerator rateusdelay(float duration)
    {
        // The level 3 ending passes 1, so the prompt appears one second of scaled time after the
        // reward.
        yield return new WaitForSeconds(duration);
        rateusdilogis.SetActive(true);
    }
}
