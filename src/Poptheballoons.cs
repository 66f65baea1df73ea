using UnityEngine;

public class Poptheballoons : MonoBehaviour {
	public Transform fireworks0;

	public Transform balloon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		Vector3 pos = transform.position;
		
		Instantiate(fireworks0, new Vector3 (pos.x,pos.y,-1), Quaternion.identity);
		Destroy(gameObject);
		
		// Integer Random.Range excludes 10, so a scene from 3 to 9 is added to the current one.
		Application.LoadLevelAdditive(Random.Range(3,10));
	}
}
