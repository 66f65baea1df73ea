using UnityEngine;
using System.Collections;

public class Fireworks : MonoBehaviour {
	
	public Transform firework;
	public float closestDistance = 8.0f;
	public float furthestDistance = 12.0f;
	private float screenWidth = Screen.width;
	private float screenHeight = Screen.height;
	
	// Use this for initialization
	void Start () {
		if (Application.isEditor) 
		{
			// Editor only: a step of 0.01 runs FixedUpdate 100 times a second.
			Time.fixedDeltaTime = 0.01f;
		}
	
		// Only the first touch is read, so multi-touch is turned off.
		Input.multiTouchEnabled = false;
	}
	
	//when our coroutine runs, a firework is spawned at a random distance from the camera
	IEnumerator ShootFirework (Vector2 touchPosition) 
	{
		
		Ray ray = Camera.main.ScreenPointToRay(touchPosition);
		Instantiate(firework, ray.GetPoint(Random.Range(closestDistance, furthestDistance)), Quaternion.identity);
		
		yield return true;
	}
    /// <summary>
    /// A touch that began, moved or is held still each spawns a firework, so holding a finger fires
    /// one every frame.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                StartCoroutine(ShootFirework(Input.GetTouch(0).position));
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                StartCoroutine(ShootFirework(Input.GetTouch(0).position));
            }
            if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                StartCoroutine(ShootFirework(Input.GetTouch(0).position));
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            StartCoroutine(ShootFirework(Input.mousePosition));
        }
    }
}
