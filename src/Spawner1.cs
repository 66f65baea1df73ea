/*
 * Makes the object respond to a mouse press or hover: it plays its clip, gives itself a
 * punch-scale pulse and spawns one randomly chosen prefab from fisek at its own x and y, with z
 * -5.
 */
using UnityEngine;

public class Spawner1 : MonoBehaviour {
	public GameObject[] fisek;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		iTween.Init(gameObject);
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Funny Animals Xylophone");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Spawn()
	{
		Invoke ("SpawnObject", 2);
		//Random rasgele sayı üret.
		int numberOfRockets = fisek.Length;
		// The integer form of Random.Range excludes the upper bound, so the index runs from 0 to
		// Length-1. An empty fisek throws on the next line.
		int rocketIndex = Random.Range(0, numberOfRockets);
		Instantiate(fisek[rocketIndex],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
		

	}
	void OnMouseEnter()
	{
		Spawn();
		AudioSource.PlayClipAtPoint(sound,new Vector3(0,0,-10.0f));
		iTween.PunchScale(gameObject,new Vector3(0.2f,0.2f,0),0.5f);
		
		
	}
	void OnMouseDown()
	{
		Spawn();
		AudioSource.PlayClipAtPoint(sound,new Vector3(0,0,-10.0f));
		iTween.PunchScale(gameObject,new Vector3(0.2f,0.2f,0),0.5f);
	}
}
