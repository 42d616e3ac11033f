using UnityEngine;

/// <summary>
/// Keeps the chosen plane in PlayerPrefs and shows that plane alone.
/// </summary>
public class AeroplaneSelectorScript : MonoBehaviour {

	private static AeroplaneSelectorScript aeroplaneSelectorInstance;

	/// <summary>
	/// One plane per plane slot, in slot order.
	/// </summary>
	public GameObject[] aeroplanes;

	void Awake () {
		aeroplaneSelectorInstance = this;
	}

	public void InitializePlaneStastics(){
		for (int i = 0; i < aeroplanes.Length; i++) {
			aeroplanes[i].SetActive(i == CurrentAeroplane);
		}
	}

	public static AeroplaneSelectorScript Instance{
		get{
			return aeroplaneSelectorInstance;
		}
	}

	public int CurrentAeroplane{
		get{
			if(!PlayerPrefs.HasKey("currentAeroplane"))
				PlayerPrefs.SetInt("currentAeroplane", 0);
			return PlayerPrefs.GetInt("currentAeroplane");
		}
		set{
			PlayerPrefs.SetInt("currentAeroplane", value);
		}
	}
}
