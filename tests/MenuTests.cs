/*
 * Plays the menu and level selection scenes through their buttons and keys, then checks the panels
 * shown or hidden, the PlayerPrefs values saved and the pages or scenes opened.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void FirstVisitPanelShowsUntilEnjoyed() {
		// DownloadPanel is one of the objects the host creates shown, so on a first visit the menu
		// leaves it up.
		Assert.Equal("True", Show("SceneChange.DownloadPanel.activeSelf"));
		Assert.Contains("-DownloadPanel", Run("SceneChange.Enjoybtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("First"));
		// Once First is saved, coming back to the menu hides the panel again on its own.
		Assert.Contains("-DownloadPanel", Run("SceneChange.Play", "LevelChange.Back"));
	}

	[Fact]
	public void PlayLoadsTheLevelSelection() => Assert.Contains("scene 2", Run("SceneChange.Play"));

	[Fact]
	public void RateUsPanelShowsAfterAGameUntilRated() {
		Level(0);
		// The rate panel shows one frame after a game returns to the menu.
		Assert.Contains("+rateuspanel", Run("levelManager.Menu 0", "wait 0.1"));
		Assert.Contains("-rateuspanel", Run("SceneChange.cross", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("notsave"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Run("SceneChange.Feedback1"));
		Assert.Equal(5, PlayerPrefs.GetInt("notsave"));
	}

	[Fact]
	public void EscapeAsksToExit() {
		// Pressing Escape puts its key name in Input.down for one frame, and
		// GetKeyDown(KeyCode.Escape) matches it by name.
		Assert.Contains("+Exit", Run("press Escape"));
		Assert.Contains("-Exit", Run("SceneChange.No"));
		Assert.Contains("quit", Run("SceneChange.Yes"));
		// Application.Quit clears isPlaying, which ends the console's read loop.
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void LinksOpenTheirPages() {
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", Run("SceneChange.MoreGames"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Run("SceneChange.Feedback"));
		var privacy = Run("SceneChange.SettMenu", "SceneChange.Privacy_Screen");
		Assert.Contains("open https://termsfeed.com/privacy-policy/", privacy);
		Assert.Contains("-SettingPanel", privacy);
	}

	[Fact]
	public void SettingsShowTheDownloadPanel() {
		// Enjoybtn hides the panel first, so AddInfo_btn's showing it prints +DownloadPanel.
		Run("SceneChange.Enjoybtn");
		Assert.Contains("+SettingPanel", Run("SceneChange.SettMenu"));
		Assert.Equal("+DownloadPanel\n-SettingPanel\n", Run("SceneChange.AddInfo_btn"));
	}

	[Fact]
	public void LevelSelectionUnlocksTheSavedLevels() {
		PlayerPrefs.SetInt("Locks", 2);
		var unlocked = Run("SceneChange.Play");
		// With 2 saved, the lock on level 2 is expected to open and the lock on level 3 to stay.
		Assert.Contains("-Locks[2]", unlocked);
		Assert.DoesNotContain("-Locks[3]", unlocked);
	}

	[Fact]
	public void LevelChangingSavesTheLevelAndLoads() {
		Run("SceneChange.Play");
		Assert.Contains("scene 1", Run("LevelChange.Back"));
		Run("SceneChange.Play");
		Assert.Contains("scene 3", Run("LevelChange.LevelChanging 3"));
		Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
	}

	[Fact]
	public void LoadingBarFollowsTheLoad() {
		Run("SceneChange.Play");
		Assert.Contains("+LoadScreen", Run("LevelChange.LevelChanging 4"));
		// Each frame runs Update before the load step adds 0.25, so the bar shows 0.25, 0.5 and
		// 0.75, and the scene is built when progress reaches 1.
		Assert.Contains("FillBar: 0.25\nFillBar: 0.5\nFillBar: 0.75\nscene 4", Run("wait 1"));
	}
}
