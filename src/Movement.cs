/*
 * Flies the Player-tagged object from CFInput. Fire3 and Fire2 move it up and down. Horizontal
 * builds up a bank-and-turn amount, and Vertical builds up a pitch that also sets forward speed.
 * FixedUpdate wraps, clamps and eases these values back toward zero when input stops, then applies
 * them.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public float XaxisMove;
	public float YaxisMove;
	public Vector3 position;

	public GameObject parent;
	float index = 0.0f;
	float speed = 1.5f;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		parent = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (CFInput.GetButton ("Fire3")) {
			parent.transform.Translate(0,.1f,0);
			}
		
		if (CFInput.GetButton ("Fire2")) {
			parent.transform.Translate(0,-.1f,0);
		}
		
		XaxisMove += CFInput.GetAxis("Horizontal") /10  ;
		YaxisMove += CFInput.GetAxis("Vertical") /10  ;
	}
	
	void FixedUpdate () {
		
		if (XaxisMove > 180f){
			XaxisMove -= 360;
		}
		
		if (YaxisMove > 180f){
			YaxisMove -= 360;
		}
		
		// Roll is limited to 25 degrees either way and pitch to the range -5 to 20. Forward speed
		// is therefore at most 20 * 1.5 = 30 units per second, and backward speed at most 7.5.
		XaxisMove = Mathf.Clamp (XaxisMove, -25f, 25f);
		YaxisMove = Mathf.Clamp (YaxisMove, -5, 20f);

		if (CFInput.GetAxis("Horizontal") == 0 && XaxisMove != 0) {
			// A Lerp with factor deltaTime eases the value toward zero. For example, 20 with a
			// step of 0.02 becomes 19.6.
			XaxisMove = Mathf.Lerp(XaxisMove, 0, 1.0f*Time.deltaTime);
		}
		
		if (CFInput.GetAxis("Vertical") == 0 && YaxisMove != 0 ) {
			YaxisMove = Mathf.Lerp(YaxisMove, 0, 1.0f*Time.deltaTime);
		}

		// Yaw turns by XaxisMove/20 each step, so a value of 25 adds 1.25 degrees, and the body
		// rolls by -XaxisMove.
		parent.transform.eulerAngles = new Vector3(parent.transform.eulerAngles.x, parent.transform.eulerAngles.y + XaxisMove /20, -XaxisMove);		
		transform.eulerAngles = new Vector3(YaxisMove , transform.eulerAngles.y, transform.eulerAngles.z);
		
		parent.transform.position += (parent.transform.forward * (YaxisMove )* Time.deltaTime)*speed;
	}
}
