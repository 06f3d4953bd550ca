/*
 * Sets up one level inside the shared gameplay scene from the static levelNumber written by the
 * level selection screen. On the first Update that sees a value from 1 to 12, it does four things:
 * moves the player to one of three start points, enables that level's object, aims the guide arrow
 * at it and records sceneNumber. It then sets levelNumber to -1 so the setup runs once. One of two
 * instruction panels is then shown over the game, and the control object stays disabled until OK
 * is pressed.
 */
using UnityEngine;

public class LevelManager:MonoBehaviour
{

    private float wX;
    private float hY;

    public GameObject control;

    public GameObject startingPrefab;
    private GameObject instan;
    private GameObject landingPrefab1;
    private GameObject startingPrefab1;

    /// <summary>
    /// This is static so the menu in another scene can set it before the load. Values 1 to 12 start
    /// a level; any other value, including -1 after setup, does nothing.
    /// </summary>
    public static int levelNumber;
    public GameObject arrow;

    public GUIStyle instrcT;
    public GUIStyle okT;
    public Rect instrcR;
    public Rect okR;

    public GUIStyle instrc2T;
    public Rect instrc2R;

    private bool ins1;
    private bool ins2;

    public GameObject Lev1;
    public GameObject Lev2;
    public GameObject Lev3;
    public GameObject Lev4;
    public GameObject Lev5;
    public GameObject Lev6;
    public GameObject Lev7;
    public GameObject Lev8;
    public GameObject Lev9;
    public GameObject Lev10;
    public GameObject Lev11;
    public GameObject Lev12;

    public GameObject startPoint1;
    public GameObject startPoint2;
    public GameObject startPoint3;

    /// <summary>
    /// Holds the level being played; HospitalLandig reads it to pick which level key to unlock.
    /// </summary>
    public static int sceneNumber;


    protected int loadScenePoint;
    protected string nextPointname;

    public GameObject player;

    private GameObject NextPoint;
    private float native_height = 800f;
    private float native_width = 1280f;

    // Use this for initialization
    void Start()
    {
        // The first level is unlocked on every start.
        PlayerPrefs.SetInt("Level1", 1);

        // All level objects start hidden, and Update enables only the chosen one; Start runs
        // before the first Update, so the order holds.
        Lev1.SetActive(false);
        Lev2.SetActive(false);
        Lev3.SetActive(false);
        Lev4.SetActive(false);
        Lev5.SetActive(false);
        Lev6.SetActive(false);
        Lev7.SetActive(false);
        Lev8.SetActive(false);
        Lev9.SetActive(false);
        Lev10.SetActive(false);
        Lev11.SetActive(false);
        Lev12.SetActive(false);

        ins1 = false;
        ins2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Every branch follows the same pattern, and only the start point and the instruction
        // panel vary. For example, level 5 uses startPoint3 and panel one, while level 6 uses
        // startPoint2 and panel two.
        if (levelNumber == 1)
        {
            ins1 = true;
            player.transform.position = startPoint1.transform.position;
            Lev1.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev1.transform;
            sceneNumber = 1;
            // Resetting to -1 stops the branch from repeating each frame, which would otherwise
            // keep snapping the player back to the start point.
            levelNumber = -1;
        }

        if (levelNumber == 2)
        {
            ins1 = true;
            player.transform.position = startPoint2.transform.position;
            Lev2.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev2.transform;
            sceneNumber = 2;
            levelNumber = -1;

        }
        if (levelNumber == 3)
        {
            ins1 = true;
            player.transform.position = startPoint2.transform.position;
            Lev3.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev3.transform;
            sceneNumber = 3;
            levelNumber = -1;
        }
        if (levelNumber == 4)
        {
            ins1 = true;
            player.transform.position = startPoint1.transform.position;
            Lev4.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev4.transform;
            sceneNumber = 4;
            levelNumber = -1;
        }
        if (levelNumber == 5)
        {
            ins1 = true;
            player.transform.position = startPoint3.transform.position;
            Lev5.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev5.transform;
            sceneNumber = 5;
            levelNumber = -1;
        }
        if (levelNumber == 6)
        {
            ins2 = true;
            player.transform.position = startPoint2.transform.position;
            Lev6.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev6.transform;
            sceneNumber = 6;
            levelNumber = -1;
        }
        if (levelNumber == 7)
        {
            ins2 = true;
            player.transform.position = startPoint1.transform.position;
            Lev7.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev7.transform;
            sceneNumber = 7;
            levelNumber = -1;
        }
        if (levelNumber == 8)
        {
            ins1 = true;
            player.transform.position = startPoint3.transform.position;
            Lev8.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev8.transform;
            sceneNumber = 8;
            levelNumber = -1;
        }
        if (levelNumber == 9)
        {
            ins2 = true;
            player.transform.position = startPoint1.transform.position;
            Lev9.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev9.transform;
            sceneNumber = 9;
            levelNumber = -1;
        }
        if (levelNumber == 10)
        {
            ins2 = true;
            player.transform.position = startPoint2.transform.position;
            Lev10.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev10.transform;
            sceneNumber = 10;
            levelNumber = -1;
        }
        if (levelNumber == 11)
        {
            ins2 = true;
            player.transform.position = startPoint1.transform.position;
            Lev11.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev11.transform;
            sceneNumber = 11;
            levelNumber = -1;
        }
        if (levelNumber == 12)
        {
            ins2 = true;
            player.transform.position = startPoint3.transform.position;
            Lev12.SetActive(true);
            arrow.GetComponent<arrowMovement>().target = Lev12.transform;
            sceneNumber = 12;
            levelNumber = -1;
        }
    }

    void OnGUI()
    {
        wX = Screen.width / native_width;
        hY = Screen.height / native_height;
        // Uses the same 1280 by 800 scaling as the other GUI scripts, so instrcR, instrc2R and okR
        // are in design pixels.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(wX, hY, 1f));
        if (ins1)
        {
            GUI.Box(instrcR, string.Empty, instrcT);
            // The control object is disabled on every GUI pass while a panel is open, and only the
            // OK button enables it again.
            control.SetActive(false);
            // Both panels share okR and okT, so OK sits in the same place for either panel.
            if (GUI.Button(okR, string.Empty, okT))
            {
                ins1 = false;
                control.SetActive(true);
            }
        }

        if (ins2)
        {
            GUI.Box(instrc2R, string.Empty, instrc2T);
            control.SetActive(false);
            if (GUI.Button(okR, string.Empty, okT))
            {
                control.SetActive(true);
                ins2 = false;
            }
        }
    }




    /// <summary>
    /// These are instance methods, but they read and write the static sceneNumber that all
    /// instances share.
    /// </summary>
    public void setScene(int num)
    {
        sceneNumber = num;
    }

    public int getScene()
    {
        return sceneNumber;
    }
}
