/*
 * Pushes the object at a constant velocity and caps its life at ten seconds. Once it passes y 2.7,
 * it replaces itself with a firework at y 3 and schedules the tagged firework clones to vanish two
 * seconds later.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public int hizx;
	public int hizy=2;
	private Vector2 movement;
	private float yokol;
	public Transform firework;
	// Use this for initialization
	void Start () {
	Destroy(gameObject,10);
	}
	
	// Update is called once per frame
	void Update () {
	movement=new Vector2(hizx,hizy);
		if(transform.position.y>2.7f)
		{
			// Destroy takes effect at the end of the frame, so the spawn and clone cleanup below
			// still run.
			Destroy(gameObject);
			Instantiate(firework, new Vector3(transform.position.x, 3.0f,0), Quaternion.Euler(0,180.0f,0));
			DeleteClone();
		}
	}
	void FixedUpdate()
	{
	GetComponent<Rigidbody2D>().velocity=movement;	
	}
	void DeleteClone()
	{
		GameObject[] fireworks = GameObject.FindGameObjectsWithTag("fireworks");
		foreach (GameObject clone in fireworks)
		{
			if (clone.name=="fireworks(Clone)")
			{
				Destroy(clone,2.0f);
				
			}
		}
	}
}
