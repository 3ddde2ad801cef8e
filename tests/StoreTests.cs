/*
 * Drives the Store scene by sending button messages to the StoreManager object. It checks shown
 * panels, texts, indicator colours, glow positions, saved prefs and the statics currentItem,
 * gameMode and levelSelected. OpenStore sets the saved cash after Open and before the first Frame,
 * so the store starts with it. A panel counts as shown only when its object is active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class StoreTests {
	static void OpenStore (int cash = 0) {
		Open("Store");
		PlayerPrefs.SetInt("UserEarnedCash", cash);
		Frame();
	}

	static Vector3 Glow (string name) {
		// In the stub localPosition is the Transform's own position, since there are no parents.
		return Get<RectTransform>(name).localPosition;
	}

	[Fact]
	public void GarageStepsThroughCarsAndWrapsAtBothEnds () {
		OpenStore();
		Send("StoreManager", "NextButton");
		Assert.True(Shown("Car1") && !Shown("Car0"));
		// Car1 is expected to cost 5000 and to offer Buy, with its indicator cyan. Car0 shows Play
		// and an empty price.
		Assert.Equal("5000", Text("PriceText"));
		Assert.True(Shown("BuyButton") && !Shown("PlayButton"));
		Assert.Equal(1, Get<CanvasGroup>("PriceImage").alpha);
		Assert.Equal(Color.cyan, Get<Image>("Indicator1").color);
		Assert.Equal(Color.white, Get<Image>("Indicator0").color);
		Send("StoreManager", "PreviousButton");
		Assert.True(Shown("Car0") && !Shown("Car1") && Shown("PlayButton"));
		Assert.Equal(string.Empty, Text("PriceText"));

		Send("StoreManager", "PreviousButton");
		// Three cars, numbered 0 to 2. Previous from 0 wraps to 2 and Next from 2 wraps back to 0,
		// and the cyan indicator follows.
		Assert.Equal(2, StoreManager.currentItem);
		Assert.True(Shown("Car2") && !Shown("Car0"));
		Assert.Equal(Color.white, Get<Image>("Indicator0").color);
		Send("StoreManager", "NextButton");
		Assert.Equal(0, StoreManager.currentItem);
		Assert.True(Shown("Car0") && !Shown("Car2"));
		Assert.Equal(Color.cyan, Get<Image>("Indicator0").color);
	}

	[Fact]
	public void BuyingPaysAndMarksTheCarSoldUnlessCashIsShort () {
		OpenStore(6000);
		Send("StoreManager", "NextButton");
		Send("StoreManager", "BuyButton");
		// With 6000 cash, buying Car1 for 5000 leaves 1000, which is saved and shown. items_1 is
		// marked Sold, so Play replaces Buy.
		Assert.Equal(1000, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal("Sold", PlayerPrefs.GetString("items_1"));
		Assert.Equal("1000", Text("TotalCashText"));
		Assert.True(Shown("PlayButton") && !Shown("BuyButton"));

		Send("StoreManager", "NextButton");
		Send("StoreManager", "BuyButton");
		// Car2 is expected to cost more than the 1000 left, so buying opens LessCashPanel and
		// charges nothing; Ok returns to the main panel.
		Assert.True(Shown("LessCashPanel") && !Shown("MainPanel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.NotEqual("Sold", PlayerPrefs.GetString("items_2"));
		Send("StoreManager", "OkButton");
		Assert.True(Shown("MainPanel") && !Shown("LessCashPanel"));
	}

	[Fact]
	public void ModesPickTheDefaultLevelFromTheirOwnProgress () {
		OpenStore();
		PlayerPrefs.SetInt("MaxClearedLevelNo", 5);
		Send("StoreManager", "PlayButton");
		Assert.True(Shown("ModeSelectionPanel") && !Shown("Cars"));
		Send("StoreManager", "CarrierModeButton");
		// With MaxClearedLevelNo 5, career mode is expected to preselect Level4, and its glow sits
		// at x 250.
		Assert.Equal("Level4", StoreManager.levelSelected);
		Assert.Equal(new Vector3(250, 0, 0), Glow("LevelGlow"));
		Send("StoreManager", "TimeChallangeButton");
		Assert.Equal("timeChallange", StoreManager.gameMode);
		// The time challenge reads its own progress key. With none saved, and again with
		// MaxClearedLevelNoTimer 2, it is expected to pick Level1.
		Assert.Equal("Level1", StoreManager.levelSelected);
		PlayerPrefs.SetInt("MaxClearedLevelNoTimer", 2);
		Send("StoreManager", "CarrierModeButton");
		Send("StoreManager", "TimeChallangeButton");
		Assert.Equal("Level1", StoreManager.levelSelected);
		PlayerPrefs.SetInt("MaxClearedLevelNo", 8);
		Send("StoreManager", "Level3Button");
		Send("StoreManager", "CarrierModeButton");
		// After Level3Button, career mode with progress 8 is expected to select Level1.
		Assert.Equal("Level1", StoreManager.levelSelected);
		Send("StoreManager", "FreeMode");
		Assert.Equal("freeMode", StoreManager.gameMode);
		// Back leaves the mode panel for the cars with the mode glow at its home spot; a second
		// Back loads the menu at index 1.
		Send("StoreManager", "BackButton");
		Assert.True(Shown("Cars") && !Shown("ModeSelectionPanel"));
		Assert.Equal(new Vector3(-810, -65, -18), Glow("ModeGlow"));
		Send("StoreManager", "BackButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ModeConfirmSendsFreeModeToLevel6AndTheOthersToTheLevelPanel () {
		OpenStore();
		Send("StoreManager", "TimeChallangeButton");
		Send("StoreManager", "nextButton");
		// nextButton confirms the mode. The time challenge opens the level panel, while free mode
		// goes straight to Loading with gameMode switched to carrier and Level6 chosen.
		Assert.True(Shown("LevelSelectionPanel") && !Shown("ModeSelectionPanel"));
		Send("StoreManager", "FreeMode");
		Send("StoreManager", "nextButton");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("carrier", StoreManager.gameMode);
		Assert.Equal("Level6", StoreManager.levelSelected);
	}

	[Fact]
	public void LevelButtonsLockByTheModesProgress () {
		OpenStore();
		PlayerPrefs.SetInt("MaxClearedLevelNo", 3);
		Send("StoreManager", "CarrierModeButton");
		Send("StoreManager", "Level2Button");
		// With career progress 3, Level2 is open but Level3 is locked; the time challenge, with no
		// timer progress, locks Level2.
		Assert.True(Shown("RaceButton") && !Shown("LockButton"));
		Send("StoreManager", "Level3Button");
		Assert.True(Shown("LockButton") && !Shown("RaceButton"));
		Send("StoreManager", "TimeChallangeButton");
		Send("StoreManager", "Level2Button");
		Assert.True(Shown("LockButton"));
		// With MaxClearedLevelNoTimer 6, free mode opens both Level5 and Level1, and RaceButton
		// loads build index 9.
		PlayerPrefs.SetInt("MaxClearedLevelNoTimer", 6);
		Send("StoreManager", "FreeMode");
		Send("StoreManager", "Level5Button");
		Assert.True(Shown("RaceButton"));
		Send("StoreManager", "Level1Button");
		Assert.True(Shown("RaceButton"));
		Send("StoreManager", "RaceButton");
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void ComingSoonLevelsStayLockedAndTheGlowMovesOntoTheirButtons () {
		OpenStore();
		Send("StoreManager", "Level6Button");
		// Level6 and later stay locked with a coming-soon text, yet the glow still moves onto
		// them.
		Assert.True(Shown("LockButton") && Text("LLoadText") == "More Levels Are Coming Soon");
		// The glow x steps 250 per level from Level3 at 0: Level2 -250, Level4 250, Level6 750,
		// Level7 1000.
		Assert.Equal(new Vector3(750, 0, 0), Glow("LevelGlow"));
		Send("StoreManager", "Level7Button");
		Assert.Equal(new Vector3(1000, 0, 0), Glow("LevelGlow"));
	}

	[Fact]
	public void BackKeyWalksBackOnePanelAtATime () {
		OpenStore();
		Send("StoreManager", "NextButton");
		Send("StoreManager", "BuyButton");
		// Back closes one panel at a time: first LessCashPanel, then the level panel, then the
		// mode panel.
		Back();
		Assert.True(Shown("MainPanel") && !Shown("LessCashPanel"));
		Send("StoreManager", "PlayButton");
		Send("StoreManager", "CarrierModeButton");
		Send("StoreManager", "nextButton");
		Back();
		Assert.True(Shown("ModeSelectionPanel") && !Shown("LevelSelectionPanel"));
		Back();
		Assert.True(Shown("Cars") && !Shown("ModeSelectionPanel"));
		Back();
		// From the cars Back asks for MainMenu, and LoadLevel loads at the next frame, so the
		// extra Frame comes before the name is checked.
		Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelReopensTheLevelPanelAtTheNextLevel () {
		Open("Level1");
		// Set after Open and before Frame, these give a career race in Car1 with career progress
		// 3.
		StoreManager.gameMode = "carrier";
		StoreManager.currentItem = 1;
		PlayerPrefs.SetInt("MaxClearedLevelNo", 3);
		Frame();
		// The Store is expected to reopen with the level panel showing, Car1 shown, and Level2
		// chosen with its glow at -250. fromNextButton is expected to be cleared again.
		Send("Manager", "LoadNextLevelButton");
		Assert.Equal("Store", Application.loadedLevelName);
		Assert.True(Shown("LevelSelectionPanel") && Shown("Car1"));
		Assert.Equal("Level2", StoreManager.levelSelected);
		Assert.Equal(new Vector3(-250, 0, 0), Glow("LevelGlow"));
		Assert.False(UIController.fromNextButton);
	}
}
