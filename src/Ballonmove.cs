/*
 * Glides the object between random points at z -1, choosing a new target from its current spot
 * once each second.
 */
using UnityEngine;

public class Ballonmove : MonoBehaviour {



	private float timer;
	private Vector3 startPos;
	private Vector3 endPos;
	
	// Use this for initialization
	void Start () {
	RandomPosition();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void RandomPosition () 
	{
		timer = Time.time;
		
		startPos = transform.position;
		
		endPos = new Vector3( Random.Range(-3.56f,3.56f), Random.Range(-5.21f, 5.21f), -1);
	}
	
	void FixedUpdate () 
	{	
		if ( Time.time - timer > 1.0f)
		{
			RandomPosition();
		}
		
		// Lerp clamps t at 1, so after 0.5 s a move from (0,0) to (2,4) sits at (1,2).
		transform.position = Vector3.Lerp( startPos, endPos, Time.time - timer);
	}
}
