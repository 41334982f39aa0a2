/*
 * Plays the GamePlay scene through Game's helpers and checks its scripts: the saved season's
 * effect on road, sky and particles, the Farmer's start and vehicle changes, GameManager's menus
 * and scene loads, the unlock each finished level saves, and the hazards' delays. Game.Start
 * clears saved values and resets time scale and current level, so each check begins alike.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GamePlayTests
{
	/// <summary>
	/// The first saved season among Summer, Winter and Storm decides road material, sky Timeline
	/// and particle, and isNewEnvi=1 keeps everything as built even with Summer saved.
	/// </summary>
	[Theory]
	[InlineData("GreenRoad", 13, "Leaves", "Summer=1", "Winter=1", "Storm=1")]
	[InlineData("SnowRoad", 13, "Snow", "Winter=1", "Storm=1")]
	[InlineData("GreenRoad", 21, "Rain", "Storm=1")]
	[InlineData("RoadAsBuilt", 10, null)]
	[InlineData("RoadAsBuilt", 10, null, "isNewEnvi=1", "Summer=1")]
	public void TheFirstSavedSeasonSwapsMaterialsSkyAndParticles(string road, float timeline, string particle, params string[] saved)
	{
		Start("GamePlay", saved);
		Assert.Equal(road, Find("Road").GetComponent<Renderer>().material.name);
		Assert.Equal(timeline, Find("uSky").GetComponent<uSkyManager>().Timeline);
		// A null particle means all three remain but hidden; otherwise the chosen one is shown and
		// the others are destroyed, so Find returns null.
		foreach (var other in new[] { "Leaves", "Snow", "Rain" })
			if (particle == null) Assert.False(Shown(other));
			else if (other == particle) Assert.True(Shown(other));
			else Assert.Null(Find(other));
	}

	[Fact]
	public void TheFarmerStartsAtTheLevelAndGetsInAndOutOfEachVehicle()
	{
		Start("LevelSelection");
		// Index 3 starts at Level4Start; the second's wait covers the loading scene, which reaches
		// GamePlay within 0.5 s.
		Do("LevelLockManager.startLevel 3", "wait 1");
		Assert.Equal(Find("Level4Start").transform.position, Find("Farmer").transform.position);
		string[] vehicles = { "TractorTrolley", "Thresher", "Tractor" };
		string[][] shows = { new[] { "TractorTralliIcon", "TractorTralliMan", "TractorTralliFuel" }, new[] { "HarvestIcon", "HarvestMan", "ThresherFuel" }, new[] { "TractorIcon", "TractorMan", "TractorFuel" } };
		for (int i = 0; i < vehicles.Length; i++)
		{
			// x = 20(i + 1) - 5 stands 5 units short of vehicle i, e.g. 15 for the TractorTrolley
			// at 20.
			string near = "move Farmer " + (20 * (i + 1) - 5) + " 0 0";
			Do(near, "wait 1");
			Assert.True(Shown("SelectButton"));
			Do("move Farmer 0 0 0", "wait 1");
			Assert.False(Shown("SelectButton"));
			Do(near, "wait 1", "Farmer.VehicleSelection");
			Assert.True(Shown("Maincamera") && Shown("DriveController") && !Shown("Farmer") && !Shown("JoyStick"));
			for (int j = 0; j < vehicles.Length; j++)
				foreach (var part in shows[j]) Assert.Equal(i == j, Shown(part));
			Do("Farmer.VehicleDisSelection");
			Assert.Equal(Find(vehicles[i] + "Exit").transform.position, Find("Farmer").transform.position);
			Assert.True(Shown("JoyStick") && !Shown("DriveController") && !Shown("Maincamera") && !Shown(shows[i][0]));
		}
	}

	[Fact]
	public void TheGameManagerPausesEndsRestartsAndLeavesTheLevel()
	{
		Start("GamePlay");
		Do("GamePlayController.pauseGame");
		Assert.True(Shown("PauseMenu") && Time.timeScale == 0);
		Do("GamePlayController.resumeGame");
		Assert.True(!Shown("PauseMenu") && Time.timeScale == 1);
		Do("GamePlayController.pauseGame", "GamePlayController.restartGame");
		// Index 3 is GamePlay, so a restart reloads the same scene with the pause undone.
		Assert.True(Application.loadedLevel == 3 && !Shown("PauseMenu") && Time.timeScale == 1);
		Do("GamePlayController.levelComplete");
		Assert.True(Shown("LevelCompleteMenu") && Time.timeScale == 0);
		Do("GamePlayController.nextLevel");
		// nextLevel from index 0 saves levelTwo, moves to index 1 and goes through index 2, the
		// loading scene.
		Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
		Assert.Equal(1, PlayerPositionManager.currentLevel);
		Assert.Equal(2, Application.loadedLevel);
		Start("GamePlay");
		Do("GamePlayController.backToMain");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EachNextLevelUnlocksTheButtonThatLevelSelectionReads()
	{
		Start("GamePlay");
		for (int level = 0; level < 9; level++)
		{
			PlayerPositionManager.currentLevel = level;
			Host.Load("GamePlay");
			Do("GamePlayController.nextLevel");
			Host.Load("LevelSelection");
			// After finishing level index n, buttons Level2 to Level(n + 2) are expected open,
			// e.g. n = 0 opens only Level2.
			for (int button = 2; button <= 10; button++)
				Assert.Equal(button <= level + 2, Find("Level" + button).GetComponent<UnityEngine.UI.Button>().interactable);
		}
	}

	[Fact]
	public void HazardsFailTheLevelAfterTheirDelay()
	{
		Start("GamePlay");
		// A hazard hitting the Thresher is expected to do nothing, one hitting the Farmer to fail
		// the level after 1.5 s at time scale 0.0001.
		Do("collide Hazard Thresher", "wait 2");
		Assert.False(Shown("LevelFailedMenu"));
		Do("collide Hazard Farmer", "wait 1.4");
		Assert.False(Shown("LevelFailedMenu"));
		Do("wait 0.1");
		Assert.True(Shown("LevelFailedMenu") && Time.timeScale == 0.0001f);

		Start("GamePlay");
		// The Thresher meeting the tagged Ground fails the level after 3 s, this time at time
		// scale 0.
		Do("collide Thresher Ground", "wait 2.9");
		Assert.False(Shown("LevelFailedMenu"));
		Do("wait 0.1");
		Assert.True(Shown("LevelFailedMenu") && Time.timeScale == 0);
		Assert.Equal("", Errors);
	}
}
