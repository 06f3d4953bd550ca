/*
 * Reacts to the helicopter arriving at a hospital trigger. It shows the wheel object and a
 * hospital marker, and aims the follow camera and, when one is assigned, the guide arrow at them.
 * On the object named HospitalP1 it also records the next level as unlocked and marks the level
 * complete. The key it unlocks is chosen from LevelManager.sceneNumber, which LevelManager sets
 * when a level starts, and LevelsGUI reads those same PlayerPrefs keys to decide which buttons to
 * unlock.
 */
using UnityEngine;

public class HospitalLandig : MonoBehaviour
{
    public GameObject wheel;
    public static bool wheelTarget;
    public GameObject cam;
    public GameObject hospitalPoint;
    public Transform heli;
    AudioSource source;
    public AudioClip aclip;
    public GameObject Arrow;

    // Use this for initialization
    void Start()
    {
        // The wheel stays hidden until the helicopter enters, and the static wheelTarget is reset
        // on each scene start.
        wheel.SetActive(false);
        Debug.Log(wheel);
        wheelTarget = false;
        source = cam.GetComponent<AudioSource>();
    }
	
    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Heli count; any other object entering the trigger is ignored.
        if (col.gameObject.tag == "Heli")
        {
            wheel.SetActive(true);
            // The camera is retargeted to the wheel at height 4 and distance 6, the same framing
            // other scripts use when following a figure on the ground.
            cam.GetComponent<smoothFollow>().target = wheel.transform;
            cam.GetComponent<smoothFollow>().height = 4;
            cam.GetComponent<smoothFollow>().distance = 6;
            hospitalPoint.SetActive(true);
            // Arrow may be left unassigned, and in that case the retarget is skipped.
            if (Arrow)
            {
                Arrow.GetComponent<arrowMovement>().target = hospitalPoint.transform;
            }


            // Only the trigger named HospitalP1 completes the level; any other hospital trigger
            // only shows the wheel and the marker.
            if (transform.gameObject.transform.name == "HospitalP1")
            {
                // Scene n writes key Level(n+1) with value n+1. For example, scene 3 stores Level4
                // = 4, which LevelsGUI compares against to unlock the fourth button.
                if (LevelManager.sceneNumber == 1)
                {
                    PlayerPrefs.SetInt("Level2", 2);
                }
                else if (LevelManager.sceneNumber == 2)
                {
                    PlayerPrefs.SetInt("Level3", 3);
                }
                else if (LevelManager.sceneNumber == 3)
                {
                    PlayerPrefs.SetInt("Level4", 4);
                }
                else if (LevelManager.sceneNumber == 4)
                {
                    PlayerPrefs.SetInt("Level5", 5);
                }
                else if (LevelManager.sceneNumber == 5)
                {
                    PlayerPrefs.SetInt("Level6", 6);
                }
                else if (LevelManager.sceneNumber == 6)
                {
                    PlayerPrefs.SetInt("Level7", 7);
                }
                else if (LevelManager.sceneNumber == 7)
                {
                    PlayerPrefs.SetInt("Level8", 8);
                }
                else if (LevelManager.sceneNumber == 8)
                {
                    PlayerPrefs.SetInt("Level9", 9);
                }
                else if (LevelManager.sceneNumber == 9)
                {
                    PlayerPrefs.SetInt("Level10", 10);
                }
                else if (LevelManager.sceneNumber == 10)
                {
                    PlayerPrefs.SetInt("Level11", 11);
                }
                else if (LevelManager.sceneNumber == 11)
                {
                    PlayerPrefs.SetInt("Level12", 12);
                }
                else if (LevelManager.sceneNumber == 12)
                {
                    PlayerPrefs.SetInt("Level12", 12);
                }

                // GameOverGUI reads this static flag. It is set whenever HospitalP1 is hit, even
                // if sceneNumber matched none of the branches.
                GameOverGUI.levelComplete = true;
            }



        }
    }
}
