/*
 * Draws the level selection screen over a 1280 by 800 layout. The level one button is always
 * shown. Each later button n appears only when PlayerPrefs key Level{n} holds the value n, which
 * HospitalLandig writes when the previous level is completed; otherwise a lock box is drawn at
 * lockR{n}. Pressing a button stores the level in LevelManager.levelNumber and loads scene 1,
 * where LevelManager reads it. Escape returns to the main menu.
 */
using UnityEngine;

public class LevelsGUI : MonoBehaviour {
    private float native_height = 800f;
    private float native_width = 1280f;
    private float wX;
    private float hY;

    public GUIStyle BackgroundText;
    public GUIStyle button1T;
    public GUIStyle button2T;
    public GUIStyle button3T;
    public GUIStyle button4T;
    public GUIStyle button5T;
    public GUIStyle button6T;
    public GUIStyle button7T;
    public GUIStyle button8T;
    public GUIStyle button9T;
    public GUIStyle button10T;
    public GUIStyle button11T;
    public GUIStyle button12T;

    public GUIStyle lock1;

    public Rect BackgroundR;
    public Rect button1R;
    public Rect button2R;
    public Rect button3R;
    public Rect button4R;
    public Rect button5R;
    public Rect button6R;
    public Rect button7R;
    public Rect button8R;
    public Rect button9R;
    public Rect button10R;
    public Rect button11R;
    public Rect button12R;

    public Rect lockR2;
    public Rect lockR3;
    public Rect lockR4;
    public Rect lockR5;
    public Rect lockR6;
    public Rect lockR7;
    public Rect lockR8;
    public Rect lockR9;
    public Rect lockR10;
    public Rect lockR11;
    public Rect lockR12;
    // Use this for initialization
    void Start () {
        // Keeps level one unlocked in saved data, matching LevelManager.
        PlayerPrefs.SetInt ("Level1", 1);
	}
	
	// Update is called once per frame
	void Update () {
	    // Application.LoadLevel by name needs the scene to be listed in the build settings.
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}

    void OnGUI()
    {
        wX = Screen.width / native_width;
        hY = Screen.height / native_height;
        // Every rect scales by the screen's ratio to 1280 by 800. For example, on a 640 by 400
        // screen both factors are 0.5, so every rect shrinks by half.
        GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (wX, hY, 1f));
        GUI.Box (BackgroundR, string.Empty, BackgroundText);

        // Level one has no lock check and can always be selected.
        if (GUI.Button (button1R, string.Empty, button1T))
        {
            // The static value must be set before loading, because LevelManager in the loaded
            // scene reads it in Update, and a static field survives the scene change.
            LevelManager.levelNumber = 1;
            
            // Every level loads the same scene named 1; the only thing that differs between levels
            // is levelNumber.
            Application.LoadLevel("1");
        }
        // GetInt returns 0 for a missing key, so a level never reached stays locked. For example,
        // Level2 becomes 2 once scene 1 is completed at HospitalP1.
        if (PlayerPrefs.GetInt("Level2") == 2)
        {
            if(GUI.Button(button2R, string.Empty, button2T))
            {
                LevelManager.levelNumber = 2;
                Application.LoadLevel("1");
            }
        }
        else
        {
            // A locked level draws a box with no button, so tapping it does nothing.
            GUI.Box(lockR2, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level3") == 3)
        {
            if (GUI.Button(button3R, string.Empty, button3T))
            {
                LevelManager.levelNumber = 3;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR3, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level4") == 4)
        {
            if (GUI.Button(button4R, string.Empty, button4T))
            {
                LevelManager.levelNumber = 4;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR4, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level5") == 5)
        {
            if (GUI.Button(button5R, string.Empty, button5T))
            {
                LevelManager.levelNumber = 5;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR5, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level6") == 6)
        {
            if (GUI.Button(button6R, string.Empty, button6T))
            {
                LevelManager.levelNumber = 6;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR6, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level7") == 7)
        {
            if (GUI.Button(button7R, string.Empty, button7T))
            {
                LevelManager.levelNumber = 7;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR7, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level8") == 8)
        {
            if (GUI.Button(button8R, string.Empty, button8T))
            {
                LevelManager.levelNumber = 8;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR8, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level9") == 9)
        {
            if (GUI.Button(button9R, string.Empty, button9T))
            {
                LevelManager.levelNumber = 9;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR9, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level10") == 10)
        {
            if (GUI.Button(button10R, string.Empty, button10T))
            {
                LevelManager.levelNumber = 10;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR10, string.Empty, lock1);
        }
        if (PlayerPrefs.GetInt("Level11") == 11)
        {
            if (GUI.Button(button11R, string.Empty, button11T))
            {
                LevelManager.levelNumber = 11;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR11, string.Empty, lock1);
        }
        // The last check uses the same key pattern, so Level12 set to 12 unlocks the twelfth
        // button.
        if (PlayerPrefs.GetInt("Level12") == 12)
        {
            if (GUI.Button(button12R, string.Empty, button12T))
            {
                LevelManager.levelNumber = 12;
                Application.LoadLevel("1");
            }
        }
        else
        {
            GUI.Box(lockR12, string.Empty, lock1);
        }
    }
}
