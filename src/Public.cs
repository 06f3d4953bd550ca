/*
 * Walks this object toward point at 0.1 units per frame while facing it. When it is within 1 unit,
 * it picks another entry in w_points, counting the index up toward the end of the array and then
 * back down, so it patrols back and forth.
 */
using UnityEngine;

public class Public : MonoBehaviour {
	private Animator anim;
	bool mov;
	bool inc;

	public Transform point,point2,point4;
	private float distance;
	public GameObject[] w_points;
	private int index;
	// Use this for initialization
	void Start () {
		mov=true;
		inc=true;
		index = 1;

	}
	
	// Update is called once per frame
	void Update () {

		if(mov)
		{
			transform.LookAt(point);
			transform.Translate(0,0,0.1f);
			distance = Vector3.Distance(gameObject.transform.position, point.transform.position);
			
			
			
			
			if(distance <= 1)
			{
				if(index<=w_points.Length && inc)
				{
					index++;
					if(index<w_points.Length)	
						point = w_points[index].transform;
				}
				else 
				{
					inc = false;
					index--;
					if(index >= 0 && index < w_points.Length)
						point =  w_points[index].transform;
				}
				// When the index reaches 0 or below, counting switches back to ascending.
				if(index <= 0)
					inc = true;
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
	}

}
