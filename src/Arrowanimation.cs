using UnityEngine;

public class Arrowanimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	iTween.Init(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	// Scale is reset every frame so the punches never add up and the arrow never grows.
	transform.localScale = new Vector3(0.4f,0.4f,1);
	iTween.PunchScale(gameObject,new Vector3(0.4f,0.4f,0),0.8f);
	}
}
