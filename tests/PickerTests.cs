/*
 * Drives the level and plane pickers as a player's taps would, checking each slot's status sprite,
 * its cost and the picker's orbs text after every tap, with the orbs set directly on the score
 * manager beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickerTests : MenuTest {

	private Image Status(string slot, string panel){
		return Find(slot, panel).transform.FindChild("Status").GetComponent<Image>();
	}

	private string Cost(string slot, string panel){
		Transform detail = Find(slot, panel).transform.FindChild("Detail");
		// A hidden detail reads as null rather than its old text, which is how the first test sees
		// that a slot has been unlocked.
		return detail.gameObject.activeSelf ? detail.FindChild("Coin-Text").GetComponent<Text>().text : null;
	}

	[Fact]
	public void LevelTapsUnlockWhenTheOrbsCoverItThenSelectThenLoad(){
		LevelSelectionUiScript levels = Open<LevelSelectionUiScript>("LevelSelection");
		Assert.Equal("selected", Status("Level1", "LevelSelection").sprite.name);
		Assert.Equal("lock", Status("Level3", "LevelSelection").sprite.name);
		Assert.Equal("120", Cost("Level3", "LevelSelection"));
		Assert.Equal("Orbs : 0", TextOf("Orbs", "LevelSelection"));

		levels.OnLevelSelectButtonClick(2);
		Assert.Equal("lock", Status("Level3", "LevelSelection").sprite.name);

		// With 200 orbs the same tap unlocks Level3, and its cost of 120 leaves 200 − 120 = 80 for
		// the orbs text.
		ScoreManagerScript.Instance.TotalCoins = 200;
		levels.OnLevelSelectButtonClick(2);
		Assert.False(Status("Level3", "LevelSelection").gameObject.activeSelf);
		Assert.Null(Cost("Level3", "LevelSelection"));
		Assert.Equal("Orbs : 80", TextOf("Orbs", "LevelSelection"));
		Assert.Equal("10100010000", InventoryManagerScript.Instance.InventoryItemStatus);

		// A tap on an unlocked slot selects it and moves the selected sprite off Level1 without
		// loading anything, so the recorded name is still the START_GAME that Build loaded; only
		// the tap after that loads LEVEL_3.
		levels.OnLevelSelectButtonClick(2);
		Assert.Equal("selected", Status("Level3", "LevelSelection").sprite.name);
		Assert.False(Status("Level1", "LevelSelection").gameObject.activeSelf);
		Assert.Equal("START_GAME", Application.loadedLevelName);

		levels.OnLevelSelectButtonClick(2);
		Assert.Equal("LEVEL_3", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsTheSelectedLevelAndClosesThePicker(){
		ScoreManagerScript.Instance.TotalCoins = 40;
		LevelSelectionUiScript levels = Open<LevelSelectionUiScript>("LevelSelection");
		levels.OnLevelSelectButtonClick(1);
		levels.OnLevelSelectButtonClick(1);
		levels.OnBackButtonClick();
		Assert.Equal("LEVEL_2", Application.loadedLevelName);
		Assert.False(levels.gameObject.activeSelf);
	}

	[Fact]
	public void NextAndPreviousSlideWithABounceAndHideAtTheEnds(){
		LevelSelectionUiScript levels = Open<LevelSelectionUiScript>("LevelSelection");
		RectTransform content = Find("Content", "LevelSelection").GetComponent<RectTransform>();
		GameObject next = Find("Next", "LevelSelection");
		GameObject previous = Find("Previous", "LevelSelection");
		Assert.False(previous.activeSelf);

		float farthest = 0;
		levels.OnNextButtonClick();
		levels.OnNextButtonClick(); // ignored while the grid slides
		for (int frame = 0; frame < 30; frame++) {
			Engine.RunFrame();
			farthest = System.Math.Min(farthest, content.anchoredPosition.x);
		}
		// The slide overshoots by 20 to −235 before settling at −215, one step's width; five steps
		// end at 5 × −215 = −1075, and one step back at 4 × −215 = −860.
		Assert.Equal(-235f, farthest, 2);
		Assert.Equal(-215f, content.anchoredPosition.x, 2);
		Assert.True(previous.activeSelf);

		for (int step = 2; step <= 5; step++) {
			Assert.True(next.activeSelf);
			levels.OnNextButtonClick();
			Seconds(1);
		}
		Assert.Equal(-1075f, content.anchoredPosition.x, 2);
		Assert.False(next.activeSelf);

		levels.OnPreviousButtonClick();
		Seconds(1);
		Assert.Equal(-860f, content.anchoredPosition.x, 2);
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void PlaneTapsUnlockThenSelectAndShowThatPlane(){
		ScoreManagerScript.Instance.TotalCoins = 150;
		PlaneSelectionUiScript planes = Open<PlaneSelectionUiScript>("PlaneSelection");
		Assert.True(Find("Plane1", "AeroplaneSelector").activeSelf);
		Assert.Equal("100", Cost("Plane2", "PlaneSelection"));

		// With 150 orbs Plane3 stays locked, while Plane2, costing 100, unlocks on the next tap
		// and leaves 50; only a second tap on it selects plane 1 and switches which plane the
		// selector shows.
		planes.OnLevelSelectButtonClick(2);
		Assert.Equal("lock", Status("Plane3", "PlaneSelection").sprite.name);

		planes.OnLevelSelectButtonClick(1);
		Assert.Equal("Orbs : 50", TextOf("Orbs", "PlaneSelection"));
		Assert.Equal(0, AeroplaneSelectorScript.Instance.CurrentAeroplane);

		planes.OnLevelSelectButtonClick(1);
		Assert.Equal(1, AeroplaneSelectorScript.Instance.CurrentAeroplane);
		Assert.Equal("selected", Status("Plane2", "PlaneSelection").sprite.name);
		Assert.False(Find("Plane1", "AeroplaneSelector").activeSelf);
		Assert.True(Find("Plane2", "AeroplaneSelector").activeSelf);

		planes.OnBackButtonClick();
		// Build logged one load of START_GAME, so a second one shows that the back button loaded
		// it again.
		Assert.Equal(2, Log.Split("Loaded level START_GAME").Length - 1);
		Assert.False(planes.gameObject.activeSelf);
	}
}
