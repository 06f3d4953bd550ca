/*
 * Drives a pickup at a landing spot. When the helicopter enters the trigger, the hidden person is
 * shown and walks forward each frame while the follow camera tracks it. Once the person object is
 * destroyed, the camera returns to a close view of the helicopter, and this happens a single time.
 * The static flag, which Man_Movement also sets, draws a box on the GUI while it is true.
 */
using UnityEngine;
using System.Collections;

public class LandingAnimation : MonoBehaviour {
	public GameObject person;
	public GameObject trigger;
	public static bool wheelTarget;
	public GameObject cam;
	public GameObject hospitalPoint;
	public Transform heli;
	AudioSource source;
	public AudioClip aclip;
	public static bool flag;
	bool once;
	public GUIStyle blackT;
	public Rect blackR;
	public GameObject Arrow;
	private float distance;


	private float native_height = 800f;
	private float native_width = 1280f;
	private float wX;
	private float hY;
	// Use this for initialization
	void Start () {
		once = false;
		flag = false;
		person.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (person && person.activeInHierarchy) {
			Debug.Log("Active");
			person.transform.Translate (Vector3.forward * Time.deltaTime);
		}
		// A destroyed person compares as false in Unity, so this branch runs after the person is
		// removed. The once flag limits the camera reset to one frame.
		if (!person && !once) {
						flag = true;
						cam.GetComponent<smoothFollow> ().target = heli.transform;
						cam.GetComponent<smoothFollow> ().height = 0.83f;
						cam.GetComponent<smoothFollow> ().distance = 1.79f;
						once = true;
				}




		if(flag)
			StartCoroutine(ShowMessage(0.3f));

	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Heli" && person) {
			flag = true;
			person.SetActive(true);
			cam.GetComponent<smoothFollow>().target = person.transform;
			cam.GetComponent<smoothFollow>().height = 4;
			cam.GetComponent<smoothFollow>().distance = 6;

		}
		if (col.gameObject.tag == "StandPerson") {
			Debug.Log("In the check");
		}
	}

	void OnGUI()
	{
		wX = Screen.width / native_width;
		hY = Screen.height / native_height;
		
		// Scales the GUI from a 1280 by 800 layout, so blackR is in design pixels. For example, a
		// 1920 by 1200 screen gives wX = hY = 1.5.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (wX, hY, 1f));

	if ((flag)) {
		GUI .Box (blackR, string.Empty, blackT);

		}


	}


	/// <summary>
	/// Sets flag, waits delay seconds and then clears it, so the box drawn in OnGUI lasts about
	/// that long after the last start.
	/// </summary>
	IEnumerator ShowMessage(float delay) {
		flag = true;
		yield return new WaitForSeconds(delay);
		flag = false;

	}

}
