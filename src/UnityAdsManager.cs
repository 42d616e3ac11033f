/*
 * Initializes ads once, keeps one static instance across scene loads, and reports ad outcomes
 * through UnityAdsResult. ShowAd sets that field to Running, then the result callback replaces it
 * with Finished, Failed or Skipped, so callers poll it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour {

	
	private static UnityAdsManager unityAdsInstance;
	
	public UnityAdsShowOption UnityAdsResult;
	
	/// <summary>
	/// 4 × 60 × 60 = 14400 seconds.
	/// </summary>
	public double showAdInSeconds = 4 * 60 * 60;

	// Use this for initialization
	void Awake () {
		unityAdsInstance = this;
	}
	
	void Start () {

		
		DontDestroyOnLoad (gameObject);
		
		string gameId = "YOUR_UNITY_ADS_GAME_ID";
		Advertisement.Initialize (gameId);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void ShowAd(){
		
		// If no ad is ready, the value stays Running.
		UnityAdsResult = UnityAdsShowOption.Running;
		
		if (Advertisement.isReady())
			Advertisement.Show (null, new ShowOptions (){
				
				pause =     		   	 true,
				
				resultCallback =  (result) => {
					switch (result)
					{
					case ShowResult.Finished:
						Debug.Log("show");  
						UnityAdsResult = UnityAdsShowOption.Finished;
					

						break;
					case ShowResult.Failed:
						UnityAdsResult = UnityAdsShowOption.Failed;

						Debug.Log("not show");
						break;
					case ShowResult.Skipped:
						UnityAdsResult = UnityAdsShowOption.Skipped;
						Debug.Log("not show");
						break;
					}
				}
			});
	}
	
	
	public bool IsLoaded
	{
		get{
			return  Advertisement.IsReady();
		}
	}
	
	/// <summary>
	/// Always returns false.
	/// </summary>
	public bool IsItsTimeToAdShow(){
		return false;
	}
	
	public  static UnityAdsManager Instance{
		get{
			return unityAdsInstance;
		}
	} 
	
	
}
