/*
 * Drives the game through Program.Command as a player would, then checks the resulting scene
 * objects, PlayerPrefs, time scale and sound. Each test inherits from Game a fresh menu with its
 * first frame already run. It seeds prefs or hides placeholders where a job needs a starting
 * state, and reads results through Find, Active and Runner. Hide acts on the current scene's
 * placeholders, so it follows the command that loads a scene. HideOnLoad wraps the scene builder
 * for objects that must be hidden before a new scene's scripts start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, numbered as there.
public class JobTests : Game {
	/// <summary>
	/// Prefs are saved before the menu is rebuilt so its scripts read them, and timeScale 0 checks
	/// that loading the menu sets it back to 1. The asserts expect lock 4 to hide lock4 but not
	/// lock5, and lock2 3 to hide lock23 but not lock24. completeLevel 9 then also hides
	/// lockrajasthan and lock8.
	/// </summary>
	[Fact]
	public void Job01_SavedProgressOpensLevels () {
		PlayerPrefs.SetInt ("lock", 4);
		PlayerPrefs.SetInt ("lock2", 3);
		Time.timeScale = 0;
		Play ("click menu");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Active ("lock4"));
		Assert.True (Active ("lock5"));
		Assert.False (Active ("lock23"));
		Assert.True (Active ("lock24"));
		PlayerPrefs.SetInt ("completeLevel", 9);
		Play ("click menu");
		Assert.False (Active ("lockrajasthan"));
		Assert.False (Active ("lock8"));
	}

	[Fact]
	public void Job02_SoundSetting () {
		Assert.Contains ("sound bubbleClick", Play ("click soundOnButtonMethod"));
		Assert.Equal ("off", PlayerPrefs.GetString ("isVolume"));
		// Volume is forced to 1 before the menu reloads, so reading 0 afterwards shows the saved
		// "off" was applied on load rather than left over from the click.
		AudioListener.volume = 1;
		Play ("click menu");
		Assert.Equal (0f, AudioListener.volume);
		Assert.False (Active ("soundOn"));
		Assert.True (Active ("soundOff"));
		Assert.Contains ("sound bubbleClick", Play ("click soundOffButtonMethod"));
		Assert.Equal ("on", PlayerPrefs.GetString ("isVolume"));
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (Active ("soundOn"));
		Assert.False (Active ("soundOff"));
	}

	[Fact]
	public void Job03_MenuPanels () {
		// Placeholders start active, so these panels are hidden first to make each button's effect
		// visible.
		Hide ("missionscreen", "levelselection", "levelselection2", "helpdialog", "quitdialog");
		Play ("click missionscrn");
		Assert.True (Active ("missionscreen"));
		Play ("click start2");
		Assert.True (Active ("levelselection2"));
		Assert.False (Active ("missionscreen"));
		Play ("click lvlselect");
		Assert.True (Active ("levelselection"));
		Play ("click exit");
		Assert.True (Active ("quitdialog"));
		Assert.False (Active ("strtbtn") || Active ("soundOn") || Active ("soundOff") || Active ("morebtn") || Active ("helpbtn"));
		Play ("click no");
		Assert.False (Active ("quitdialog"));
		Assert.True (Active ("strtbtn") && Active ("soundOn") && Active ("morebtn") && Active ("helpbtn"));
		Assert.False (Active ("soundOff"));
		Play ("click showquit", "click showhelp");
		Assert.True (Active ("quitdialog") && Active ("helpdialog"));
		// Kept because "click menu" rebuilds the scene, after which Find returns the new objects.
		// The old dialog is expected closed and "fff 0" printed.
		GameObject help = Find ("helpdialog");
		Assert.Contains ("fff 0", Play ("click menu"));
		Assert.False (help.activeSelf);
	}

	// Help first, then level selection, then mission; with none open, the quit dialog.
	[Fact]
	public void Job04_EscapeInTheMenu () {
		Hide ("quitdialog");
		// Sound is turned off first, so closing the quit dialog can be seen to bring back soundOff
		// rather than soundOn.
		Play ("click soundOnButtonMethod", "key escape");
		Assert.True (Active ("quitdialog"));
		Assert.False (Active ("strtbtn"));
		Play ("key escape");
		Assert.False (Active ("quitdialog"));
		Assert.True (Active ("strtbtn") && Active ("soundOff"));
		Assert.False (Active ("soundOn"));
		// With help and both level panels open, a single escape is expected to close only help.
		Play ("click missionscrn", "click start", "click start2", "click showhelp", "key escape");
		Assert.False (Active ("helpdialog"));
		Assert.True (Active ("levelselection") && Active ("levelselection2"));
		Play ("key escape");
		Assert.False (Active ("levelselection") || Active ("levelselection2"));
		Play ("click missionscrn", "key escape");
		Assert.False (Active ("missionscreen"));
		Assert.False (Active ("quitdialog"));
		Play ("key escape");
		Assert.True (Active ("quitdialog"));
	}

	/// <summary>
	/// Engine.quit is what stops Main from reading further commands.
	/// </summary>
	[Fact]
	public void Job05_YesQuits () {
		Assert.Contains ("quit", Play ("click yes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Job06_LevelButtons () {
		// The reference outlives the scene change. "wait 3" lets the menu reach time scale 0.5.
		// play3 is expected to load scene 1 with completeLevel 4, and play25 to load scene 2 with
		// completeLevel2 5.
		GameObject loading = Find ("loading");
		Hide ("loading");
		Play ("wait 3");
		Assert.Equal (0.5f, Time.timeScale);
		Play ("click play3");
		Assert.True (loading.activeSelf);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (4, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (1f, Time.timeScale);
		Play ("click manuButton", "click play25");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (5, PlayerPrefs.GetInt ("completeLevel2"));
	}

	[Fact]
	public void Job07_NextLevelButtons () {
		GameObject loading = Find ("loading");
		Hide ("loading");
		AudioListener.pause = true;
		Play ("wait 3", "click nextlevel");
		Assert.True (loading.activeSelf);
		Assert.False (AudioListener.pause);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, Application.loadedLevel);
		Play ("click manuButton");
		// nextlevel5 asks for level6, which Engine.scenes lacks, so LoadLevel only prints and the
		// menu stays loaded. nextlevel10 reaches level11 at index 2.
		Assert.Contains ("scene level6 is not in the build", Play ("click nextlevel5"));
		Assert.Equal (0, Application.loadedLevel);
		Play ("click nextlevel10");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Job08_MoreGames () {
		// OpenURL only prints, so the expected page is checked in the output.
		Assert.Contains ("open url https://play.google.com/store/apps/developer?id=Sample+Studio", Play ("click moregames"));
	}

	[Fact]
	public void Job09_AdMobInterstitialShownOnce () {
		// The ad displayed in the first menu frame is in started, captured by the Game
		// constructor. The plugin drops its unit once displayed, so a second display would need a
		// new request.
		Assert.Contains ("admob interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", started);
		Assert.DoesNotContain ("admob", Play ("wait 1"));
	}

	[Fact]
	public void Job10_LevelMarker () {
		// Hidden by the level's build before its scripts start, so their being active shows the
		// level's scripts turned them on: play2 is expected to mark lvl3 and open lock3, and
		// play24 to mark lvl4 and open lock4.
		HideOnLoad ("lvl3", "lvl4", "pauseButton");
		Play ("click play2");
		Assert.True (Active ("lvl3") && Active ("pauseButton"));
		Assert.False (Active ("lvl1") || Active ("lvl2"));
		Assert.Equal ("open", PlayerPrefs.GetString ("lock3"));
		Play ("click manuButton", "click play24");
		Assert.True (Active ("lvl4"));
		Assert.False (Active ("lvl3"));
		Assert.Equal ("open", PlayerPrefs.GetString ("lock4"));
	}

	[Fact]
	public void Job11_Pause () {
		Play ("click play");
		Hide ("pausepanel");
		// HZInterstitialAd.show prints only for a tag fetched earlier, so the heyzap line also
		// proves a fetch happened.
		string paused = Play ("key escape");
		Assert.Contains ("heyzap interstitial default", paused);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (Active ("pausepanel"));
		Assert.False (Active ("pauseButton"));
		Play ("key escape");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause || Active ("pausepanel"));
		Assert.True (Active ("pauseButton"));
		Assert.Contains ("heyzap interstitial default", Play ("click showPasuepanel"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Active ("pausepanel"));
		Play ("click resumeButton");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause || Active ("pausepanel"));
	}

	[Fact]
	public void Job12_RestartAndMenu () {
		// Level 21 is scene 2. The runner is started, run for a second and paused, so the restart
		// must restore time, sound and the start position.
		Play ("click play21", "wait 5", "trigger runtrigger", "wait 1", "key escape");
		Assert.True (Runner ().transform.position.z > 0.5f);
		Play ("click restartButton");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.True (Runner ().transform.position.z < 0.01f);
		Play ("click manuButton");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Job13_NextLevel () {
		// From level 1, nextLevel2 is expected to reload scene 1 with completeLevel and lock both
		// 3 and lvl3 shown. nextLevelsecond from level 22 is expected to set completeLevel2 and
		// lock2 to 3.
		Play ("click play1", "click nextLevel2");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (3, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("lock"));
		Assert.True (Active ("lvl3"));
		Play ("click manuButton", "click play22", "click nextLevelsecond");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (3, PlayerPrefs.GetInt ("completeLevel2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("lock2"));
	}

	[Fact]
	public void Job14_Countdown () {
		// Hidden before the level's scripts start. Cumulative waits after the first frame, at time
		// scale 1: image1 by 1.1 s, image2 by 2.1, image3 and camera2 by 3.1, image4 by 4.1, and
		// none by 6.1. The move and camera buttons stay hidden throughout.
		HideOnLoad ("camera1", "camera2", "image1", "image2", "image3", "image4");
		Play ("click play");
		Assert.True (Active ("camera1"));
		Assert.False (Active ("movebtn") || Active ("camerabuttons"));
		Play ("wait 1.1");
		Assert.True (Active ("image1"));
		Play ("wait 1");
		Assert.True (Active ("image2"));
		Assert.False (Active ("image1"));
		Play ("wait 1");
		Assert.True (Active ("image3") && Active ("camera2"));
		Assert.False (Active ("image2") || Active ("camera1"));
		Play ("wait 1");
		Assert.True (Active ("image4"));
		Assert.False (Active ("image3"));
		Play ("wait 2");
		Assert.False (Active ("image4"));
		Assert.False (Active ("movebtn") || Active ("camerabuttons"));
	}

	[Fact]
	public void Job15_Running () {
		// One second passes before the run trigger to check that no clay clones appear until it
		// fires.
		Play ("click play", "wait 1");
		Assert.DoesNotContain (Engine.Objects, o => o.name == "clay(Clone)");
		Play ("trigger runtrigger");
		float z = Runner ().transform.position.z;
		Play ("wait 1");
		// One second of running is expected to add moveSpeed 0.255 to z. Instantiate names each
		// copy with "(Clone)", which is how clones are counted here.
		Assert.Equal (z + 0.255f, Runner ().transform.position.z, 0.01f);
		GameObject[] clay = Engine.Objects.Where (o => o.name == "clay(Clone)").ToArray ();
		Assert.InRange (clay.Length, 28, 33);
		Assert.All (clay, o => Assert.Equal (-0.5f, o.transform.position.y));
		Play ("click manuButton", "click play21");
		Assert.Equal (0.241f, Runner ().transform.position.x);
	}

	[Fact]
	public void Job16_Triggers () {
		Play ("click play2");
		// Hidden after loading so the run trigger can be seen to show them.
		Hide ("movebtn", "camerabuttons", "camera41", "camera42", "camera43");
		Assert.Contains ("animation RunAnim", Play ("trigger runtrigger"));
		Assert.Equal (0.255f, Runner ().moveSpeed);
		Assert.True (Active ("movebtn") && Active ("camerabuttons"));
		Play ("trigger finishtrigger");
		Assert.False (Active ("camera2") || Active ("camera42"));
		Assert.True (Active ("camera41") && Active ("camera43"));
		Play ("trigger rotate");
		// Translate turns each step by localRotation. After "rotate", a second of running should
		// lower x by 0.255 and leave z; after "rotate4" it should lower z instead.
		Vector3 before = Runner ().transform.position;
		Play ("wait 1");
		Vector3 after = Runner ().transform.position;
		Assert.Equal (before.x - 0.255f, after.x, 0.01f);
		Assert.Equal (before.z, after.z, 0.001f);
		Play ("trigger rotate4", "wait 1");
		Assert.Equal (after.z - 0.255f, Runner ().transform.position.z, 0.01f);
		Assert.Contains ("clay", Play ("collide rotate"));
	}

	[Fact]
	public void Job17_MoveButton () {
		Play ("click play");
		Hide ("movebtnhvr");
		Play ("click moveforwardenter");
		Assert.True (Active ("movebtnhvr"));
		// Expected speeds: 0.285 held in level 1, 0.2 once released, 0.3 held in level 21.
		Assert.Equal (0.285f, Runner ().moveSpeed);
		Play ("click moveforwardexit");
		Assert.False (Active ("movebtnhvr"));
		Assert.Equal (0.2f, Runner ().moveSpeed);
		Play ("click manuButton", "click play21", "click moveforwardenter");
		Assert.Equal (0.3f, Runner ().moveSpeed);
	}

	[Fact]
	public void Job18_Finish () {
		Play ("click play", "trigger runtrigger");
		Hide ("gamecomplete");
		GameObject finish = Find ("finishpoint1");
		// The 2.9 and 0.2 second waits bracket a three-second delay after the finish. The finish
		// point is gone before it; the completion screen, ad, stopped time and paused audio come
		// after, with completeLevel and lock saved as 2.
		Play ("trigger finishpoint", "wait 2.9");
		Assert.DoesNotContain (finish, Engine.Objects);
		Assert.False (Active ("gamecomplete"));
		Assert.Contains ("heyzap interstitial default", Play ("wait 0.2"));
		Assert.True (Active ("gamecomplete"));
		Assert.False (Active ("pausebtn") || Active ("movebtn"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.Equal (2, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("lock"));
	}

	[Fact]
	public void Job19_CameraButtons () {
		Play ("click play");
		// Hidden after loading, so each camera button can be seen to swap one camera and its
		// button for the other pair.
		Hide ("camera21", "camerabtn2");
		Play ("click camerabutton1");
		Assert.True (Active ("camera21") && Active ("camerabtn2"));
		Assert.False (Active ("camera5") || Active ("camerabtn1"));
		Play ("click camerabutton2");
		Assert.False (Active ("camera21") || Active ("camerabtn2"));
		Assert.True (Active ("camera5") && Active ("camerabtn1"));
	}

	[Fact]
	public void Job20_MenuCamera () {
		// Waits are real seconds. The menu is expected at time scale 0.5 by 2.1 s, its camera to
		// hold x 3.23 through 9.8 s, and to sit at x 4.02, z 0.59 by 10.1 s.
		Play ("wait 2.1");
		Assert.Equal (0.5f, Time.timeScale);
		Vector3 first = Engine.Objects.First (o => o.name == "camera").transform.position;
		Assert.Equal (3.23f, first.x);
		Play ("wait 7.7");
		Assert.Equal (3.23f, Engine.Objects.First (o => o.name == "camera").transform.position.x);
		Play ("wait 0.3");
		Vector3 second = Engine.Objects.First (o => o.name == "camera").transform.position;
		Assert.Equal (4.02f, second.x);
		Assert.Equal (0.59f, second.z);
	}
}
