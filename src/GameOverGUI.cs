using UnityEngine;

/// <summary>
/// Level complete screen. HospitalLandig sets levelComplete on delivery; the button goes back to
/// the level picker, where the next level is now open.
/// </summary>
public class GameOverGUI : MonoBehaviour {
	public static bool levelComplete;
	public GUIStyle completeT;
	public GUIStyle levelsT;
	public Rect completeR, levelsR;

	private float native_height = 800f;
	private float native_width = 1280f;
	private float wX;
	private float hY;

	void OnGUI()
	{
		wX = Screen.width / native_width;
		hY = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (wX, hY, 1f));
		if (levelComplete) {
			GUI.Box (completeR, string.Empty, completeT);
			if (GUI.Button (levelsR, string.Empty, levelsT)) {
				levelComplete = false;
				Application.LoadLevel ("Levels");
			}
		}
	}
}
