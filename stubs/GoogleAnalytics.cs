// Stand-in for the Google Analytics plugin (GoogleAnalytics): nothing is sent; a logged screen is
// printed.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		Debug.Log("Analytics screen: " + title);
	}
}
