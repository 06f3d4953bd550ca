using UnityEngine;

/// <summary>
/// Guide arrow. It turns to look at its target every frame.
/// </summary>
public class arrowMovement : MonoBehaviour {
	public Transform target;

	// Update is called once per frame
	void Update () {
		transform.LookAt (target);
	}
}
