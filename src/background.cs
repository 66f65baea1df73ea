/*
 * Cycles five background objects on mouse clicks so that exactly one sits at z 0 while the rest
 * sit at z 1. The counter starts at 1 in Start and rises on every press. Each time it reaches 6,
 * 11, 16, 21 or 26, the next background in order takes the z 0 slot. At 31 the counter wraps back
 * to 1.
 */
using UnityEngine;

public class background : MonoBehaviour {

	public GameObject background1;
	public GameObject background2;
	public GameObject background3;
	public GameObject background4;
	public GameObject background5;
	
	/// <summary>
	/// Because it is static, every instance shares this counter, and any instance's Start resets
	/// it.
	/// </summary>
	static int counter;
	// Use this for initialization
	void Start () {
		counter = 1;
		background1.transform.position = new  Vector3(0,0,0);
		background2.transform.position = new  Vector3(0,0,1);
		background3.transform.position = new  Vector3(0,0,1);
		background4.transform.position = new  Vector3(0,0,1);
		background5.transform.position = new  Vector3(0,0,1);
		
	} 
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0)) 
		{ 
			counter ++;
			
			if(counter==6)
			{
				background1.transform.position = new  Vector3(0,0,0);
				background2.transform.position = new  Vector3(0,0,1);
				background3.transform.position = new  Vector3(0,0,1);
				background4.transform.position = new  Vector3(0,0,1);
				background5.transform.position = new  Vector3(0,0,1);
				
			}
			
			if(counter==11)
			{
				background1.transform.position = new  Vector3(0,0,1);
				background2.transform.position = new  Vector3(0,0,0);
				background3.transform.position = new  Vector3(0,0,1);
				background4.transform.position = new  Vector3(0,0,1);
				background5.transform.position = new  Vector3(0,0,1);
			}
			
			if(counter==16)
			{
				background1.transform.position = new  Vector3(0,0,1);
				background2.transform.position = new  Vector3(0,0,1);
				background3.transform.position = new  Vector3(0,0,0);
				background4.transform.position = new  Vector3(0,0,1);
				background5.transform.position = new  Vector3(0,0,1);
				
			}
			
			if(counter==21)
			{
				background1.transform.position = new  Vector3(0,0,1);
				background2.transform.position = new  Vector3(0,0,1);
				background3.transform.position = new  Vector3(0,0,1);
				background4.transform.position = new  Vector3(0,0,0);
				background5.transform.position = new  Vector3(0,0,1);
			}
			
			if(counter==26)
			{
				background1.transform.position = new  Vector3(0,0,1);
				background2.transform.position = new  Vector3(0,0,1);
				background3.transform.position = new  Vector3(0,0,1);
				background4.transform.position = new  Vector3(0,0,1);
				background5.transform.position = new  Vector3(0,0,0);
			}
			
			// After the reset, the next click makes the counter 2, so background1 returns five
			// clicks later. For example, the 30th click wraps the counter and the 35th shows
			// background1 again.
			if(counter==31)
			{
				counter =1;
				
			}
			
		} 
		
	}
}
