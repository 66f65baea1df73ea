using UnityEngine;

public class More : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Funny Fireworks Xylophone");
        }
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Tapping this object opens the developer's page on the Play Store.
    /// </summary>
    void OnMouseDown()
    {
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
    }
}
