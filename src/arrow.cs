using UnityEngine;

public class arrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	iTween.Init(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	// Scale is reset to 0.2 every frame so each punch starts from the same size.
	transform.localScale = new Vector3(0.2f,0.2f,1);
	iTween.PunchScale(gameObject,new Vector3(0.2f,0.2f,0),0.8f);
	}
}
