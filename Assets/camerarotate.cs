/*
 * Moves this object through two fixed camera poses. Start schedules cam after 2 seconds, which
 * also halves game speed, and then cam1 after 6 seconds.
 */
using UnityEngine;

public class camerarotate : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
		Invoke ("cam", 2.0f);
		Invoke ("cam1", 6.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable(){
	}
	void cam(){
		Time.timeScale = 0.5f;
		transform.localPosition = new Vector3(3.23f,1.91f,3.68f);
		transform.localRotation = Quaternion.Euler(new Vector3(359.1f,243.2f,0));
	}
	void cam1(){
		transform.localPosition = new Vector3(4.02f,1.91f,0.59f);
		transform.localRotation = Quaternion.Euler(new Vector3(369.7f,267.4f,0));
	}
}
