/*
 * Handles the walking person reaching the helicopter. On collision with an object tagged
 * StandPerson, it swaps to the seated model, aims the camera at it and raises
 * LandingAnimation.flag. Two seconds later the coroutine sets flag, and on the next Update the
 * script moves the standing model to returnPerson and shows it. It also hands returnTarget to the
 * landing script as its trigger and clears the static flag.
 */
using UnityEngine;
using System.Collections;

public class Man_Movement : MonoBehaviour {
	public Transform target;
	public Transform cam;
	public GameObject sitPerson;
	public GameObject standPerson;

	public GameObject returnTarget;
	public GameObject returnPerson;

	public GameObject landing;

	private bool flag;

	// Use this for initialization
	void Start () {
		flag = false;
		returnPerson.SetActive (false);
		sitPerson.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// The return step runs in Update, once per raised flag, and then the flag is cleared.
		if(flag)
		{

			LandingAnimation.flag = false;
			standPerson.transform.position = returnPerson.transform.position;
			standPerson.SetActive(true);
			landing.GetComponent<LandingAnimation>().trigger=returnTarget;
			
			cam.GetComponent<smoothFollow>().target = standPerson.transform;
			cam.GetComponent<smoothFollow>().height = 4;
			cam.GetComponent<smoothFollow>().distance = 6;
			sitPerson.SetActive(false);
			flag = false;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.transform.tag == "StandPerson") {
			LandingAnimation.flag = true;
			sitPerson.SetActive (true);
			standPerson.SetActive (false);
			
			cam.GetComponent<smoothFollow>().target = sitPerson.transform;
			cam.GetComponent<smoothFollow>().height = 4;
			cam.GetComponent<smoothFollow>().distance = 6;
			// The return step is delayed by 2 seconds after boarding.
			StartCoroutine(message(2.0f));


				}
	}

	IEnumerator message(float delay)
	{
		yield return new WaitForSeconds (delay);
		flag = true;

	}

}
