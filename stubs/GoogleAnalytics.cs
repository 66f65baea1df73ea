// Stand-in for the analytics plugin: sends nothing; LogScreen prints the screen title.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) { print("Analytics screen: " + title); }
}
