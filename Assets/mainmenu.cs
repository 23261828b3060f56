/*
 * Drives the main-menu scene. On Start it reads saved progress and sound settings from
 * PlayerPrefs, hides the lock overlays for unlocked levels and shows the matching sound toggle.
 * The public methods are UI button handlers that open panels, switch sound, quit, or load scenes.
 * Four bool flags record which overlay is open, so Escape in Update closes that overlay, or
 * toggles the quit dialog when none is open. The level buttons in each group all load one shared
 * scene and differ only in the number they save to PlayerPrefs before loading.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	public GameObject lockrajasthan;
	public GameObject missionscreen;
	public GameObject quitdialog;
	public GameObject helpdialog;
	public GameObject strtbtn;
	public GameObject soundOn;
	public GameObject soundOff;
	public AudioClip bubbleClick;
	public GameObject morebtn;
	public GameObject helpbtn;
	public GameObject levelselection;
	public GameObject levelselection2;
	public GameObject loading;
	/// <summary>
	/// lock2 to lock8 cover level buttons in the first group. Start deactivates them according to
	/// the saved "lock" value.
	/// </summary>
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	/// <summary>
	/// lock22 to lock26 do the same for the second group, driven by the saved "lock2" value.
	/// </summary>
	public GameObject lock22;
	public GameObject lock23;
	public GameObject lock24;
	public GameObject lock25;
	public GameObject lock26;

	/// <summary>
	/// Only one of these flags is expected to be true at a time. Update reads them in a fixed
	/// priority to decide what Escape closes.
	/// </summary>
	bool islevelselection;
	bool isQuit;
	bool ishelp;
	bool ismission;

	// Use this for initialization
	void Start () {
		print ("fff "+PlayerPrefs.GetInt("completeLevel"));
		// 9 is the value play8 saves, the last button of the first group. Reaching it clears every
		// first-group lock, whatever "lock" holds.
		if(PlayerPrefs.GetInt("completeLevel")==9)
		{
			lockrajasthan.SetActive(false);
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
			lock8.SetActive(false);
		}
		print ("here u goooo"+PlayerPrefs.GetInt("lock2"));
		// Time.timeScale is global and survives scene loads. Resetting it here keeps a value left
		// by another scene, such as the 0.5 set by camerarotate.cam, from slowing the menu.
		Time.timeScale=1.0f;
		PlayerPrefs.GetString("isVolume");
		// If "isVolume" was never saved, it is neither "off" nor "on". Neither branch then runs,
		// so both toggles keep their scene state and AudioListener.volume is left unchanged.
		if(PlayerPrefs.GetString("isVolume")=="off"){
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			AudioListener.volume=0.0f;
		}
		if(PlayerPrefs.GetString("isVolume")=="on"){
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			AudioListener.volume=1.0f;
		}
		isQuit = false;
		ishelp = false;
		islevelselection = false;
        // Unlocking is cumulative. A saved value N deactivates lock2 through lockN, so 4 hides
        // lock2, lock3 and lock4. Values outside 2 to 8, including the default 0, unlock nothing
        // here.
        if(PlayerPrefs.GetInt("lock") == 2)
		{
			lock2.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 3)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 4)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 5)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 6)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 7)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock") == 8)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
			lock8.SetActive(false);
		}

		// Same cumulative rule for the second group over values 2 to 6. For example, 3 hides
		// lock22 and lock23.
		if(PlayerPrefs.GetInt("lock2") == 2)
		{
			lock22.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock2") == 3)
		{
			lock22.SetActive(false);
			lock23.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock2") == 4)
		{
			lock22.SetActive(false);
			lock23.SetActive(false);
			lock24.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock2") == 5)
		{
			lock22.SetActive(false);
			lock23.SetActive(false);
			lock24.SetActive(false);
			lock25.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("lock2") == 6)
		{
			lock22.SetActive(false);
			lock23.SetActive(false);
			lock24.SetActive(false);
			lock25.SetActive(false);
			lock26.SetActive(false);
		}
	
	}
	/// <summary>
	/// This is the handler for the visible "sound on" button, so pressing it mutes. It saves "off"
	/// so that the next Start restores the muted state, then swaps which toggle is shown.
	/// </summary>
	public void soundOnButtonMethod(){
		PlayerPrefs.GetString("isVolume");
		PlayerPrefs.SetString ("isVolume", "off");
		AudioListener.volume=0.0f;
		soundOn.SetActive(false);
		soundOff.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	/// <summary>
	/// This is the reverse of soundOnButtonMethod. It saves "on" and restores full volume before
	/// the click is played.
	/// </summary>
	public void soundOffButtonMethod(){
		PlayerPrefs.GetString("isVolume");
		PlayerPrefs.SetString ("isVolume", "on");
		AudioListener.volume=1.0f;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		soundOn.SetActive(true);
		soundOff.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		// When no overlay is open, Escape toggles the quit dialog. Otherwise it closes only one
		// overlay, checking help first, then level selection, then the mission screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!ishelp && !islevelselection && !ismission)
			{
				isQuit = !isQuit;
				if (isQuit)
				{
					GetComponent<AudioSource>().PlayOneShot(bubbleClick);
					quitdialog.SetActive(true);
					strtbtn.gameObject.SetActive(false);
					soundOn.gameObject.SetActive(false);
					soundOff.gameObject.SetActive(false);
					morebtn.gameObject.SetActive(false);
					helpbtn.gameObject.SetActive(false);

				}
				else
				{
					GetComponent<AudioSource>().PlayOneShot(bubbleClick);
					quitdialog.SetActive(false);
					isQuit = false;
					strtbtn.gameObject.SetActive(true);
					// The toggles are restored from the live AudioListener.volume rather than from
					// PlayerPrefs, so the one matching the current mute state reappears.
					soundOn.gameObject.SetActive(AudioListener.volume>0.0f);
					soundOff.gameObject.SetActive(AudioListener.volume==0.0f);
					morebtn.gameObject.SetActive(true);
					helpbtn.gameObject.SetActive(true);

				}
			}
			else if (ishelp)
			{
				ishelp = false;
				helpdialog.SetActive(false);
			}
			else if (islevelselection)
			{
				// A single flag covers both level-selection panels, so both are closed together.
				islevelselection = false;
				levelselection.SetActive(false);
				levelselection2.SetActive(false);
			}
			else if (ismission)
			{
				ismission = false;
                missionscreen.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Setting ismission lets Escape close this screen. No click sound is played here.
	/// </summary>
	public void missionscrn()
	{
		missionscreen.SetActive(true);
		ismission = true;
	}
	/// <summary>
	/// This replaces the mission screen with the first level-selection panel. ismission is cleared
	/// so that Escape now targets level selection.
	/// </summary>
	public void start(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		islevelselection = true;
		levelselection.SetActive (true);
		missionscreen.SetActive(false);
		ismission = false;
	}
	/// <summary>
	/// This is the same as start, but it opens the second group's panel.
	/// </summary>
	public void start2(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		islevelselection = true;
		levelselection2.SetActive (true);
		missionscreen.SetActive(false);
		ismission = false;
	}
	/// <summary>
	/// This opens level selection without a click sound and without touching the mission screen.
	/// </summary>
	public void lvlselect(){
		islevelselection = true;
		levelselection.SetActive(true);
	}
	/// <summary>
	/// play through play8 all load "level1" and save "completeLevel" as 1 through 9. For example,
	/// play3 saves 4. The value 9 from play8 is the one Start checks to unlock the whole first
	/// group.
	/// </summary>
	public void play(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 1);
	}
	public void play1(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 2);
	}
	public void play2(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 3);
	}
	public void play3(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 4);
	}
	public void play4(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 5);
	}
	public void play5(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 6);
	}
	public void play6(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 7);
	}
	public void play7(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 8);
	}
	public void play8(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level1");
		PlayerPrefs.SetInt("completeLevel", 9);
	}


	/// <summary>
	/// play21 through play26 load "level11" and save "completeLevel2" as 1 through 6.
	/// </summary>
	public void play21(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 1);
	}
	public void play22(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 2);
	}
	public void play23(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 3);
	}
	public void play24(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 4);
	}
	public void play25(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 5);
	}
	public void play26(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
		PlayerPrefs.SetInt("completeLevel2", 6);
	}


	/// <summary>
	/// This opens an external store page through the platform's URL handler.
	/// </summary>
	public void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}


	/// <summary>
	/// This shows the quit dialog and hides the main buttons, but it leaves isQuit false. The first
	/// Escape afterwards therefore takes the "show" branch again, and only a second Escape closes
	/// the dialog.
	/// </summary>
	public void exit()
	{
			quitdialog.SetActive(true);

			strtbtn.gameObject.SetActive(false);
			soundOn.gameObject.SetActive(false);
			soundOff.gameObject.SetActive(false);
			morebtn.gameObject.SetActive(false);
			helpbtn.gameObject.SetActive(false);
	}
	/// <summary>
	/// Unlike exit, this sets isQuit but keeps the main buttons visible. The next Escape takes the
	/// close branch, which re-shows them anyway.
	/// </summary>
	public void showquit()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		isQuit = true;
		quitdialog.SetActive(true);
	}
	/// <summary>
	/// Application.Quit ends the player build. It has no effect inside the editor.
	/// </summary>
	public void yes()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		Application.Quit();
	}
	/// <summary>
	/// This mirrors the close branch of Escape in Update. It hides the dialog, clears isQuit and
	/// restores the buttons, with the sound toggle chosen from the live volume.
	/// </summary>
	public void no()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
				quitdialog.SetActive(false);
				isQuit = false;

		strtbtn.gameObject.SetActive(true);
		soundOn.gameObject.SetActive(AudioListener.volume>0.0f);
		soundOff.gameObject.SetActive(AudioListener.volume==0.0f);
		morebtn.gameObject.SetActive(true);
		helpbtn.gameObject.SetActive(true);
	}
	/// <summary>
	/// Because ishelp is checked first, Escape closes help before any other overlay.
	/// </summary>
	public void showhelp()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		ishelp=true;
		helpdialog.SetActive(true);
	}
	/// <summary>
	/// This loads the "mainmenu" scene. That reloads the menu components, so Start runs again and
	/// rebuilds the locks and sound toggles from PlayerPrefs.
	/// </summary>
	public void menu()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		helpdialog.SetActive(false);
		Application.LoadLevel("mainmenu");


	}
	/// <summary>
	/// AudioListener.pause and Time.timeScale are global and persist across scene loads, so both
	/// are cleared before loading. Only this variant also shows the loading panel. None of the
	/// nextlevel methods update PlayerPrefs.
	/// </summary>
	public void nextlevel(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		loading.SetActive(true);
		Application.LoadLevel("level1");
	}

	/// <summary>
	/// nextlevelN for N from 1 to 14 loads the scene "level" followed by N+1. For example,
	/// nextlevel1 loads "level2".
	/// </summary>
	public void nextlevel1(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level2");

	}
	public void nextlevel2(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level3");


	}
	public void nextlevel3(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level4");
	}
	public void nextlevel4(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level5");
	}
	public void nextlevel5(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level6");
	}
	public void nextlevel6(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level7");
	}
	public void nextlevel7(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level8");
	}
	public void nextlevel8(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level9");
	}
	/// <summary>
	/// Following the same N+1 rule, nextlevel9 loads "level10".
	/// </summary>
	public void nextlevel9(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level10");
	}
	public void nextlevel10(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level11");
	}
	/// <summary>
	/// nextlevel11 loads "level12".
	/// </summary>
	public void nextlevel11(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level12");
	}
	public void nextlevel12(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level13");
	}
	public void nextlevel13(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level14");
	}
	/// <summary>
	/// nextlevel14 is the last of these handlers and loads "level15".
	/// </summary>
	public void nextlevel14(){
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		AudioListener.pause=false;
		Time.timeScale=1.0f;
		Application.LoadLevel("level15");
	}
}
