using UnityEngine;

/// <summary>
/// Keeps per-level unlock costs and the persisted unlocked/locked state for each level.
/// </summary>
public class InventoryManagerScript : MonoBehaviour {

	private static InventoryManagerScript inventoryManagerInstance;

	/// <summary>
	/// inventory item unlock a array.
	/// this array contains what resource is required to unlock perticular item.
	/// </summary>
	private string[] itemUnlockArray;

	/// <summary>
	/// Entering the START_GAME scene resets the selected level to the first one.
	/// </summary>
	void Awake(){
		inventoryManagerInstance=this;
		if(Application.loadedLevelName == "START_GAME"){
			PlayerPrefs.SetInt("currentLevel",0);
		}
	}

	void OnApplicationQuit(){
	}


	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);

		// One entry per level, in level order; each entry is comma-separated "name=count"
		// conditions, e.g. "coin=40" means 40 coins.
		itemUnlockArray=new string[]
		{"coin=0","coin=40","coin=120","coin=300","coin=600","coin=850", "coin=0","coin=100","coin=250", "coin=450", "coin=700"};
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	#region Utility function.

	/// <summary>
	/// Gets the name of the item.
	/// </summary>
	/// <returns>The item name.</returns>
	/// <param name="itemString">Item string.</param>
	private string GetItemName(string itemString){
		return itemString.Split('=')[0];
	}

	/// <summary>
	/// Total Required item.
	/// </summary>
	/// <returns>The no of item.</returns>
	/// <param name="itemString">Item string.</param>
	private int GetNoOfItem(string itemString){
		return int.Parse(itemString.Split('=')[1]);
	}

	#endregion;
	#region custom function

	/// <summary>
	/// All conditions must hold: any condition that fails, or has an unknown name, returns false at
	/// once. Coin conditions compare against Coin, not TotalCoins.
	/// </summary>
	public bool IsItemUnlocked(int index){
		bool returnValue =false;
		string[] tempArray=itemUnlockArray[index].Split(',');

		for(int j=0;j<tempArray.Length;j++){

			if(GetItemName(tempArray[j])=="coin" && GetNoOfItem(tempArray[j])<= ScoreManagerScript.Instance.Coin){
				returnValue=true;
			}else if(GetItemName(tempArray[j])=="killEnemy" && GetNoOfItem(tempArray[j])<=ScoreManagerScript.Instance.TotalKillEnemy){
				returnValue=true;
			}else if(GetItemName(tempArray[j])=="flip" && GetNoOfItem(tempArray[j])<=ScoreManagerScript.Instance.TotalBackFlip){
				returnValue=true;
			}else if(GetItemName(tempArray[j])=="jump" && GetNoOfItem(tempArray[j])<= ScoreManagerScript.Instance.TotalJumps){
				returnValue=true;
			}
			else{
				returnValue= false;
				break;
			}

		}

		return returnValue;
	}


	/// <summary>
	/// gets the Items.
	/// </summary>
	/// <returns>The item.</returns>
	/// <param name="itemIndex">Item index.</param>
	/// <param name="key">Key.</param>
	public int GetItem(int itemIndex,string key){
		string[] tempArray=itemUnlockArray[itemIndex].Split(',');
		int returnValue = 0;
		for(int j=0;j<tempArray.Length;j++){
			
			if(GetItemName(tempArray[j])==key){
				returnValue= GetNoOfItem(tempArray[j]);
				break;
			}
		}
		return returnValue;

	}

	/// <summary>
	/// Reads the character at index in the status string; '1' means unlocked. Throws if index is
	/// past the string length.
	/// </summary>
	public bool IsItemAlreadyUnloaked(int index){
		char[] itemState=InventoryItemStatus.ToCharArray();
		if(itemState[index]=='1'){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Writes the whole status string back to PlayerPrefs with only this position set to '1'.
	/// </summary>
	public void UnloackItem(int index){
		char[] itemState=InventoryItemStatus.ToCharArray();
		itemState[index]='1';
		InventoryItemStatus=new string(itemState);
	}
	#endregion

	#region propertis

	public static InventoryManagerScript Instance{
		get{
			return inventoryManagerInstance;
		}
	}

	public string InventoryItemStatus{

		get{
			if(!PlayerPrefs.HasKey("inventoryStatus")){
				// Default state: one character per level, '1' at positions 0 and 6, which are the
				// two levels whose cost is "coin=0".
				PlayerPrefs.SetString ("inventoryStatus", "10000010000");
			}

			return PlayerPrefs.GetString ("inventoryStatus");
		}
		set{
			PlayerPrefs.SetString ("inventoryStatus", value);
		}
	}
	#endregion
}
