/*
 * Shows an ad when one is ready, then polls each frame until the outcome leaves Running. Only a
 * Finished outcome opens the alert panel, adds one coin to TotalCoins, and logs the screen name.
 */
using UnityEngine;
using System.Collections;

public class WatchRewardedVideo : MonoBehaviour {
	public GameObject alertPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnShowRewardedVideo(){
		if(!UnityAdsManager.Instance.IsLoaded)
			return;
		StartCoroutine (ShowRewardedVideo ());
	}

	IEnumerator ShowRewardedVideo(){
		UnityAdsManager.Instance.ShowAd ();
		while(UnityAdsManager.Instance.UnityAdsResult == UnityAdsShowOption.Running){
			yield return 0;	
		}
		if(UnityAdsManager.Instance.UnityAdsResult == UnityAdsShowOption.Finished){
			alertPanel.SetActive (true);
	
			ScoreManagerScript.Instance.TotalCoins += 1;
			GoogleAnalyticsV4.instance.LogScreen ("Watch Rewarded Video");
		}
	}
}
