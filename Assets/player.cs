/*
 * Moves the runner forward each frame, plays a start countdown, switches cameras, and on reaching
 * the finish freezes the game and records progress in PlayerPrefs. Start hides the controls and
 * uses Invoke to schedule the camera switch and the countdown images. A "runtrigger" collider then
 * shows the move and camera buttons and starts the run. moveSpeed is the shared state: the trigger
 * sets 0.255, the move button sets 0.285 or 0.3 while pressed and 0.2 on release, and any value of
 * 0.15 or more spawns short-lived clay copies under the player. The "finishpoint" trigger
 * schedules gamecomp or gamecomp2, which read the same progress keys that pause writes.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public GameObject lastlvl;
	public float moveSpeed = 0.1f;
	public AnimationClip RunAnim;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera21;
	public GameObject camera3;
	public GameObject camera41;
	public GameObject camera42;
	public GameObject camera43;
	public GameObject camera44;
	public GameObject camera45;
	public GameObject camera46;
	public GameObject camera47;
	public GameObject camera48;
	public GameObject camera5;
	public GameObject camerabtn1;
	public GameObject camerabtn2;
	public GameObject movebtn;
	public GameObject pausebtn;
	public GameObject finishpoint1;
	public GameObject gamecomplete;
	public GameObject camerabuttons;
	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	public GameObject image4;
	public GameObject clay;
	public GameObject selectorArr;
	public GameObject movebtnhvr;
	/// <summary>
	/// Countdown step for dec: 3, 2 and 1, then 0 for the final image. It ends at -1 after dec
	/// cancels itself.
	/// </summary>
	private int counter = 3;



	void Start () {
		camerabuttons.SetActive(false);
		movebtn.SetActive (false);

		camera1.SetActive (true);
		Invoke ("camera2enable", 3f);


		// dec first runs after 1 s and then once a second, so the images appear at 1, 2, 3 and 4
		// seconds. image4false at 6 s hides the last image two seconds after it appears.
		InvokeRepeating ("dec", 1, 1);

		Invoke ("image4false", 6);
	}

	void dec() {
		print ("counter= " + counter);

		switch (counter) {

		case 3:
			print ("3 image");
			image1.SetActive (true);

			break;
		case 2:

			image1.SetActive (false);
			image2.SetActive (true);

			print ("2 image");
			break;
		case 1:

			image1.SetActive (false);
			image2.SetActive (false);
			image3.SetActive (true);
			print ("1 image");
			break;
		case 0: 

			image1.SetActive(false);
			image2.SetActive (false);
			image3.SetActive(false);
			image4.SetActive (true);

			// CancelInvoke stops further calls, but counter is still decremented to -1 after the
			// switch, and no case handles that value.
			CancelInvoke("dec");
			print ("go image");
			break;
		}

		counter--;
	}

	void image4false(){
		image4.SetActive (false);
	}

	void Update () {
		// In scene 2 the local x is set to 0.241 every frame before the forward move, which undoes
		// any sideways offset.
		if (Application.loadedLevel == 2) {
			transform.localPosition = new Vector3 (0.241f, transform.localPosition.y, transform.localPosition.z);
		}
		// Translate works in local space by default, so forward follows the rotations set by the
		// "rotate" triggers. Scaling by deltaTime makes moveSpeed a per-second rate, and a
		// timeScale of 0 stops it.
		transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);

		// At running speed every frame spawns a clay copy at a fixed height under the player and
		// destroys it about half a second later. selectorArr is overwritten each time, so it holds
		// only the newest copy.
		if (moveSpeed >= 0.15f) {
			if (Application.loadedLevel == 1) {
				selectorArr = Instantiate (clay, new Vector3 (transform.position.x, -0.5f, transform.position.z), Quaternion.identity) as GameObject;
				Destroy (selectorArr, 0.52f);
			}
			if (Application.loadedLevel == 2) {
				selectorArr = Instantiate (clay, new Vector3 (transform.position.x, -1.05f, transform.position.z), Quaternion.identity) as GameObject;
				Destroy (selectorArr, 0.48f);
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "runtrigger") {
			movebtn.SetActive (true);
			camerabuttons.SetActive (true);
			// Play looks up the clip by name, so RunAnim must also be a clip on this object's
			// Animation component.
			GetComponent<Animation> ().Play (RunAnim.name);
			moveSpeed = 0.255F;
		}
		// camera41 always turns on here. Each completeLevel or completeLevel2 value from 2 to 8
		// adds its own camera, and both keys are checked in either scene: completeLevel 3 with
		// completeLevel2 5 enables camera43 and camera45.
		if (other.gameObject.tag == "finishtrigger") {
			camera2.SetActive (false);
			camera41.SetActive (true);
			if (PlayerPrefs.GetInt ("completeLevel") == 2) {
				camera42.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 3) {
				camera43.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 4) {
				camera44.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 5) {
				camera45.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 6) {
				camera46.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 7) {
				camera47.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel") == 8) {
				camera48.SetActive (true);
			}

			if (PlayerPrefs.GetInt ("completeLevel2") == 2) {
				camera42.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 3) {
				camera43.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 4) {
				camera44.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 5) {
				camera45.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 6) {
				camera46.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 7) {
				camera47.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("completeLevel2") == 8) {
				camera48.SetActive (true);
			}
		}
		if (other.gameObject.tag == "finishpoint") {
			Destroy (finishpoint1);
			// The completion handler runs 3 s later through Invoke, and the scene index picks
			// which one.
			if (Application.loadedLevel == 1) {
				Invoke ("gamecomp", 3f);
			}
			if (Application.loadedLevel == 2) {
				Invoke ("gamecomp2", 3f);
			}
		}
		// These rotations are absolute, not additive: "rotate" sets y to -90° and "rotate4" sets
		// it to -180°, however often the triggers are hit.
		if (other.gameObject.tag == "rotate") {
			transform.localRotation = Quaternion.Euler(new Vector3(0f,-90f,0f));
		}
		if (other.gameObject.tag == "rotate4") {
			transform.localRotation = Quaternion.Euler(new Vector3(0f,-180f,0f));
		}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "rotate") {
			print ("clay");
		}
	}

	void camera2enable() {
		camera1.SetActive (false);
		camera2.SetActive (true);
	}

	void camera3enable() {
		camera1.SetActive (false);
		camera2.SetActive (false);
		camera3.SetActive (true);
	}

	/// <summary>
	/// Pressing the move button raises speed above the 0.255 set by the run trigger. Releasing it
	/// (moveforwardexit) drops speed to 0.2, which is below 0.255 but still at or above the 0.15
	/// clay threshold.
	/// </summary>
	public void moveforwardenter() {
		print ("pressbtn");
		movebtnhvr.SetActive (true);

		if (Application.loadedLevel == 1) {
			moveSpeed = 0.285f;
		}
		if (Application.loadedLevel == 2) {
			moveSpeed = 0.3f;
		}
	
	}

	public void moveforwardexit() {
		
		movebtnhvr.SetActive (false);
		print ("pressbtn");
		moveSpeed = 0.2f;

	
	}

	/// <summary>
	/// Runs 3 s after the scene-1 finish. It shows lastlvl when completeLevel is 8 and the normal
	/// panel otherwise, then freezes time and audio; pause's restartButton and next-level methods
	/// set timeScale back to 1.
	/// </summary>
	void gamecomp(){
		HZInterstitialAd.fetch ("default");
		HZInterstitialAd.show ("default");
		if (PlayerPrefs.GetInt ("completeLevel") == 8) {
			lastlvl.SetActive (true);
		} else {
			gamecomplete.SetActive (true);
		}
		pausebtn.SetActive (false);
		movebtn.SetActive (false);
		Time.timeScale = 0;
		AudioListener.pause = true;
		// These branches only raise "lock" and leave completeLevel unchanged, except at 8 (set to
		// 9) and in the fallback (set to 2). Example: completeLevel 4 with lock4 "open" and lock 3
		// gives lock 5, and the counter stays 4.
		if (PlayerPrefs.GetInt ("completeLevel") == 2 && PlayerPrefs.GetString ("lock2open") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 3) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 3);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 3 && PlayerPrefs.GetString ("lock3") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 4) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 4);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 4 && PlayerPrefs.GetString ("lock4") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 5) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 5);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 5 && PlayerPrefs.GetString ("lock5") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 6) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 6);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 6 && PlayerPrefs.GetString ("lock6") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 7) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 7);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 7 && PlayerPrefs.GetString ("lock7") == "open") {
			if (PlayerPrefs.GetInt ("lock") > 8) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 8);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel") == 8 && PlayerPrefs.GetString ("lock8") == "open") {
			PlayerPrefs.SetInt ("completeLevel", 9);
			if (PlayerPrefs.GetInt ("lock") > 8) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 8);
			}
		} else {
			PlayerPrefs.SetInt ("completeLevel", 2);
			if (PlayerPrefs.GetInt ("lock") > 2) {
				PlayerPrefs.SetInt ("lock", PlayerPrefs.GetInt ("lock"));
			} else {
				PlayerPrefs.SetInt ("lock", 2);
			}
		}
	}

	/// <summary>
	/// Scene-2 version: the last-level panel appears when completeLevel2 is 6, matching the six
	/// markers that pause.Start shows for this world.
	/// </summary>
	void gamecomp2() {
		HZInterstitialAd.fetch ("default");
		HZInterstitialAd.show ("default");
		if (PlayerPrefs.GetInt ("completeLevel2") == 6) {
			lastlvl.SetActive (true);
		} else {
			gamecomplete.SetActive (true);
		}
		pausebtn.SetActive (false);
		movebtn.SetActive (false);
		Time.timeScale = 0;
		AudioListener.pause = true;
		if (PlayerPrefs.GetInt ("completeLevel2") == 2 && PlayerPrefs.GetString("lock2open") == "open") {
			if (PlayerPrefs.GetInt ("lock2") > 3) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 3);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 3 && PlayerPrefs.GetString ("lock3") == "open") {
			if (PlayerPrefs.GetInt ("lock2") > 4) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 4);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 4 && PlayerPrefs.GetString ("lock4") == "open") {
			if (PlayerPrefs.GetInt ("lock2") > 5) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 5);
			}
		} else if (PlayerPrefs.GetInt ("completeLevel2") == 5 && PlayerPrefs.GetString ("lock5") == "open") {
			if (PlayerPrefs.GetInt ("lock2") > 6) {
				PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
			} else {
				PlayerPrefs.SetInt ("lock2", 6);
			}
		} else if (PlayerPrefs.GetInt ("lock2") > 1) {
			PlayerPrefs.SetInt ("lock2", PlayerPrefs.GetInt ("lock2"));
		} else {
			PlayerPrefs.SetInt ("lock2", 2);
		}
	}

	/// <summary>
	/// camerabutton1 and camerabutton2 swap camera21 and camera5 and show only the button for the
	/// other view, so after either call one of each pair is on.
	/// </summary>
	public void camerabutton1() {
		camera21.SetActive (true);
		camera5.SetActive (false);	

		camerabtn1.SetActive (false);
		camerabtn2.SetActive (true);


	}

	public void camerabutton2() {
		camera21.SetActive (false);
		camera5.SetActive (true);	

		camerabtn1.SetActive (true);
		camerabtn2.SetActive (false);
	}

}
