/*
 * Shows a loading image for about five seconds and then loads the main menu; at launch it also
 * starts the ad service and fetches a video ad.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	private float native_height = 800f;
	private float native_width = 1280f;
    private float wX;
    private float hY;
	public GUIStyle loadT;
	public Rect loadR;
	private bool load;
	private float timer = 5f;
	private bool time;
	private bool timecheck;
	// Use this for initialization
	void Start () {
		Heyzap.HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		
		Heyzap.HZVideoAd.fetch();
		time = true;
		timecheck = false;
		load = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (timecheck) {
			timer -= Time.deltaTime;
			if(timer <=0)
			{
				load = false;
			}
		}
	}

	void OnGUI()
	{
		wX = Screen.width / native_width;
		hY = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (wX, hY, 1f));
		if (load) {
			GUI.Box (loadR, string.Empty, loadT);
			// The countdown begins only after OnGUI first draws the box. Once the timer reaches
			// zero, Update clears load and the next OnGUI loads MainMenu.
			timecheck = true;
				}
		if (!load) {
			Application.LoadLevel("MainMenu");
		}
	}
}
