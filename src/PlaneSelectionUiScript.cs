/*
 * Drives a plane-selection panel: each entry i is tied to inventory item 6+i, whose "coin" value
 * is shown as its price and whose unlocked state decides the lock overlay. Clicking an entry
 * selects an unlocked plane, or buys a locked one when the total coins cover the price, then
 * redraws every entry. Next and previous buttons slide the content row one cell at a time; the
 * isMoving flag blocks new slides until the current one ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlaneSelectionUiScript : MonoBehaviour
{
	public GameObject levelContent;
	private bool isMoving;
	private float movingDistance;
	private float currentPosition;
	public GameObject nextButton;
	public GameObject previousButton;

	public Sprite lockSprite;
	public Sprite unlockSprite;
	public Sprite selectedSprite;
	private int currentSelected;

	public Image[] levelStatus;
	public GameObject[] levelDetail;
	public string[] levelNames;
	public Text coinText;

	
	void Start()
	{
		// One step is the cell width plus the horizontal spacing plus 5; for example, a 200-wide
		// cell with 10 spacing gives 215.
		movingDistance = levelContent.GetComponent<GridLayoutGroup>().cellSize.x + levelContent.GetComponent<GridLayoutGroup>().spacing.x + 5;
		if (currentPosition <= -(movingDistance * 5))
			nextButton.SetActive(false);
		if (currentPosition >= 0)
			previousButton.SetActive(false);

	}

	void OnEnable(){
		InitializeStatistics ();
	}
	
	void Update()
	{

	}
	private void InitializeStatistics(){
		// After the loop this index picks an entry in levelStatus and levelDetail, so it must be
		// within both arrays.
		currentSelected = AeroplaneSelectorScript.Instance.CurrentAeroplane;
		for (int i = 0; i < levelStatus.Length; i++) {
			// Plane i reads item 6+i, so plane 2 shows the coin value of item 8.
			Text textCoin = levelDetail[i].transform.FindChild("Coin-Text").GetComponent<Text>();
			if(textCoin)
				textCoin.text = "" + InventoryManagerScript.Instance.GetItem(6+i , "coin");

			// An unlocked plane hides both its overlay and its price detail. A locked one shows
			// the lock sprite and its price.
			if (InventoryManagerScript.Instance.IsItemAlreadyUnloaked(6+i)) {
				levelStatus[i].gameObject.SetActive(false);
				levelDetail[i].SetActive(false);
			}
			else{
				levelStatus[i].gameObject.SetActive(true);
				levelStatus[i].sprite = lockSprite;
				levelDetail[i].SetActive(true);
			}
		}
		// The selected plane overrides whatever the loop set: its overlay shows the selected
		// sprite and its price is hidden.
		levelStatus [currentSelected].gameObject.SetActive (true);
		levelStatus [currentSelected].sprite = selectedSprite;
		levelDetail [currentSelected].SetActive (false);
		coinText.text = "Orbs : "+ ScoreManagerScript.Instance.TotalCoins;

		AeroplaneSelectorScript.Instance.InitializePlaneStastics ();

	}


	public void OnBackButtonClick()
	{
		Application.LoadLevel(Application.loadedLevelName);
		gameObject.SetActive(false);

	}

	/// <summary>
	/// There are three cases. The current plane does nothing. An unlocked plane becomes current. An
	/// affordable locked plane is unlocked and paid for but not selected; for example, price 50
	/// with 80 coins leaves 30. Otherwise nothing changes, and the panel is redrawn in every case.
	/// </summary>
	public void OnLevelSelectButtonClick(int index)
	{
		if (AeroplaneSelectorScript.Instance.CurrentAeroplane == index) {
		} else if (InventoryManagerScript.Instance.IsItemAlreadyUnloaked (6 + index)) {
			AeroplaneSelectorScript.Instance.CurrentAeroplane = index;
		}
		else if (InventoryManagerScript.Instance.GetItem (6 + index, "coin") <= ScoreManagerScript.Instance.TotalCoins) {
			InventoryManagerScript.Instance.UnloackItem (6 + index);
			ScoreManagerScript.Instance.TotalCoins -= InventoryManagerScript.Instance.GetItem (6 + index, "coin");
		}
		InitializeStatistics ();
	}
	
	public void BackButton()
	{
	}
	
	public void OnNextButtonClick()
	{
		// Ignoring clicks mid-slide keeps currentPosition in step with where the content actually
		// ends up.
		if (isMoving)
			return;
		float fromPosition = currentPosition;
		currentPosition -= movingDistance;

		StartCoroutine(Next(fromPosition, currentPosition));

		// Starting from 0, the next button hides after four steps, at -4 × movingDistance.
		if (currentPosition <= -(movingDistance * 4))
			nextButton.SetActive(false);
		if (currentPosition <= 0)
			previousButton.SetActive(true);
	}
	
	public void OnPreviousButtonClick()
	{
		if (isMoving)
			return;
		float fromPosition = currentPosition;
		currentPosition += movingDistance;
		
		StartCoroutine(Previous(fromPosition, currentPosition));
		
		if (currentPosition >= -(movingDistance * 5))
			nextButton.SetActive(true);
		if (currentPosition >= 0)
			previousButton.SetActive(false);
	}
	
	/// <summary>
	/// Overshoots the target by 20 in 0.4 s, then settles back in 0.1 s. Going from 0 to -215
	/// passes -235 and ends at -215.
	/// </summary>
	private IEnumerator Next(float fromX, float toX)
	{
		isMoving = true;
		
		float bump = 20;
		
		yield return StartCoroutine(Move(levelContent, fromX, toX - bump, 0.4f, true));
		yield return StartCoroutine(Move(levelContent, toX - bump, toX, 0.1f, true));
		
		isMoving = false;
	}
	
	private IEnumerator Previous(float fromX, float toX)
	{
		
		isMoving = true;
		
		float bump = 20;
		
		yield return StartCoroutine(Move(levelContent, fromX, toX + bump, 0.4f, true));
		yield return StartCoroutine(Move(levelContent, toX + bump, toX, 0.1f, true));
		
		isMoving = false;
	}
	
	
	/// <summary>
	/// Each frame i grows by deltaTime/time. Lerp clamps i, so the last frame lands exactly on to.
	/// The other axis keeps the value read at the start.
	/// </summary>
	private IEnumerator Move(GameObject obj, float from, float to, float time, bool isInX = true)
	{
		float rate = 1.0f / time;
		float i = 0.0f;
		RectTransform rectTra = obj.GetComponent<RectTransform>();
		Vector2 pos = rectTra.anchoredPosition;
		while (i < 1.0f)
		{
			i += rate * Time.deltaTime;
			if (isInX)
			{
				pos.x = Mathf.Lerp(from, to, i);
			}
			else
			{
				pos.y = Mathf.Lerp(from, to, i);
			}
			
			rectTra.anchoredPosition = pos;

			yield return 0;
		}
	}
}
