using UnityEngine;
using Soomla;
using Soomla.Store;
using UnityStandardAssets.Vehicles.Aeroplane;

public class ReviewPanelController : MonoBehaviour {
	public GameObject reviewButton;
	private bool isReview= true;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// The button shows only when a revive is allowed and an ad is ready. This is checked each time
	/// the panel is enabled.
	/// </summary>
	void OnEnable(){
		if (AeroplaneController.isRevive && UnityAdsManager.Instance.IsLoaded) {
			reviewButton.SetActive(true);		
		}
		else
			reviewButton.SetActive(false);
		
		
	}

	// Update is called once per frame
	void Update () {
		
	}


	
}
