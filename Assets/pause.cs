/*
 * Runs the pause panel and the level-select progress for two scenes, and keeps that progress in
 * PlayerPrefs. Start reads a per-world counter ("completeLevel" in scene index 1, "completeLevel2"
 * in scene 2), shows the matching lvlN marker and writes an "open" lock string for it. nextLevel2
 * and nextLevelsecond load the next scene and advance the counter only when that lock string is
 * "open". Pausing and resuming go through the static isPause flag, Time.timeScale and
 * AudioListener.pause, whether they start from the Escape key in Update or from the UI button
 * methods.
 */
using UnityEngine;


public class pause : MonoBehaviour {
	/// <summary>
	/// Shown while paused, and pauseButton is its opposite: each pause or resume path turns one on
	/// and the other off.
	/// </summary>
	public GameObject pausepanel;
	public GameObject pauseButton;
	/// <summary>
	/// Per-level markers for the current scene. Start turns on the one that matches the saved
	/// counter and turns off those with lower numbers; lvl7 and lvl8 are used only in scene 1.
	/// </summary>
	public GameObject lvl1;
	public GameObject lvl2;
	public GameObject lvl3;
	public GameObject lvl4;
	public GameObject lvl5;
	public GameObject lvl6;
	public GameObject lvl7;
	public GameObject lvl8;
	/// <summary>
	/// Static, so every instance shares it and other scripts can read it without a reference. Start
	/// resets it to false on each scene load because a static field keeps its value across loads.
	/// </summary>
	public static bool isPause;
	public int a1 = 0;

	void Start () {
		a1 = 0;
		isPause = false;
		pauseButton.SetActive (true);

		// Scene index 1 reads progress from "completeLevel"; scene 2 below reads "completeLevel2".
		// A missing key reads as 1, so a fresh install shows only lvl1. Each block shows the
		// marker for the current level and hides the earlier ones, and also writes the matching
		// "lockN" string that nextLevel2 checks. Level 2's is "lock2open", since a key holds one
		// value and the int "lock2" keeps world two's progress.
		if (Application.loadedLevel == 1) {
			// Each if is checked on its own, but only one can match a given value. A counter above
			// 8, such as the 9 written after the last level, matches none of them, so no marker
			// changes and no lock string is written.
			if (PlayerPrefs.GetInt ("completeLevel", 1) == 1) {
				lvl1.SetActive (true);
				PlayerPrefs.SetString("lock1", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 2) {
				lvl1.SetActive (false);
				lvl2.SetActive (true);
				PlayerPrefs.SetString("lock2open", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 3) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (true);
				PlayerPrefs.SetString("lock3", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 4) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (true);
				PlayerPrefs.SetString("lock4", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 5) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (true);
				PlayerPrefs.SetString("lock5", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 6) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (false);
				lvl6.SetActive (true);
				PlayerPrefs.SetString("lock6", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 7) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (false);
				lvl6.SetActive (false);
				lvl7.SetActive (true);
				PlayerPrefs.SetString("lock7", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel", 1) == 8) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (false);
				lvl6.SetActive (false);
				lvl7.SetActive (false);
				lvl8.SetActive (true);
				PlayerPrefs.SetString("lock8", "open");
			}
		}

		// World two has six markers, so a "completeLevel2" of 7 or more matches no block here.
		if (Application.loadedLevel == 2) {
			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 1) {
				lvl1.SetActive (true);
				PlayerPrefs.SetString("lock1", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 2) {
				lvl1.SetActive (false);
				lvl2.SetActive (true);
				PlayerPrefs.SetString("lock2open", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 3) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (true);
				PlayerPrefs.SetString("lock3", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 4) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (true);
				PlayerPrefs.SetString("lock4", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 5) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (true);
				PlayerPrefs.SetString("lock5", "open");
			}

			if (PlayerPrefs.GetInt ("completeLevel2", 1) == 6) {
				lvl1.SetActive (false);
				lvl2.SetActive (false);
				lvl3.SetActive (false);
				lvl4.SetActive (false);
				lvl5.SetActive (false);
				lvl6.SetActive (true);
				PlayerPrefs.SetString("lock6", "open");
			}
		}
	}

	/// <summary>
	/// Escape flips isPause before the two checks, so only one branch runs per key press, chosen by
	/// the new value.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isPause = !isPause;
			if (isPause) {
				// Pausing by key also fetches and shows an interstitial with the "default" tag,
				// the same call pair that showPasuepanel makes.
				HZInterstitialAd.fetch ("default");
				HZInterstitialAd.show ("default");
				print ("escape ad");
				// A timeScale of 0 makes Time.deltaTime zero, which halts Translate-based movement
				// such as player.Update. AudioListener.pause silences all audio until a resume
				// path clears it.
				Time.timeScale = 0;
				AudioListener.pause = true;
				pausepanel.SetActive (true);
				pauseButton.SetActive (false);
			} 

			if (!isPause) {
				AudioListener.pause = false;
				Time.timeScale = 1;
				pausepanel.SetActive (false);
				pauseButton.SetActive (true);
			} 
		}
	}

	public void sirefun() {
	}

