/*
 * Keeps per-run counters in fields and lifetime totals in PlayerPrefs, reachable through one
 * static instance that survives scene loads. Score and Coin setters add the ScoreMultiPlayer
 * bonus. Every TotalCoins write fades in the label tagged "orbsText" with the new total, holds it,
 * then fades it out again. A coroutine started in Start raises Distance ten times a second while
 * IsStartDistanceCounter is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class ScoreManagerScript : MonoBehaviour {
	private static ScoreManagerScript scoreManagerInstance;
	private int distance;
	private int score;
	private int killEnemy;
	private int killHoney;
	private int killJelly;
	private int coins;

	private Text OrbsText;
	private Color textColor;
	private Color textHideColor;
	
	private bool isStartDistanceCounter = true;
	
	// Use this for initialization
	void Awake () {
		// The multiplier is stored in PlayerPrefs, so it is reset to 0 here on each Awake.
		ScoreMultiPlayer = 0;
	
		// The most recent Awake overwrites the instance.
		scoreManagerInstance = this;
	}
	
	void Start(){
		DontDestroyOnLoad(gameObject);

		// A Text tagged "orbsText" must exist in the scene at Start. It starts fully transparent.
		OrbsText = GameObject.FindGameObjectWithTag ("orbsText").GetComponent<Text> ();
		textColor = OrbsText.color;
		textColor = new Color (textColor.r, textColor.g, textColor.b, 1);
		textHideColor = new Color (textColor.r, textColor.g, textColor.b, 0);
		OrbsText.color = textHideColor;
		StartCoroutine(DistanceCounter());
	}
	
	// Update is called once per frame
	void Update () {

	}


	/// <summary>
	/// killHoney and killJelly are left as they are. Score = 0 gets no bonus because the bonus only
	/// applies above 0.
	/// </summary>
	public  void ResetScoreStatistics()
	{
		Score = 0;
		killEnemy = 0;
		coins = 0;
		distance = 0;
	}

	/// <summary>
	/// Waits one second per count from seconds down to 0, so 3 gives four waits.
	/// </summary>
	public void SetTimer(int seconds)
	{
		StartCoroutine(TimerCoroutine(seconds));
	}

	
	
	
	
	
	public static ScoreManagerScript Instance{
		get{
			return scoreManagerInstance;
		}
	}

	
	public int Score {
		get {
			return score; 
		}
		// The getter returns the bonus-included value, so with multiplier 2, Score = 10 stores 12
		// and a later Score = Score + 1 stores 15.
		set {
			score = value;
			if(score > 0)
				score += ScoreMultiPlayer;
			if(score > HighScore)
				HighScore = score;

		}
	}
	
	public int Distance {
		get {
			return distance; 
		}
		set {
			distance = value;
		}
	}

	public int Coin {
		get {
			return coins; 
		}
		// Each write adds 1 + multiplier to TotalCoins whatever the size of the change. With
		// multiplier 2, Coin = 1 stores 3 and adds 3 to the total.
		set {
			coins = value;
			if(coins > 0){
				coins += ScoreMultiPlayer;
				TotalCoins += (1 + ScoreMultiPlayer);
			}
		}
	}

	public int KillEnemy {
		get {
			return killEnemy; 
		}
		// The assigned value, not the difference, is added to the total, so going from 2 to 3 adds
		// 3.
		set {
			killEnemy = value;
			TotalKillEnemy += value;
		}
	}

	public int KillHoney {
		get {
			return killHoney; 
		}
		set {
			killHoney = value;
		}
	}	
	
	public int KillJelly {
		get {
			return killJelly; 
		}
		set {
			killJelly = value;
		}
	}

	public int HighScore {
		get {
			// Writes 0 under the key when it is absent, so the key exists from the first read. The
			// same pattern repeats in the other totals.
			if(!PlayerPrefs.HasKey("highScore"))
				PlayerPrefs.SetInt("highScore", 0);
			return PlayerPrefs.GetInt("highScore"); 
		}
		set {
			PlayerPrefs.SetInt("highScore", value);
		}
	}

	public int TotalDistance{
		get{
			if(!PlayerPrefs.HasKey("totalDistance"))
				PlayerPrefs.SetInt("totalDistance", 0);
			return PlayerPrefs.GetInt("totalDistance"); 
		}
		set{
			PlayerPrefs.SetInt("totalDistance", value);
		}
	}


		



	public int TotalKillEnemy{
		get{
			if(!PlayerPrefs.HasKey("totalKillEnemy"))
				PlayerPrefs.SetInt("totalKillEnemy", 0);
			return PlayerPrefs.GetInt("totalKillEnemy"); 
		}
		set{
			PlayerPrefs.SetInt("totalKillEnemy", value);
		}
	}

	public int TotalCoins{
		get{
			if(!PlayerPrefs.HasKey("totalCoins"))
				PlayerPrefs.SetInt("totalCoins", 0);
			return PlayerPrefs.GetInt("totalCoins"); 
		}
		// Runs on every write, including purchase deductions and rewards, so several fades can
		// overlap.
		set{
			PlayerPrefs.SetInt("totalCoins", value);
			StartCoroutine(ShowOrbsText());
		}
	}	
	
	public int TotalBackFlip{
		get{
			if(!PlayerPrefs.HasKey("totalBackFlip"))
				PlayerPrefs.SetInt("totalBackFlip", 0);
			return PlayerPrefs.GetInt("totalBackFlip"); 
		}
		set{
			PlayerPrefs.SetInt("totalBackFlip", value);
		}
	}

	public int TotalJumps{
		get{
			if(!PlayerPrefs.HasKey("totalJump"))
				PlayerPrefs.SetInt("totalJump", 0);
			return PlayerPrefs.GetInt("totalJump"); 
		}
		set{
			PlayerPrefs.SetInt("totalJump", value);
		}
	}


	public int TotalGames{
		get{
			if(!PlayerPrefs.HasKey("totalGames"))
				PlayerPrefs.SetInt("totalGames", 0);
			return PlayerPrefs.GetInt("totalGames"); 
		}
		set{
			PlayerPrefs.SetInt("totalGames", value);
		}
	}



	public int LevelIndex{
		get{
			if(!PlayerPrefs.HasKey("levelIndex"))
				PlayerPrefs.SetInt("levelIndex", 0);
			return PlayerPrefs.GetInt("levelIndex"); 
		}
		set{
			PlayerPrefs.SetInt("levelIndex", value);
		}
	}

	public int ScoreMultiPlayer{
		get{
			if(!PlayerPrefs.HasKey("scoreMultiplayer"))
				PlayerPrefs.SetInt("scoreMultiplayer", 0);
			return PlayerPrefs.GetInt("scoreMultiplayer"); 
		}
		set{
			PlayerPrefs.SetInt("scoreMultiplayer", value);
		}
	}
	
	public bool IsStartDistanceCounter {
		get {
			return isStartDistanceCounter; 
		}
		set {
			isStartDistanceCounter = value;
		}
	}
	
	
	
	/// <summary>
	/// Runs for the object's lifetime and adds 1 every 0.1 s, which is 10 per second.
	/// </summary>
	IEnumerator DistanceCounter()
	{
		while (true) {
			if(isStartDistanceCounter){
				Distance++;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	
	
	IEnumerator TimerCoroutine(int seconds)
	{
		int i = seconds;
		while (i >= 0) {
			yield return new WaitForSeconds(1f);
			i--;
		}
	}

	IEnumerator ShowOrbsText()
	{
		// Looks the label up again on each call, so the one in the current scene is used. Fade-in,
		// hold and fade-out take about 3 s.
		OrbsText = GameObject.FindGameObjectWithTag ("orbsText").GetComponent<Text> ();
		textColor = OrbsText.color;
		textColor = new Color (textColor.r, textColor.g, textColor.b, 1);
		textHideColor = new Color (textColor.r, textColor.g, textColor.b, 0);
		if(OrbsText != null) OrbsText.color = textHideColor;
		if(OrbsText != null) OrbsText.text = "Orbs : " + TotalCoins;
		yield return StartCoroutine(FadeOrbsText(textHideColor, textColor, 1.0f));
		yield return new WaitForSeconds(1);
	
		yield return StartCoroutine(FadeOrbsText(textColor, textHideColor, 1.0f));
		if(OrbsText != null) OrbsText.color = textHideColor;
	}


	/// <summary>
	/// Same per-frame step as a timed lerp: rate × deltaTime per frame, with Color.Lerp clamping at
	/// the end color.
	/// </summary>
	private IEnumerator FadeOrbsText(Color from, Color to, float t)
	{
		float i = 0.0f;
		float rate = 1.0f / t;
		while (i < 1.0f)
		{

			i += rate * Time.deltaTime;
			if(OrbsText != null) OrbsText.color = Color.Lerp(from, to, i);
			
			yield return 0;
		}
	}
	
	
	
}
