using UnityEngine;

public class Namebutton : MonoBehaviour {

    private Color initialColor;
    // Use this for initialization
    void Start () {
	initialColor=GetComponent<Renderer>().material.color;
	
	//random number generation is initialized by time
	Random.seed = System.Environment.TickCount;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnMouseDown()
    {
		// Each channel is drawn from 0..1 and alpha stays 1, so every tap gives an opaque random
		// colour.
		float r = Random.Range(0f, 1f);
		float g = Random.Range(0f, 1f);
		float b = Random.Range(0f, 1f);
		//random RGB colors are generated for button color
		GetComponent<Renderer>().material.color = new Color(r, g, b, 1);




    }
}
