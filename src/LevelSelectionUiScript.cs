/*
 * Drives the level selection panel, a horizontally scrolling strip of level cards. Each card shows
 * a lock, an unlocked state or a selected state. The selected level index is kept in PlayerPrefs
 * under currentLevel. Lock state and coin costs come from InventoryManagerScript, and spent coins
 * come from ScoreManagerScript. Clicking a locked card buys it, clicking an unlocked card selects
 * it, and clicking the selected card loads its scene. The next and previous buttons slide the
 * content one card width at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionUiScript : MonoBehaviour {

	public GameObject levelContent;
	private bool isMoving;
	/// <summary>
	/// Width of one scroll step. For example, a cell 200 wide with spacing 10 gives 200 + 10 + 5 =
	/// 215.
	/// </summary>
	private float movingDistance;
	/// <summary>
	/// Starts at 0, the leftmost card. It goes down by movingDistance for each next step.
	/// </summary>
	private float currentPosition;

	public GameObject nextButton;
	public GameObject previousButton;

	public Sprite lockSprite;
	public Sprite unlockSprite;
	public Sprite selectedSprite;

	public Image[] levelStatus;
	public GameObject[] levelDetail;

	public string[] levelNames;
	public Text coinText;
	public int currentSelected {
		get {
						if (!PlayerPrefs.HasKey ("currentLevel")) {
			
								PlayerPrefs.SetInt ("currentLevel", 0);
						}
						return PlayerPrefs.GetInt ("currentLevel");
				}
		set {
			PlayerPrefs.SetInt("currentLevel",value);		
				}
	}
	// Use this for initialization
	void Start () {
		movingDistance = levelContent.GetComponent<GridLayoutGroup> ().cellSize.x + levelContent.GetComponent<GridLayoutGroup> ().spacing.x+5.0f;
		// With a 215 step, the next button hides once the position reaches -1075, which is five
		// steps left.
		if (currentPosition <= -(movingDistance * 5.0f)) {
			nextButton.SetActive(false);
		}

		if (currentPosition >= 0) {
			previousButton.SetActive(false);
		}
	}

	void OnEnable(){
		// Maps a stored -1 to the first level before any array is indexed with it.
		if (currentSelected == -1) {
			currentSelected = 0;	
		}
		InitializeStatistics ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Initializes the statistics.
	/// </summary>
	private void InitializeStatistics(){
		// levelDetail, levelStatus and levelNames are all indexed by the same level number, so
		// they must line up.
		for (int i=0; i<levelStatus.Length; i++) {
			Text coinTextTemp=levelDetail[i].transform.FindChild ("Coin-Text").GetComponent<Text> ();
			if(coinTextTemp){
				// Shows the level's coin cost from the unlock table.
				coinTextTemp.text=string.Empty+InventoryManagerScript.Instance.GetItem(i,"coin");
			}

			if(InventoryManagerScript.Instance.IsItemAlreadyUnloaked(i)){
				levelStatus[i].gameObject.SetActive(false);
				levelDetail[i].SetActive(false);
			}else{
				levelStatus[i].gameObject.SetActive(true);
				levelStatus[i].sprite=lockSprite;
				levelDetail[i].SetActive(true);
			}
		}

		// Applied after the loop so the selected card overrides its lock or unlocked state.
		levelStatus [currentSelected].gameObject.SetActive (true);
		levelStatus [currentSelected].sprite = selectedSprite;
		levelDetail [currentSelected].SetActive (false);
		coinText.text="Orbs : "+ScoreManagerScript.Instance.TotalCoins;
	}

	#region custom function

	public void OnBackButtonClick(){
		// The scene to load is chosen by the persisted selection.
		Application.LoadLevel (levelNames[currentSelected]);
		gameObject.SetActive (false);
	}
	public void OnLevelSelectButtonClick(int index){
		if(currentSelected==index){
			Application.LoadLevel(levelNames[index]);
		}else{

			if(InventoryManagerScript.Instance.IsItemAlreadyUnloaked(index)){
				currentSelected=index;
			}else{
				Debug.Log("Else:"+InventoryManagerScript.Instance.GetItem(index,"coin")+" Coin:"+ScoreManagerScript.Instance.TotalCoins);
				// Buys a locked level when the player can afford it. For example, a cost of 120
				// with 150 coins unlocks the level and leaves 30. The purchase does not change the
				// selection.
				if(InventoryManagerScript.Instance.GetItem(index,"coin")<=ScoreManagerScript.Instance.TotalCoins){
					InventoryManagerScript.Instance.UnloackItem(index);
					// GetItem reads the fixed unlock table, so it still returns the cost after the
					// level is unlocked.
					ScoreManagerScript.Instance.TotalCoins-=InventoryManagerScript.Instance.GetItem(index,"coin");
				}
			}

		}

		// Refreshes every card and the coin total after any outcome.
		InitializeStatistics ();
	}

	public void OnNextButtonClick(){
		// Ignores clicks while a slide is animating, so steps never overlap.
		if (isMoving)
						return;
		float curpos = currentPosition;
		currentPosition -= movingDistance ;
		StartCoroutine (Next (curpos, currentPosition));
		if (currentPosition <= -(movingDistance * 5.0f)) {
			nextButton.SetActive(false);
		}
		if (currentPosition <= 0) {
			previousButton.SetActive(true);
		}
	}

	public void OnPreviousButtonClick(){
		if (isMoving)
			return;
		float curpos = currentPosition;
		currentPosition += movingDistance ;
		StartCoroutine (Previous (curpos, currentPosition));
		if (currentPosition >= -(movingDistance * 6.0f)) {
			nextButton.SetActive(true);
		}
		if (currentPosition >= 0) {
			previousButton.SetActive(false);
		}
	}

	/// <summary>
	/// Overshoots by 20 units, then settles back. For example, a move from 0 to -215 goes to -235
	/// in 0.4 s, then to -215 in 0.1 s.
	/// </summary>
	IEnumerator Next(float fromX, float toX){
		isMoving= true;
		float bump = 20.0f;
		yield return StartCoroutine (Move (levelContent, fromX, toX-bump, 0.4f, true));
		
		yield return StartCoroutine (Move (levelContent, toX-bump, toX, 0.1f, true));
		
		isMoving = false;
	}

	IEnumerator Previous(float fromX, float toX){
		isMoving= true;
		float bump = 20.0f;
		yield return StartCoroutine (Move (levelContent, fromX, toX+bump, 0.4f, true));
		
		yield return StartCoroutine (Move (levelContent, toX+bump, toX, 0.1f, true));
		
		isMoving = false;
	}
	/// <summary>
	/// Interpolation can pass 1 on the last frame; Mathf.Lerp clamps, so the final position lands
	/// exactly on to.
	/// </summary>
	IEnumerator Move(GameObject obj, float from, float to, float time, bool isInX = true){
		// For example, time 0.4 gives a rate of 2.5. At 60 fps, i rises by about 0.042 each frame,
		// so the move takes about 24 frames.
		float rate = 1.0f / time;
		float i = 0.0f;
		RectTransform rectTra= obj.GetComponent<RectTransform>();
		
		// The axis that is not animated keeps the value read here.
		Vector2 pos = rectTra.anchoredPosition;
		while (i < 1.0f)
		{
			i += rate * Time.deltaTime;
			
			if(isInX) 
			{
				pos.x = Mathf.Lerp(from, to, i);
			}
			else
			{
				pos.y = Mathf.Lerp(from, to,  i);
			}
			rectTra.anchoredPosition = pos;
			yield return 0;
		}
	}
	#endregion
}
