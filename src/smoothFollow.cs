using UnityEngine;

/// <summary>
/// Camera follow. Each frame the camera eases to the spot distance behind and height above its
/// target, and looks at it.
/// </summary>
public class smoothFollow : MonoBehaviour {
	public Transform target;
	public float height;
	public float distance;

	void LateUpdate () {
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wanted, 3f * Time.deltaTime);
		transform.LookAt (target);
	}
}
