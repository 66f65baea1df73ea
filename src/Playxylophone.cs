using UnityEngine;

public class Playxylophone : MonoBehaviour {
	public AudioClip sound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
	// Every note plays at the same point, whatever key is tapped.
	AudioSource.PlayClipAtPoint(sound,new Vector3(0,0,-10.0f));
	iTween.PunchScale(gameObject,new Vector3(0.2f,0.2f,0),0.5f);
		
	}
}