	/// <summary>
	/// UI entry point for pausing. It leaves the same state as the Escape branch, including isPause
	/// = true, so a later Escape press resumes.
	/// </summary>
	public void showPasuepanel() {
		HZInterstitialAd.fetch ("default");
		HZInterstitialAd.show ("default");
		print ("pause ad");

		Time.timeScale = 0;
		AudioListener.pause = true;
		pauseButton.SetActive (false);
		pausepanel.SetActive (true);
		isPause = true;
	}

	/// <summary>
	/// Time.timeScale and AudioListener.pause are global and keep their values across
	/// Application.LoadLevel. Without this reset the reloaded scene would start frozen and silent.
	/// </summary>
	public void restartButton() {
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Reverses showPasuepanel step by step. isPause must be cleared as well; otherwise the next
	/// Escape press would flip it to false and run the resume branch instead of pausing.
	/// </summary>
	public void resumeButton() {
		a1 = 0;
		Time.timeScale = 1;
		AudioListener.pause = false;
		pausepanel.SetActive (false);
		pauseButton.SetActive (true);
		isPause = false;
	}
	
	/// <summary>
	/// Loads the menu scene by name after unpausing audio; Time.timeScale keeps whatever value it
	/// had.
	/// </summary>
	public void manuButton() {
		
		AudioListener.pause = false;
		Application.LoadLevel ("mainmenu");
	}

	/// <summary>
	/// The statements after LoadLevel still run once the call returns, so the counter and lock
	/// values below are written during this same call.
	/// </summary>
	public void nextLevel2() {
		Application.LoadLevel ("level1");

		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;

		// Each branch advances "completeLevel" by one when its lock string is "open", and raises
		// "lock" to at least the new value while keeping a larger stored value. Example:
		// completeLevel 3, lock3 "open" and lock 2 give completeLevel 4 and lock 4; with lock 6
		// instead, lock stays 6.
		if (PlayerPrefs.GetInt ("completeLevel") == 2 && PlayerPrefs.GetString ("lock2open") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 3);
			if (PlayerPrefs.GetInt ("lock") > 3) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 3);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 3 && PlayerPrefs.GetString ("lock3") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 4);
			if (PlayerPrefs.GetInt ("lock") > 4) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 4);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 4 && PlayerPrefs.GetString ("lock4") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 5);
			if (PlayerPrefs.GetInt ("lock") > 5) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 5);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 5 && PlayerPrefs.GetString ("lock5") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 6);
			if (PlayerPrefs.GetInt ("lock") > 6) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 6);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 6 && PlayerPrefs.GetString ("lock6") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 7);
			if (PlayerPrefs.GetInt ("lock") > 7) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 7);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 7 && PlayerPrefs.GetString ("lock7") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 8);
			if (PlayerPrefs.GetInt ("lock") > 8) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 8);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 8 && PlayerPrefs.GetString ("lock8") == "open") {
			// At 8 the counter goes to 9, which no scene-1 block in Start displays, and "lock" is
			// raised to at least 8.
			PlayerPrefs.SetInt ("completeLevel", 9);
			if (PlayerPrefs.GetInt ("lock") > 8) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 8);
			}
		} else {
			// GetInt without a default returns 0 for a missing key, which matches no branch, so on
			// a fresh save the first call sets the counter to 2. A counter whose lock string is
			// not "open" also lands here and is set to 2.
			PlayerPrefs.SetInt ("completeLevel", 2);
			if (PlayerPrefs.GetInt ("lock") > 2) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 2);
			}
		}
	}

	/// <summary>
	/// Same scheme as nextLevel2 for "completeLevel2", raising the int key "lock2" in place of "lock".
	/// </summary>
	public void nextLevelsecond() {
		Application.LoadLevel ("level11");

		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;

		// This uses the same lock strings as world one, and Start writes them in either scene, so
		// a lock opened in one world also passes these checks in the other.
		if (PlayerPrefs.GetInt ("completeLevel2") == 2 && PlayerPrefs.GetString ("lock2open") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 3);
			if (PlayerPrefs.GetInt ("lock2") > 3) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 3);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 3 && PlayerPrefs.GetString ("lock3") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 4);
			if (PlayerPrefs.GetInt ("lock2") > 4) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 4);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 4 && PlayerPrefs.GetString ("lock4") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 5);
			if (PlayerPrefs.GetInt ("lock2") > 5) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 5);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 5 && PlayerPrefs.GetString ("lock5") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 6);
			if (PlayerPrefs.GetInt ("lock2") > 6) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 6);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 6 && PlayerPrefs.GetString ("lock6") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 7);
			if (PlayerPrefs.GetInt ("lock2") > 7) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 7);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 7 && PlayerPrefs.GetString ("lock7") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 8);
			if (PlayerPrefs.GetInt ("lock2") > 8) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 8);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 8 && PlayerPrefs.GetString ("lock8") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 9);
			if (PlayerPrefs.GetInt ("lock2") > 9) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 9);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 9 && PlayerPrefs.GetString ("lock9") == "open") {
			PlayerPrefs.SetInt ("completeLevel2", 10);
			if (PlayerPrefs.GetInt ("lock2") > 10) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 10);
			}
		} else {
			// Same fallback as nextLevel2: a missing "completeLevel2" reads 0, and the counter
			// becomes 2 with "lock2" at least 2.
			PlayerPrefs.SetInt ("completeLevel2", 2);
			if (PlayerPrefs.GetInt ("lock2") > 2) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 2);
			}
		}
	}
}
