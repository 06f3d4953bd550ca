/*
 * Runs the main menu: start, sound, more-games and instruction buttons, an instruction panel, and
 * a quit dialog opened with Escape. The menu, instrucF and quit flags decide what is drawn.
 * Opening the panel or the dialog clears menu so the main buttons disappear, and closing either
 * one sets it again. The sound setting is stored in the gamesound key, and soundCheck makes Update
 * start the AudioSource once after each return to the menu.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour {
    public GUIStyle startT;
    public GUIStyle soundT;
    public GUIStyle moreGamesT;
    public GUIStyle instructT;
    public GUIStyle instructionPT;
    public Rect startR, soundR, moreGamesR, instructR, instructionPR;

    public GUIStyle backT;
    public Rect backR;

    public GUIStyle quitPT;
    public GUIStyle addT;
    public GUIStyle yesT;
    public GUIStyle noT;
    public Rect quitPR, addR, yesR, noR;

    public GUIStyle labelT;
    public Rect labelR;

    private bool sound;
    private bool instrucF;
    private bool menu;
    private bool quit;
    private bool soundCheck;
    private float native_height = 800f;
    private float native_width = 1280f;
    private float wX;
    private float hY;
    // Use this for initialization
    void Start () {
        sound = true;
        menu = true;
        soundCheck = true;
        // Each visit to the menu turns sound on again, in both the key and the local toggle.
        PlayerPrefs.SetInt ("gamesound", 1);
        // Time.timeScale is global and persists across scenes, so setting it here stops a
        // timeScale of 0 from another scene carrying over.
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            quit = true;
        }


		// Playback restarts only when the quit dialog is closed, sound is on and soundCheck is
		// set. Clearing soundCheck means Play is not called every frame.
		if (!quit) {
			if (PlayerPrefs.GetInt ("gamesound") != 0) {
				if (soundCheck) {
					transform.gameObject.GetComponent<AudioSource> ().Play ();
					soundCheck = false;
				}
			}
		}
	}

    void OnGUI()
    {
		wX = Screen.width / native_width;
		hY = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (wX, hY, 1f));
        GUI.Box(backR, string.Empty, backT);
        if (menu)
        {
            if (GUI.Button(startR, string.Empty, startT))
            {
                Application.LoadLevel("Levels");
            }
            if(GUI.Button(soundR, string.Empty, soundT))
            {
                // Turning sound on writes 1 and plays; turning it off pauses and writes 0.
                sound = !sound;
                if (sound)
                {
                    PlayerPrefs.SetInt("gamesound", 1);
                    transform.gameObject.GetComponent<AudioSource>().Play();
                }
                if (!sound)
                {
                    transform.gameObject.GetComponent<AudioSource>().Pause();
                    PlayerPrefs.SetInt("gamesound", 0);

                }
            }
            if(GUI.Button(moreGamesR, string.Empty, moreGamesT))
            {
                Application.OpenURL("https://play.google.com/store/search?q=syverex/");
            }
            if(GUI.Button(instructR, string.Empty, instructT))
            {
                instrucF = true;
                menu = false;
                // The music is paused only when the saved setting says sound is on.
                if (PlayerPrefs.GetInt("gamesound") == 1)
                {
                    transform.gameObject.GetComponent<AudioSource>().Pause();
                }
            }
        }
        if (instrucF)
        {
            // Tapping the panel closes it like No in the quit dialog.
            if (GUI.Button(instructionPR, string.Empty, instructionPT))
            {
                // Setting soundCheck lets Update resume the music on the next frame.
                soundCheck = true;
                instrucF = false;
                menu = true;
            }
        }

        if (quit)
        {
            // Pause runs on every GUI pass while the dialog is open, and menu is cleared so the
            // main buttons stay hidden.
            transform.gameObject.GetComponent<AudioSource>().Pause();
            GUI.Box(quitPR, string.Empty, quitPT);
            menu = false;

            GUI.Box(labelR, "Our Other Games", labelT);

            if (GUI.Button(addR, string.Empty, addT))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelsara.limousine.mountain.taxi.offroad.apps");
            }
            if (GUI.Button(yesR, string.Empty, yesT))
            {
                Application.Quit();
            }
            // No reopens the menu and lets Update start the music again.
            if (GUI.Button(noR, string.Empty, noT))
            {
                soundCheck = true;
                quit = false;
                menu = true;
            }
        }
    }
}
