using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene (START_GAME) built in code, wired as the editor wires it. Everything hangs below one
/// root that stays inactive while it is built, so that Awake and OnEnable run once all is wired.
/// </summary>
public static class MenuScene {

	public static GameObject Build(){
		Application.LoadLevel("START_GAME");
		GameObject scene = new GameObject("START_GAME");
		scene.SetActive(false);

		Make("ScoreManager", scene).AddComponent<ScoreManagerScript>();
		Make("InventoryManager", scene).AddComponent<InventoryManagerScript>();
		Make("UnityAdsManager", scene).AddComponent<UnityAdsManager>();
		Make("GoogleAdsManager", scene).AddComponent<GoogleAdsManager>();
		Make("InAppPurchaseManager", scene).AddComponent<InAppPurchaseManager>();
		Make("GoogleAnalytics", scene).AddComponent<GoogleAnalyticsV4>();
		GameObject orbsText = Make("OrbsText", scene);
		orbsText.tag = "orbsText";
		orbsText.AddComponent<Text>();

		GameObject selector = Make("AeroplaneSelector", scene);
		GameObject[] aeroplanes = new GameObject[5];
		for (int i = 0; i < aeroplanes.Length; i++) {
			aeroplanes[i] = Picture("Plane" + (i + 1), selector, "plane" + (i + 1));
			aeroplanes[i].SetActive(false);
		}
		selector.AddComponent<AeroplaneSelectorScript>().aeroplanes = aeroplanes;

		Picker<LevelSelectionUiScript>("LevelSelection", "Level", 6, scene).levelNames =
			new string[] {"LEVEL_1", "LEVEL_2", "LEVEL_3", "LEVEL_4", "LEVEL_5", "LEVEL_6"};
		Picker<PlaneSelectionUiScript>("PlaneSelection", "Plane", 5, scene);

		GameObject shop = Panel("OrbsShop", scene);
		shop.AddComponent<OrbsShopScript>().orbsText = Make("TotalOrbs", shop).AddComponent<Text>();

		GameObject video = Make("RewardedVideo", scene);
		GameObject alertPanel = Picture("AlertPanel", video, "alert");
		alertPanel.SetActive(false);
		video.AddComponent<WatchRewardedVideo>().alertPanel = alertPanel;

		GameObject review = Panel("ReviewPanel", scene);
		review.AddComponent<ReviewPanelController>().reviewButton = Picture("ReviveButton", review, "revive");

		scene.SetActive(true);
		return scene;
	}

	/// <summary>
	/// The object of this name below root, active or not, or null.
	/// </summary>
	public static GameObject Find(GameObject root, string name){
		for (int i = 0; i < root.transform.childCount; i++) {
			GameObject child = root.transform.GetChild(i).gameObject;
			GameObject found = child.name == name ? child : Find(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// A level or plane picker: its orbs text, the Previous and Next buttons, and the sliding grid of
	/// slots, each with a status image and a detail holding its cost.
	/// </summary>
	private static dynamic Picker<T>(string name, string slotName, int slots, GameObject scene) where T : MonoBehaviour, new(){
		GameObject panel = Panel(name, scene);
		Text coinText = Make("Orbs", panel).AddComponent<Text>();
		GameObject previousButton = Picture("Previous", panel, "previous");
		GameObject nextButton = Picture("Next", panel, "next");
		GameObject content = Make("Content", panel);
		GridLayoutGroup grid = content.AddComponent<GridLayoutGroup>();
		grid.cellSize = new Vector2(200, 200);
		grid.spacing = new Vector2(10, 10);
		Image[] levelStatus = new Image[slots];
		GameObject[] levelDetail = new GameObject[slots];
		for (int i = 0; i < slots; i++) {
			GameObject slot = Make(slotName + (i + 1), content);
			levelStatus[i] = Picture("Status", slot, "unlock").GetComponent<Image>();
			levelDetail[i] = Make("Detail", slot);
			Make("Coin-Text", levelDetail[i]).AddComponent<Text>();
		}

		dynamic picker = panel.AddComponent<T>();
		picker.levelContent = content;
		picker.nextButton = nextButton;
		picker.previousButton = previousButton;
		picker.lockSprite = Blank("lock");
		picker.unlockSprite = Blank("unlock");
		picker.selectedSprite = Blank("selected");
		picker.levelStatus = levelStatus;
		picker.levelDetail = levelDetail;
		picker.coinText = coinText;
		return picker;
	}

	/// <summary>
	/// A panel, closed until a button opens it.
	/// </summary>
	private static GameObject Panel(string name, GameObject parent){
		GameObject panel = Make(name, parent);
		panel.SetActive(false);
		return panel;
	}

	private static GameObject Picture(string name, GameObject parent, string spriteName){
		GameObject picture = Make(name, parent);
		picture.AddComponent<Image>().sprite = Blank(spriteName);
		return picture;
	}

	private static GameObject Make(string name, GameObject parent){
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		return obj;
	}

	/// <summary>
	/// The art is not in the project: each sprite is a blank placeholder known by its name.
	/// </summary>
	private static Sprite Blank(string name){
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}
}
