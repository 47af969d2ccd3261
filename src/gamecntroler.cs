/*
 * Runs one level of a car-driving scene. Start reads the saved level ("levelConditions") and the
 * chosen car (GameManager.instance.carsno), then activates and places that car, turns on the
 * level's objects and sets the star times on timeManager. A coroutine then moves the finish
 * trigger for that level and shows the driving controls. Three control layouts are picked by
 * GameManager.instance.setingchose: ScaleChangetoOne and the steering/slider/butons handlers apply
 * them, and ScaleChangetoZero hides them all. The startwaitchk and controlsshown flags gate
 * Update's per-frame drive/reverse swap. Pause, resume, replay, skip, next and menu buttons change
 * Time.timeScale, AudioListener.pause, the car's Rigidbody and PlayerPrefs, then load scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.TerrainToMesh;


/// <summary>
/// Every method reads the public fields directly, without null checks, so each reference a method
/// touches has to be assigned before that method runs.
/// </summary>
public class gamecntroler : MonoBehaviour {

	/// <summary>
	/// Parent objects of the steer, gas and camera-height sliders; the layout methods switch these
	/// on and off rather than the Slider components.
	/// </summary>
	public GameObject steerslider;
	public GameObject gasslider;
	public GameObject camslider;

	/// <summary>
	/// Both sliders are reset to 0 by steerpointerup and gaspointerup.
	/// </summary>
	public Slider steer;
	public Slider gascontrols;
	/// <summary>
	/// Holds the camera-height slider value scaled by 5, set in heightcam.
	/// </summary>
	float h;
	float d;

	public Slider heightcamera;
	public Text coins;
	/// <summary>
	/// Loaded from the "coin" PlayerPrefs key in Start and shown in coins; GetInt gives 0 when the
	/// key is absent.
	/// </summary>
	public int coin;
	public GameObject Main_player;
    /// <summary>
    /// Main_player is picked from this array by GameManager.instance.carsno, so that index must lie
    /// within the array.
    /// </summary>
    public GameObject[] Mainplayer;
    /// <summary>
    /// For level n, Start activates levelsdata[n - 1], so the array needs at least as many entries
    /// as the highest level used.
    /// </summary>
    public GameObject[] levelsdata;
	public Text leveltext;
	public GameObject[] dumyplayer;
	public GameObject[] arrowsarray;
	public GameObject timemangerobj;
	public GameObject racebtn;
	/// <summary>
	/// Chooses between the two camera presets in camposition; true means the low chase preset
	/// (distance 6, height 3) is in use.
	/// </summary>
	bool chasecam;

	public GameObject timerdialog;

	float leveltime;
	float stuntEndTime = -1f;
    bool lavalreplycompltchk = true;
	/// <summary>
	/// These four flags are set true by Start and resume_game and false by btnpause; pausechk also
	/// guards btnpause, so pressing pause again while paused does nothing.
	/// </summary>
	public bool timeoverchk;
	public bool levelcompltchk;
	public bool gameoverchk;
	public bool pausechk;
    /// <summary>
    /// When true, the camera button opens the height slider; ScaleChangetoZero puts it back to
    /// true.
    /// </summary>
    public bool cam = true;

	public GameObject btntouch;
	public GameObject btnsteering;
	public GameObject handbrakis;
	public GameObject imrdrive;
	public GameObject imgreverse;
    public Slider slidervalget;

	public GameObject transparentobj;
	public GameObject brakebtn;
    RCCCarControllerV2 rcccnrl;
    /// <summary>
    /// Set true by next_level and skip_level; Endfuntion only advances the "Level" key while it is
    /// true, then clears it.
    /// </summary>
    public bool levelscompletlist;
    public GameObject rccmaincamera;
    public GameObject leftbtn;
    public GameObject rateusdilog;
    public GameObject rightbtn;
    public GameObject sliderobjis;
    public GameObject geardriveoptn;
    public GameObject steeringoptn;
    public GameObject breakoptn;
    public GameObject camobjis;
    /// <summary>
    /// Set true at the start of levelstartdelay before any level branch reads it, so the
    /// levelstartchk tests there always pass.
    /// </summary>
    private  bool levelstartchk;

    public bool park = true;
	void Start () {
		// The coin count is read from PlayerPrefs and printed as plain text.
		coin= PlayerPrefs.GetInt ("coin");
		coins.text =  ""+coin;
		chasecam = true;
        levelscompletlist = false;

        // With no saved value GetInt returns 0, and then none of the level branches below match.
        levelnumber = PlayerPrefs.GetInt("levelConditions");

		Main_player = Mainplayer [GameManager.instance.carsno];
        // Physics must drive the car during play; btnpause makes it kinematic and resume_game
        // undoes that.
        Main_player.GetComponent<Rigidbody>().isKinematic = false;
        Main_player.SetActive (true);
		// These starting distance and height values are the same as the chase preset in
		// camposition, so its first press switches to the high view.
		rccmaincamera.GetComponent<EVP.VehicleCameraController> ().target = Main_player.transform;
		rccmaincamera.GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 6;
		rccmaincamera.GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 3;


		// Marks the level as running, so btnpause is allowed to pause it.
		timeoverchk=true;
		levelcompltchk=true;
		gameoverchk=true;
		pausechk=true;



		// startwaitchk starts true, so this block runs on every load: controls are hidden and then
		// restored by the coroutine after a zero-second wait, which is still at least one frame
		// later.
		if (startwaitchk == true) {
            ScaleChangetoZero();
            AdsManager.Instance.hideBanner();
            // Shifts the car 4 units on x, but each level branch below then overwrites the
            // position, so this shift only lasts when levelnumber is outside 1 to 10.
            Main_player.transform.position = new Vector3(Main_player.transform.position.x-4, Main_player.transform.position.y, Main_player.transform.position.z);
            sliderobjis.SetActive (false);
            StartCoroutine ("levelstartdelay", 0f);
		}
        // Each level branch puts the car at the same spawn point, turned 180 degrees about y,
        // activates levelsdata[level - 1] and sets the three star times. For example, level 4 sets
        // 90, 100 and 130 and a leveltime of 120.
        if (levelnumber==1)
        {
            leveltext.text = "1";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[0].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 60;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90;
        }
        if (levelnumber == 2)
        {
            leveltime = 60;
            leveltext.text = "2";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[1].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 70;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 80;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 100;
        }
        if (levelnumber == 3)
        {
            leveltime = 80;
            leveltext.text = "3";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            // Level 3 also switches off levelsdata[1] and level 4 switches off levelsdata[2]; the
            // other levels only switch their own entry on.
            levelsdata[1].SetActive(false);
            levelsdata[2].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime =80;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 100;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 120;
        }
        if (levelnumber == 4)
        {
            leveltime = 120;
            leveltext.text = "4";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[2].SetActive(false);
            levelsdata[3].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 90;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 100;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 130;
        }
        if (levelnumber == 5)
        {
            leveltime = 140;
            leveltext.text = "5";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[4].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 100;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 120;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 140;
        }
        if (levelnumber == 6)
        {
            leveltime = 180;
            leveltext.text = "6";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[5].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 110;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 130;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 150;
        }
        // Level 8 is tested before level 7, but each test is a separate if on one value, so their
        // order changes nothing.
        if (levelnumber == 8)
        {
            leveltime = 290;
            leveltext.text = "8";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[7].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 130;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 140;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 160;
        }
        if (levelnumber == 7)
        {
            leveltime = 200;
            leveltext.text = "7";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[6].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 140;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 160;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 170;
        }
        // The else binds only to the level 9 test. levelnumber can match just one value, so this
        // pair acts like two separate ifs.
        if (levelnumber == 9)
        {
            leveltime = 220;
            leveltext.text = "9";
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[8].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 150;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 160;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 180;
        }
        else if (levelnumber == 10)
        {
            leveltime = 240;
            // Built from levelnumber, so it reads "10" here.
            leveltext.text = "" + levelnumber;
            Main_player.transform.position = new Vector3(100.7f, -30.59f, -18.45f);
            Main_player.transform.rotation = Quaternion.Euler(0, -180, 0);
            levelsdata[9].SetActive(true);
            timemangerobj.GetComponent<timeManager>().firstStarTime = 200;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 240;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 260;

        }



        // Turning the controller off and on runs its OnDisable and OnEnable handlers after the
        // target and follow settings above are set.
        rccmaincamera.GetComponent<EVP.VehicleCameraController>().enabled = false;
        rccmaincamera.GetComponent<EVP.VehicleCameraController>().enabled = true;

        AdsManager.Instance.hideBanner();

    }
	bool startwaitchk=true;
    bool controlsshown = true;
    int levelnumber;
    /// <summary>
    /// Waits for whatever Start passes, which is 0, then places the finish trigger for the current
    /// level and shows the controls.
    /// </summary>
    IEnumerator levelstartdelay(float waitTime) {
		// Start passes 0, so the rest runs right after the yield.
		yield return new WaitForSeconds (waitTime);
		rccmaincamera.SetActive (true);
		// Clearing startwaitchk lets Update start swapping the drive and reverse buttons.
		startwaitchk = false;
        levelstartchk = true;
        // Shows the controls for the current setingchose layout before the finish trigger is
        // placed.
        ScaleChangetoOne();


        // Each level branch unpauses audio and moves trigringobj to that level's finish point.
        // From level 2 on, it also retargets the camera at Main_player; from level 3 on, it also
        // sets the trigger's rotation.
        if (levelnumber==1)
        {
            AudioListener.pause = false;
            trigringobj.transform.position = new Vector3(101.5f, -88.28f, -581.79f);
        }
        // levelstartchk was just set true, so this test comes down to levelnumber == 2.
        if (levelnumber == 2 && levelstartchk == true)
        {
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            Main_player.SetActive(true);
            trigringobj.transform.position = new Vector3(100.72f, -109.42f, -795.42f);
        }
        if (levelnumber == 3)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(255.5f, -122.85f, -676.1f);
            trigringobj.transform.rotation = Quaternion.Euler(0, 44.9533f, 0);
        }
        if (levelnumber == 4)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;

            trigringobj.transform.position = new Vector3(330.2f, -114.4f, -776.8f);
            trigringobj.transform.rotation = Quaternion.Euler(0, 18.8633f, 0);
        }
        if (levelnumber == 5)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(-657f, -145.16f, -1.10f);
            trigringobj.transform.rotation = Quaternion.Euler(0, -53.4582f, 0);
        }
        if (levelnumber == 6)
        {
           
                // Level 6 activates the car without the levelstartchk test; the result is the same
                // because that flag is already true.
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(272.2f, -164.7f, -1229.873f);
        }
        if (levelnumber == 7)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            
            trigringobj.transform.position = new Vector3(188.4f, -155.8f, -524.4f);
            trigringobj.transform.rotation = Quaternion.Euler(0, 50.4546f, 0);
        }
        if (levelnumber == 8)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(391.3f, -193.7f, -995.6f);
            trigringobj.transform.rotation = Quaternion.Euler(0, 48.4192f, 0);
        }
        // As in Start, the else pairs only with the level 9 test.
        if (levelnumber == 9)
        {  
            if (levelstartchk == true)
           
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;

            trigringobj.transform.position = new Vector3(777.7f, -194.9f, -787.4f);
            trigringobj.transform.rotation = Quaternion.Euler(0, 5.0346f, 0);
        }
        else if (levelnumber == 10)
        {
            if (levelstartchk == true)
                Main_player.SetActive(true);
            AudioListener.pause = false;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            trigringobj.transform.position = new Vector3(-60.40411f, -325.45f, -1282.8f);
            trigringobj.transform.rotation = Quaternion.Euler(0, -61.3022f, 0);

        }
    }


    /// <summary>
    /// Lays out the controls from setingchose. Here 0 shows the left/right buttons and gear option,
    /// 1 shows the steer and gas sliders, and 2 shows the touch button and the steering option at
    /// scale 1.2. Hidden objects are both deactivated and scaled to zero.
    /// </summary>
    public void btnchoseoptn() {
		
		if(GameManager.instance.setingchose==0) {
			
			gasslider.SetActive (false);
			steerslider.SetActive (false);
            btnsteering.SetActive(true);
			racebtn.SetActive (true);
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);
			
			btntouch.SetActive (false);
			
			// Scale stays at zero on hidden buttons, so a button that another method reactivates
			// stays invisible until its scale is restored.
			racebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			brakebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			handbrakis.transform.localScale = new Vector3 (.8f, .8f, 1f);
		
			geardriveoptn.SetActive (true);
			steeringoptn.SetActive (false);
			steeringoptn.transform.localScale = new Vector3 (0, 0, 0);
			leftbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			rightbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			leftbtn.SetActive (true);
			rightbtn.SetActive (true);
		}
		else if(GameManager.instance.setingchose==1) {
			steerslider.SetActive(true);
			gasslider.SetActive(true);
			btnsteering.SetActive(false);
			btntouch.SetActive(false);
			
			leftbtn.SetActive (false);
			rightbtn.SetActive (false);
			
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);
			
			racebtn.SetActive (false);
			brakebtn.SetActive (false);
			handbrakis.SetActive (false);
			
			racebtn.transform.localScale = new Vector3 (0, 0, 0);
			brakebtn.transform.localScale = new Vector3 (0, 0, 0);
			handbrakis.transform.localScale = new Vector3 (0, 0, 0);
			
			geardriveoptn.SetActive (false);
			steeringoptn.SetActive (false);
			steeringoptn.transform.localScale = new Vector3 (0, 0, 0);
		}
		else if(GameManager.instance.setingchose==2) {
            btnsteering.SetActive(false);
			gasslider.SetActive(false);
			steerslider.SetActive(false);
			geardriveoptn.SetActive (true);
			btntouch.SetActive (true);
			leftbtn.SetActive (false);
			rightbtn.SetActive (false);
			
			racebtn.SetActive (true);
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);
			
			racebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			brakebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			handbrakis.transform.localScale = new Vector3 (.8f, .8f, 1f);
			
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);
			
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);
			steeringoptn.SetActive (true);
			steeringoptn.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
	}
    private void tansparenimg()
    {
        transparentobj.SetActive(true);
    }
 
    /// <summary>
    /// Moved and rotated for each level by levelstartdelay.
    /// </summary>
    public GameObject trigringobj;
    public GameObject trigringobj2;
    /// <summary>
    /// Forces landscape orientation on every frame.
    /// </summary>
    void Update () {
        Screen.orientation = ScreenOrientation.Landscape;
       if (startwaitchk == false) {
			// Update redraws the drive/reverse buttons every frame only after the intro wait has
			// run (startwaitchk false) and while controls are shown (controlsshown true); the button
			// at setingchose 0 is never toggled here.
			if (slidervalget.value <= 0 && controlsshown == true && GameManager.instance.setingchose != 0) {
				// With the slider at 0 or below, the drive image and race button show and the
				// brake is hidden. With a value such as 0.3, the reverse image and brake button
				// show and the race button is hidden and scaled to zero.
				racebtn.SetActive (true);
				imrdrive.SetActive (true);
				imgreverse.SetActive (false);
				brakebtn.SetActive (false);
				racebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
				brakebtn.transform.localScale = new Vector3 (0, 0, 0);
			} else if (slidervalget.value > 0 && controlsshown == true && GameManager.instance.setingchose != 0) {
				imrdrive.SetActive (false);
				imgreverse.SetActive (true);
				racebtn.SetActive (false);
				brakebtn.SetActive (true);
				racebtn.transform.localScale = new Vector3 (0, 0, 0);
				brakebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			}
		}
	}
	int playerindex;

	/// <summary>
	/// Shows the driving controls again and sets controlsshown so Update resumes swapping
	/// drive/reverse; its layout per setingchose differs from btnchoseoptn.
	/// </summary>
	public void ScaleChangetoOne() {
        // Setting controlsshown first lets Update's swap take over the race and brake buttons
        // again from the next frame.
        controlsshown = true;
        timerdialog.SetActive(true);

        pausebtn.SetActive (true);
		handbrakis.SetActive (true);
		AudioListener.pause=false;
		// The pause button only becomes visible again once this scale is restored, because
		// ScaleChangetoZero shrinks it to zero.
		pausebtn.transform.localScale = new Vector3 (.8878384f, .8878384f, .8878384f);
		
		geardriveoptn.SetActive (true);
		breakoptn.SetActive (true);
		camobjis.SetActive (true);
		// Value 1 shows the steering option at scale 1.2, 2 shows the left/right buttons, and 0
		// shows the sliders and hides every button. In layouts 1 and 2 the race button is only
		// rescaled here; Update decides whether it is active.
		if(GameManager.instance.setingchose==1) {
			geardriveoptn.SetActive (true);
			steerslider.SetActive(false);
			gasslider.SetActive(false);
			btnsteering.SetActive(false);

			btntouch.SetActive (false);
			leftbtn.SetActive (false);
			rightbtn.SetActive (false);
			brakebtn.SetActive (true);
			handbrakis.SetActive (true);

			steeringoptn.SetActive (true);
			steeringoptn.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);
			
			racebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			brakebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			handbrakis.transform.localScale = new Vector3 (.8f, .8f, 1f);
		}
		else if(GameManager.instance.setingchose==2) {
			geardriveoptn.SetActive (true);
			steerslider.SetActive(false);
			gasslider.SetActive(false);
			btnsteering.SetActive(false);

			btntouch.SetActive (false);
			leftbtn.SetActive (true);
			rightbtn.SetActive (true);

			brakebtn.SetActive (true);
			handbrakis.SetActive (true);

			racebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			brakebtn.transform.localScale = new Vector3 (.8f, .7f, 1f);
			handbrakis.transform.localScale = new Vector3 (.8f, .8f, 1f);
			
			leftbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
			rightbtn.transform.localScale = new Vector3 (0.9497759f, 1.354724f, 0.7628521f);
		}
		else if(GameManager.instance.setingchose==0) {

			btntouch.SetActive (false);

			steerslider.SetActive (true);
			gasslider.SetActive (true);
            btnsteering.SetActive(false);
            geardriveoptn.SetActive (false);
			steeringoptn.SetActive (false);
			btntouch.SetActive (false);
			leftbtn.SetActive (false);
			rightbtn.SetActive (false);
			racebtn.SetActive (false);
			brakebtn.SetActive (false);
			handbrakis.SetActive (false);
			
			racebtn.transform.localScale = new Vector3 (0, 0, 0);
			brakebtn.transform.localScale = new Vector3 (0, 0, 0);
			handbrakis.transform.localScale = new Vector3 (0, 0, 0);
			
			leftbtn.transform.localScale = new Vector3 (0, 0, 0);
			rightbtn.transform.localScale = new Vector3 (0, 0, 0);
		}
		pausebtn.SetActive (true);
	}

	/// <summary>
	/// Hides every control and the pause button, clearing controlsshown so Update stops re-showing
	/// the drive and brake buttons, and sets cam so the camera button next opens the height slider.
	/// </summary>
	public void ScaleChangetoZero() {
        racebtn.SetActive (false);
        brakebtn.SetActive (false);
        leftbtn.SetActive (false);
        rightbtn.SetActive (false);
        handbrakis.SetActive (false);
        controlsshown = false;
        timerdialog.SetActive(false);
        btnsteering.SetActive(false);
        btntouch.SetActive (false);
        pausebtn.SetActive (false);
		camslider.SetActive (false);
		cam = true;
		
		// The steering option is only scaled to zero here, not deactivated.
		steeringoptn.transform.localScale = new Vector3 (0, 0, 0);
		racebtn.transform.localScale = new Vector3 (0, 0, 0);
		brakebtn.transform.localScale = new Vector3 (0, 0, 0);
		leftbtn.transform.localScale = new Vector3 (0, 0, 0);
		rightbtn.transform.localScale = new Vector3 (0, 0, 0);
		pausebtn.transform.localScale = new Vector3 (0, 0, 0);
		handbrakis.transform.localScale = new Vector3 (0, 0, 0);
		
		imrdrive.SetActive (false);
		imgreverse.SetActive (false);
		geardriveoptn.SetActive (false);
		breakoptn.SetActive (false);
		camobjis.SetActive (false);
		// The pause button is both scaled to zero and deactivated, so ScaleChangetoOne must do
		// both to bring it back.
		pausebtn.SetActive (false);
    }

	/// <summary>
	/// Undoes btnpause: the car is no longer kinematic, time runs at 1 again, the four flags are
	/// set true so pause works again, and the dialog is hidden. The controls come back in the
	/// current setingchose layout.
	/// </summary>
	public void resume_game()
	{
		AdsManager.Instance.hideBanner ();
        Main_player.GetComponent<Rigidbody>().isKinematic = false;
        Time.timeScale = 1;
		gameoverchk = true;
		levelcompltchk = true;
		timeoverchk = true;
		pausechk = true;
		pausedialog.SetActive (false);
		ScaleChangetoOne ();
		AudioListener.pause = false;

	}

	/// <summary>
	/// Each press switches between the low chase preset (distance 6, height 3) and a high view
	/// (distance 5, height 12). heightcam writes the same two settings, so whichever runs last
	/// wins.
	/// </summary>
	public void camposition()
	{

        if (chasecam==true)
        {
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = 5;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height =12;
            chasecam = false;
        }
        else if (chasecam==false)
        {
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().target = Main_player.transform;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = 6;
            rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height = 3;
            chasecam = true;
        }
   
    }

    public GameObject pausebtn;

    /// <summary>
    /// Runs only when pausechk is set. It shows ads, hides the controls, freezes the car by making
    /// it kinematic, pauses audio, clears the flags and stops time last. A second press is ignored
    /// until resume_game sets pausechk again.
    /// </summary>
    public void btnpause()
    {
        if (pausechk)
        {
            AdsManager.Instance.showUnityApplovinAdmob();
            AdsManager.Instance.showBanner();
            ScaleChangetoZero();
            Main_player.GetComponent<Rigidbody>().isKinematic = true;
            AudioListener.pause = true;
            gameoverchk = false;
            levelcompltchk = false;
            timeoverchk = false;
            pausedialog.SetActive(true);
            pausechk = false;
            Time.timeScale = 0;
        }
	}
	public GameObject pausedialog;
	public GameObject gameoverdialog;
	public GameObject levlecompletedialog;
	public GameObject levleallgamecomplet;
	public GameObject timeoverdialog;

	/// <summary>
	/// Waits waitTime seconds, then shows the pause dialog and stops time.
	/// </summary>
	IEnumerator pausedelay(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		pausedialog.SetActive (true);
		Time.timeScale = 0;
	}

    /// <summary>
    /// Time.timeScale is global and carries across scene loads, so it is set back to 1 before the
    /// menu loads. "levelConditions" is written back with its own value, so it stays the same.
    /// </summary>
    public void btnmainmenu()
    {
        Time.timeScale = 1;
        AdsManager.Instance.ShowInterstitail();

        AudioListener.pause = true;
        ScaleChangetoZero();
        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level);
        SceneManager.LoadScene("Main_Menu");
    }

   /// <summary>
   /// Waits, then leaves "levelConditions" as it was and loads the main menu scene.
   /// </summary>
   private IEnumerator mainmenudelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        int current_level1 = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level1);
        SceneManager.LoadScene("Main_Menu");
    }

    /// <summary>
    /// Adds one to "levelConditions" (for example 4 becomes 5) and reloads build index 3, whose
    /// Start reads the new value. It does not call Endfuntion, so "Level" is not advanced here.
    /// </summary>
    public void next_level()
    {
        AdsManager.Instance.hideBanner();

        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level + 1);
        levelscompletlist = true;
        SceneManager.LoadScene(3);
    }

	/// <summary>
	/// Endfuntion runs before the increment because it compares "levelConditions" with "Level".
	/// With both at 5, "Level" becomes 6 and then "levelConditions" becomes 6; if the increment
	/// came first, 6 would not equal 5 and nothing would unlock.
	/// </summary>
	public void skip_level()
	{
		levelscompletlist = true;
		Endfuntion ();
        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level + 1);
        SceneManager.LoadScene(3);
    }
	/// <summary>
	/// Reloads build index 3 with the same level. Audio is paused here and is unpaused again when
	/// the level's branch in levelstartdelay runs.
	/// </summary>
	public void replay_game()
	{  
        Time.timeScale = 1;
        AdsManager.Instance.hideBanner();

        AudioListener.pause = true;
        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level);
        SceneManager.LoadScene(3);

    }

    /// <summary>
    /// Advances "Level" only while levelscompletlist is set, "Level" is between 1 and 41, and the
    /// level being played equals "Level". For example, replaying level 2 with "Level" at 3 changes
    /// nothing, while finishing level 3 raises it to 4. The flag is cleared either way once the
    /// range test passes.
    /// </summary>
    public void Endfuntion()
    {
        if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 41 && levelscompletlist == true)
        {
            int current_level = PlayerPrefs.GetInt("Level");
            if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("Level", current_level + 1);
            }

            levelscompletlist = false;
        }
    }
  
   /// <summary>
   /// Turns the slider into camera height and distance. At 0 it gives the default height 3 and
   /// distance 6; at 0.5, h is 2.5, so height is 6.5 and distance is 3.5; at 1, height is 10 and
   /// distance is 1.
   /// </summary>
   public void heightcam()
    {
        h = heightcamera.value * 5;
        rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height = 3 + (h * 1.4f);
        rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = 6 - (h);
    }

	/// <summary>
	/// Sets the steer slider back to 0; gaspointerup below does the same for the gas slider.
	/// </summary>
	public void steerpointerup()
	{

		steer.value = 0;
	}
	public void gaspointerup()
	{
		gascontrols.value = 0;
	}

    /// <summary>
    /// Switches between the camera button and the height slider, showing one and hiding the other.
    /// </summary>
    public void camera()
    {
        if (cam == true)
        {

            camslider.SetActive(true);
            camobjis.SetActive(false);

            cam = false;
        }
        else
        {
            cam = true;
            camobjis.SetActive(true);
            camslider.SetActive(false);

        }
    }
    /// <summary>
    /// resume_game first restores the controls for the old setingchose, then this method overrides
    /// them with the steering layout and stores 1. The next ScaleChangetoOne, after a pause, then
    /// rebuilds this same layout.
    /// </summary>
    public void steering()
    {
        resume_game();
        gasslider.SetActive(false);
        steerslider.SetActive(false);
        geardriveoptn.SetActive(true);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);

        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);

        racebtn.transform.localScale = new Vector3(.8f, .7f, 1f);
        brakebtn.transform.localScale = new Vector3(.8f, .7f, 1f);
        handbrakis.transform.localScale = new Vector3(.8f, .8f, 1f);


        leftbtn.transform.localScale = new Vector3(0,0,0);
        rightbtn.transform.localScale = new Vector3(0, 0, 0);

        brakebtn.SetActive(true);
        handbrakis.SetActive(true);
        steeringoptn.SetActive(true);
        steeringoptn.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        GameManager.instance.setingchose = 1;
    }
    /// <summary>
    /// Resumes, switches to the steer and gas sliders with every button hidden and scaled to zero,
    /// and stores 0, which ScaleChangetoOne also lays out as sliders.
    /// </summary>
    public void slider()
    {
        resume_game();
        steerslider.SetActive(true);
        gasslider.SetActive(true);
        leftbtn.SetActive(false);
        rightbtn.SetActive(false);

        leftbtn.transform.localScale = new Vector3(0,0,0);
        rightbtn.transform.localScale = new Vector3(0, 0, 0);

        racebtn.SetActive(false);
        brakebtn.SetActive(false);
        handbrakis.SetActive(false);


        racebtn.transform.localScale = new Vector3(0, 0, 0);
        brakebtn.transform.localScale = new Vector3(0, 0, 0);
        handbrakis.transform.localScale = new Vector3(0, 0, 0);

        geardriveoptn.SetActive(false);
        steeringoptn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(0, 0, 0);
        GameManager.instance.setingchose = 0;
    }
    /// <summary>
    /// Resumes, shows the race, brake, handbrake and left/right buttons with the gear option, and
    /// stores 2, which ScaleChangetoOne also lays out with left/right buttons.
    /// </summary>
    public void butons()
    {
        resume_game();
        gasslider.SetActive(false);
        steerslider.SetActive(false);

        racebtn.SetActive(true);
        brakebtn.SetActive(true);
        handbrakis.SetActive(true);

        racebtn.transform.localScale = new Vector3(.8f, .7f, 1f);
        brakebtn.transform.localScale = new Vector3(.8f, .7f, 1f);
        handbrakis.transform.localScale = new Vector3(.8f, .8f, 1f);

        geardriveoptn.SetActive(true);
        steeringoptn.SetActive(false);
        steeringoptn.transform.localScale = new Vector3(0, 0, 0);


        leftbtn.transform.localScale = new Vector3(0.9497759f, 1.354724f, 0.7628521f);
        rightbtn.transform.localScale = new Vector3(0.9497759f, 1.354724f, 0.7628521f);
        leftbtn.SetActive(true);
        rightbtn.SetActive(true);
        GameManager.instance.setingchose = 2;
    }


}
