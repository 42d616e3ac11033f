using UnityEngine;

/// <summary>
/// Whether advertisements are shown; kept in PlayerPrefs, on until ad removal switches it off.
/// </summary>
public class GoogleAdsManager : MonoBehaviour {

	private static GoogleAdsManager googleAdsInstance;

	void Awake () {
		googleAdsInstance = this;
	}

	public static GoogleAdsManager Instance{
		get{
			return googleAdsInstance;
		}
	}

	public bool IsEnableAdvertisement{
		get{
			if(!PlayerPrefs.HasKey("isEnableAdvertisement"))
				PlayerPrefs.SetInt("isEnableAdvertisement", 1);
			return PlayerPrefs.GetInt("isEnableAdvertisement") == 1;
		}
		set{
			PlayerPrefs.SetInt("isEnableAdvertisement", value ? 1 : 0);
		}
	}
}
