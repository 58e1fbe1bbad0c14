using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives pause, help pages and game over. The help page shown at any moment is whichever object
/// currentHelp points to, so reassign it before calling ShowHelp or HideHelp.
/// </summary>
public class UIManager : MonoBehaviour {

	// Var for text. slider and pause items
	GameObject[] pauseObjects;
	GameObject currentHelp;
	GameObject helpIntro;
	GameObject helpSpike;
	GameObject helpTeleport;
	GameObject helpFirePit;
	GameObject helpStorm;
	GameObject helpShield;

	GameObject gameOver;

	int page = 0;
	bool checkScore;

	public static bool paused;

	//game storm resets
	public StormController stopStorm;

	//mute
	AudioSource audioSource;



	//sets time for resume
	public static float universalTime;

	void Start () {


		// The game starts frozen; the first Pause press runs ValidateScore and then resumes,
		// because timeScale is 0 rather than universalTime.
		Time.timeScale = 0;
		universalTime = 1;

		audioSource = GetComponent<AudioSource>();
		pauseObjects = GameObject.FindGameObjectsWithTag ("Pause");
		hidePaused ();

	gameOver = GameObject.FindGameObjectWithTag ("Game Over");
	// Each help object is hidden through currentHelp. Every tagged object must exist, or HideHelp
	// throws.
	currentHelp = gameOver;
	HideHelp ();

	helpShield = GameObject.FindGameObjectWithTag ("Help Shield");
	currentHelp = helpShield;
		HideHelp ();

	helpStorm = GameObject.FindGameObjectWithTag ("Help Storm");
	currentHelp = helpStorm;
		HideHelp ();
		
	helpFirePit = GameObject.FindGameObjectWithTag ("Help Fire Pit");
	currentHelp = helpFirePit;
		HideHelp ();

	helpTeleport = GameObject.FindGameObjectWithTag ("Help Teleport");
	currentHelp = helpTeleport;
		HideHelp ();

	helpSpike = GameObject.FindGameObjectWithTag ("Help Spike");
	currentHelp = helpSpike;
		HideHelp ();

	helpIntro = GameObject.FindGameObjectWithTag ("Help Intro");
	// The intro page is left visible and stays the current page.
	currentHelp = helpIntro;

	checkScore = true;

	}
	
	// Update is called once per frame
	void Update () {
		//quit
		if (Input.GetKey("escape")) {
						Application.Quit();
				} 
		//mute
		if(Input.GetKeyDown(KeyCode.M))
		{
			if (audioSource.mute) 
			{
			audioSource.mute = false;
			}
			else
			{
			audioSource.mute = true;
			}
		}

		DoGetInputs ();
		if (!GameOver.displayGameOver) {
			DoPause();
		} else if (GameOver.displayGameOver == true) {
			// Game over takes the place of pausing until restart, and it keeps time frozen every
			// frame.
			currentHelp = gameOver;
			Time.timeScale = 0;
			ShowHelp();
			if (Input.GetButtonDown (InputDetection.Restart)) {
				// The storm is cleared before the reload because stormActive is static and would
				// carry over into the new scene.
				StormController.stormActive = false;
				stopStorm.DoStormChildList ();
				GameOver.displayGameOver = false;
				DoDeathAni.gameOver = false;
				SceneManager.LoadScene("mad1", LoadSceneMode.Single);
			}
		}
	}

	public void DoPause(){
		//brings it up and turning Time to 0
		if (Input.GetButtonDown (InputDetection.Pause)) {
			// ValidateScore picks the help page for the current level. Once level 5 is reached,
			// checkScore is false and paging through the help is unlocked.
			if (checkScore){
				ValidateScore();
			}
			//sets time to fater slower when paused
			if (Time.timeScale == universalTime) {
				Time.timeScale = 0;
				// A pending announcement (nonzero) is moved to state 2 while paused.
				if(AnnouncementManager.powerAnnouncement!=0)
				{AnnouncementManager.powerAnnouncement =2;}
				showPaused ();
				ShowHelp ();
				paused = true;
					//puts things back to normal
			} else if (Time.timeScale == 0) {
					Time.timeScale = universalTime;
					hidePaused ();
					HideHelp ();
					paused = false;
			}
		}
	///below code turns switches screens on command
		if ((Time.timeScale == 0)&&(checkScore == false))
		{
		if (Input.GetButtonDown (InputDetection.Next)) {
			switch (page) {
				//intro star
				case 0:
					break;
				case 1:
					HideHelp ();
					currentHelp = helpSpike;
					ShowHelp ();
					page ++;
					break;
				case 2:
					HideHelp ();
					currentHelp = helpTeleport;
					ShowHelp ();
					page ++;
					break;
				case 3:
					HideHelp ();
					currentHelp = helpFirePit;
					ShowHelp ();
					page ++;
					break;
				case 4:
					HideHelp ();
					currentHelp = helpStorm;
					ShowHelp ();
					page ++;
					break;
				case 5:
					HideHelp ();
					currentHelp = helpShield;
					ShowHelp ();
					page ++;
					break;
				//shield end
				default:
					break;
				}
		}
			//go back a screen
		if (Input.GetButtonDown (InputDetection.Back)) {
			switch (page) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				HideHelp();
				currentHelp = helpIntro;
				ShowHelp();
				page --;
				break;
			case 3:
				HideHelp();
				currentHelp = helpSpike;
				ShowHelp();
				page --;
				break;
			case 4:
				HideHelp();
				currentHelp = helpTeleport;
				ShowHelp();
				page --;
				break;
			case 5:
				HideHelp();
				currentHelp = helpFirePit;
				ShowHelp();
				page --;
				break;
			case 6:
				HideHelp();
				currentHelp = helpStorm;
				ShowHelp();
				page --;
				break;
				default:
					break;
			}
		}
		}
//ends 'if timescale = 0 check		
	}

	//show and hide pause current functionality
	public void showPaused(){
		for (int i = 0; i < pauseObjects.Length; i ++){
						pauseObjects [i].SetActive (true);
				}
	}
	public void hidePaused(){
		for (int i = 0; i < pauseObjects.Length; i ++){
			pauseObjects [i].SetActive (false);
		}
	}

	public void HideHelp(){
		currentHelp.SetActive (false);
	}

	public void ShowHelp(){
		currentHelp.SetActive (true);
	}

	public void ValidateScore(){
		if(ScoreManager.currentLevel == 1 && AnnouncementManager.powerAnnouncement > 0)
		{currentHelp = helpSpike;}
		else if(ScoreManager.currentLevel == 2)
		{currentHelp = helpTeleport;}
		else if(ScoreManager.currentLevel == 3)
		{currentHelp = helpFirePit;}
		else if(ScoreManager.currentLevel == 4)
		{currentHelp = helpStorm;}
		else if(ScoreManager.currentLevel == 5)
		{
			currentHelp = helpShield;
			checkScore =false;
			// Page 6 is the shield page, the last one, so Next does nothing more until Back is
			// pressed.
			page = 6;
			showPaused();
			// Throws if no active object is tagged GrayOut, for example on a second pass after it
			// has been hidden.
			GameObject.FindGameObjectWithTag("GrayOut").SetActive(false);
		}
		else 
		{currentHelp = helpIntro;}
	}

	public void DoGetInputs () {
		InputDetection.PS4_Controller = System.Array.IndexOf (Input.GetJoystickNames (), "Wireless Controller") >= 0 ? 1 : 0;
	}
}
