/*
 * Checks the level selection scene's buttons, scrollbar and scene loads against saved unlock keys,
 * and the loading scene's tip, progress slider and switch to GamePlay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
	static bool Open(int level) => Find("Level" + level).GetComponent<Button>().interactable;

	[Fact]
	public void SavedLevelsOpenTheirButtonsAndTheScrollbarStaysWithinBounds()
	{
		// The saved keys levelTwo and levelThere open Level2 and Level3, and an open level's lock
		// child is destroyed.
		Start("LevelSelection", "levelTwo=1", "levelThere=1");
		Assert.True(Open(2) && Open(3) && Find("Level3Lock") == null);
		Assert.True(!Open(4) && Find("Level4Lock") != null);
		Do("LevelLockManager.moveLeft", "LevelLockManager.moveLeft", "LevelLockManager.moveLeft", "LevelLockManager.moveLeft", "LevelLockManager.moveLeft");
		Assert.Equal(1, Find("LevelScrollbar").GetComponent<Scrollbar>().value);
		Do("LevelLockManager.moveRight", "LevelLockManager.moveRight", "LevelLockManager.moveRight", "LevelLockManager.moveRight", "LevelLockManager.moveRight");
		Assert.Equal(0, Find("LevelScrollbar").GetComponent<Scrollbar>().value);
		Do("LevelLockManager.startLevel 4");
		// startLevel 4 sets index 4 and goes to index 2, the loading scene.
		Assert.Equal(4, PlayerPositionManager.currentLevel);
		Assert.Equal(2, Application.loadedLevel);
		Start("LevelSelection");
		Do("LevelLockManager.backToMain");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingShowsOneTipAndTheProgressThenSwitchesToGamePlay()
	{
		var seen = new HashSet<string>();
		// Reloads the loading scene up to 100 times until each tip has been the only one shown.
		for (int i = 0; i < 100 && seen.Count < 3; i++)
		{
			Start("loading");
			var shown = new[] { "Tip1", "Tip2", "Tip3" }.Where(Shown).ToArray();
			Assert.Single(shown);
			seen.Add(shown[0]);
		}
		Assert.Equal(3, seen.Count);
		Do("wait 0.05");
		// After 0.05 s the slider is expected partway, and after 0.5 s more GamePlay, index 3, is
		// loaded.
		Assert.InRange(Find("LoadingSlider").GetComponent<Slider>().value, 0.1f, 0.8f);
		Do("wait 0.5");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("", Errors);
	}
}
