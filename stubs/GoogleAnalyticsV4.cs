// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4), an analytics service that cannot be
// had here: a logged screen is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
	public static GoogleAnalyticsV4 instance;

	void Awake(){
		instance = this;
	}

	public void LogScreen(string title){
		Debug.Log("Analytics screen: " + title);
	}
}
