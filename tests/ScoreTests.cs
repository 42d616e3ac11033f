/*
 * Checks the score manager's counters through its public properties, starting from the new install
 * that MenuTest builds for each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : MenuTest {

	[Fact]
	public void TheMultiplierIsAddedAndTheHighScoreOnlyRises(){
		ScoreManagerScript score = ScoreManagerScript.Instance;
		// The test expects the multiplier added to each value set: 10 + 2 = 12 becomes the high
		// score, then 5 + 2 = 7 becomes the score while the high score stays 12, and a coin of 1
		// becomes 3.
		score.ScoreMultiPlayer = 2;
		score.Score = 10;
		score.Score = 5;
		Assert.Equal(7, score.Score);
		Assert.Equal(12, score.HighScore);

		score.Coin = 1;
		Assert.Equal(3, score.Coin);
		Assert.Equal(3, score.TotalCoins);

		score.KillEnemy = 2;
		score.KillEnemy = 3;
		Assert.Equal(5, score.TotalKillEnemy);

		// The reset zeroes the run's counters but keeps the high score and the total orbs.
		score.ResetScoreStatistics();
		Assert.Equal(0, score.Score);
		Assert.Equal(0, score.Coin);
		Assert.Equal(0, score.KillEnemy);
		Assert.Equal(12, score.HighScore);
		Assert.Equal(3, score.TotalCoins);
	}

	[Fact]
	public void APickupFadesTheOrbsCounterInAndOut(){
		Text counter = Find("OrbsText").GetComponent<Text>();
		Assert.Equal(0f, counter.color.a);

		ScoreManagerScript.Instance.Coin = 1;
		Seconds(1.5f);
		Assert.Equal("Orbs : 1", counter.text);
		Assert.Equal(1f, counter.color.a);
		Seconds(2);
		Assert.Equal(0f, counter.color.a);
	}

	[Fact]
	public void TheDistanceCountsTenASecondWhileItIsOn(){
		ScoreManagerScript score = ScoreManagerScript.Instance;
		score.Distance = 0;
		// One second is 50 frames of 0.02 seconds, so about ten counts are expected.
		Seconds(1);
		Assert.InRange(score.Distance, 9, 11);

		score.IsStartDistanceCounter = false;
		int stopped = score.Distance;
		Seconds(1);
		Assert.Equal(stopped, score.Distance);
	}

	[Fact]
	public void CoinConditionsCompareTheRunsOrbsNotTheTotal(){
		InventoryManagerScript inventory = InventoryManagerScript.Instance;
		ScoreManagerScript.Instance.TotalCoins = 500;
		Assert.True(inventory.IsItemUnlocked(0));
		Assert.False(inventory.IsItemUnlocked(1));

		ScoreManagerScript.Instance.Coin = 40;
		Assert.True(inventory.IsItemUnlocked(1));
		Assert.False(inventory.IsItemUnlocked(2));
	}

	[Fact]
	public void StartingTheGameSceneResetsTheChosenLevel(){
		// Build runs again on top of the scene the constructor built, and the test expects it to
		// set the saved level back to 0.
		PlayerPrefs.SetInt("currentLevel", 3);
		MenuScene.Build();
		Assert.Equal(0, PlayerPrefs.GetInt("currentLevel"));
	}
}
