/*
 * Drives race levels by sending OnTriggerEnter from car objects to named checkpoint colliders and
 * by waiting scaled seconds. It then checks HUD texts, panels, car controllers, saved cash and
 * progress. The mode is a static on StoreManager that Open clears, so OpenLevel sets it between
 * Open and the first Frame, when the level loads. The results panel is always read as reward,
 * overtake cash and total, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RaceTests {
	static void OpenLevel (string level, string mode = "carrier") {
		Open(level);
		StoreManager.gameMode = mode;
		Frame();
	}

	static void AssertResult (string panel, string reward, string overtakes, string total) {
		Assert.True(Shown(panel));
		// The three texts are compared as one array, so a failure shows all of them together.
		Assert.Equal(new[] { reward, overtakes, total }, new[] { Text("MissionRewardText"), Text("overtakesText"), Text("totalCashText") });
	}

	[Fact]
	public void LoadingPlaysMusicShowsTheInterstitialAndLoadsTheChosenLevel () {
		Open("MainMenu");
		Frame();
		// levelSelected is set before the Loading scene loads, and Loading is expected to load
		// that level later.
		StoreManager.levelSelected = "Level2";
		Application.LoadLevel("Loading");
		Frame();
		Assert.True(Get<AudioSource>("Loading").enabled);
		// At 1.5 seconds the interstitial has shown and Loading is still current; by 3.1 seconds
		// the chosen level has loaded.
		Host.Wait(1.5f);
		Assert.True(Printed("[ads] AdMob interstitial shown"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Wait(1.6f);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void RaceStartCountsDownReleasesRivalsThenThePlayerAndEmptiesTheBar () {
		Open("Level1");
		// currentItem picks the player's car: with 1, the second entry of playerVehicles is the
		// one found by the Player tag, and FindWithTag sees only active objects.
		StoreManager.currentItem = 1;
		Frame();
		LevelManager level = Get<LevelManager>("LevelManager");
		Assert.Same(level.playerVehicles[1], GameObject.FindWithTag("Player"));
		Assert.False(level.playerVehicles[0].activeInHierarchy);
		// HideDesc swaps the description for the countdown, and the gameplay panel stays fully
		// opaque.
		Send("LevelManager", "HideDesc");
		Assert.True(Shown("CountPanel") && !Shown("DescriptionPanel"));
		Assert.Equal(1, Get<CanvasGroup>("GamePlayPanel").alpha);
		// After 3 seconds the rivals are free while the player's body stays frozen; half a second
		// later the player is released, the race camera runs and the timer starts.
		Host.Wait(3);
		Assert.True(Printed("[audio] Manager plays count three") && Printed("[audio] Manager plays go"));
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Rival3").constraints);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("Player").constraints);
		Host.Wait(0.5f);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Player").constraints);
		Assert.True(Get<RCCCarCamera>("MainCamera").enabled && RaceManager.startTimer);
		// The bar is near half full at 45 seconds and empty by 91, so it spans about 90 seconds;
		// Image clamps fillAmount to 0..1, so it stays at 0 afterwards.
		Host.Wait(45);
		Assert.Equal(0.5f, Get<Image>("TimerBar").fillAmount, 1);
		Host.Wait(46);
		Assert.Equal(0, Get<Image>("TimerBar").fillAmount);

		// Level6 drops the description panel by itself within about a second, with no HideDesc.
		OpenLevel("Level6");
		Host.Wait(1.1f);
		Assert.False(Shown("DescriptionPanel"));
	}

	[Fact]
	public void LapsCountWithTheStartBarrierBoostAndFinishBanner () {
		OpenLevel("Level1");
		Send("Player", "OnTriggerEnter", "startcollider");
		// Entering startcollider before checkpoint 1 leaves it solid; crossing checkpoint 1 makes
		// it a trigger again.
		Assert.False(Get<BoxCollider>("startcollider").isTrigger);
		Drive("Player", "1");
		Assert.True(Get<BoxCollider>("startcollider").isTrigger);
		// Boost is switched off by hand so that the lap can be seen to switch it back on.
		GameObject.Find("Boost").SetActive(false);
		// Checkpoints 2 and 3 end lap 1. The counter then reads 2, Boost comes back and
		// startcollider hides for 3 seconds. The finish banner replaces the lap banner by 30
		// seconds.
		Drive("Player", "2", "3");
		Assert.Equal("2", Text("CurrentLapText"));
		Assert.True(Shown("Boost") && !Shown("startcollider"));
		Host.Wait(3);
		Assert.True(Shown("startcollider") && !Shown("FinishImage"));
		Host.Wait(27);
		Assert.True(Shown("FinishImage") && !Shown("LapImage"));
	}

	[Fact]
	public void WrongDirectionSignShowsOnlyWhenACheckpointIsMissedBackwards () {
		OpenLevel("Level1");
		// Going 1, 2, then back to 1 runs the course in reverse and shows the sign; going on to 2
		// clears it. Then 3 followed by 1 is the normal lap order and shows nothing.
		Drive("Player", "1", "2", "1");
		Assert.True(Shown("WrongDirectionImage"));
		Drive("Player", "2");
		Assert.False(Shown("WrongDirectionImage"));
		Drive("Player", "3", "1");
		Assert.False(Shown("WrongDirectionImage"));
	}

	[Fact]
	public void PositionRanksThePlayerAndAFinishedRivalStops () {
		OpenLevel("Level1");
		// Before any checkpoint the player ranks last of four.
		Assert.Equal("4/4", Text("PositionText"));
		// The rivals cross 1 only and the player crosses 1 and 2, so the player leads.
		PassRivals();
		Assert.Equal("1/4", Text("PositionText"));
		// Rival1 completes two laps and ranks ahead. Its finished car then has zero top speed,
		// full brake and the engine off, while Rival2 keeps running.
		Drive("Rival1", "2", "3", "1", "2", "3");
		Assert.Equal("2/4", Text("PositionText"));
		RCCCarControllerV2 rival = Get<RCCCarControllerV2>("Rival1");
		Assert.True(rival.maxspeed == 0 && rival.brakeInput == 1 && !rival.engineRunning);
		Assert.True(Get<RCCCarControllerV2>("Rival2").engineRunning);

		// In a fresh race one checkpoint puts the player first, since no rival has passed any.
		OpenLevel("Level1");
		Drive("Player", "1");
		Assert.Equal("1/4", Text("PositionText"));
	}

	[Fact]
	public void RivalCrossingTheFinishIsNotRankedAheadOfThePlayer () {
		OpenLevel("Level1");
		PassRivals();
		// The player and Rival1 have both crossed 1, 2 and 3, and the player got there first, so
		// the tie still ranks the player first.
		Drive("Player", "3");
		Drive("Rival1", "2", "3");
		Assert.Equal("1/4", Text("PositionText"));
		Drive("Player", "1", "2", "3");
		// The win pays 1000$ reward and 300$ for passing three rivals.
		AssertResult("LevelCompletedPanel", "1000$", "300$", "1300$");
	}

	[Fact]
	public void CareerWinPaysRewardAndOvertakesAndSavesProgress () {
		OpenLevel("Level1");
		PassRivals();
		Drive("Player", "3", "1", "2", "3");
		AssertResult("LevelCompletedPanel", "1000$", "300$", "1300$");
		// Winning saves the total as cash and MaxClearedLevelNo as 3 after Level1, and stops time.
		Assert.Equal(1300, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal(3, PlayerPrefs.GetInt("MaxClearedLevelNo"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CareerResultFollowsThePlaceByLevelTable () {
		OpenLevel("Level1");
		// All three rivals finish before the player, so the player is fourth and has passed no
		// one, yet Level1 still counts as completed.
		for (int i = 1; i <= 3; i++)
			Drive("Rival" + i, "1", "2", "3", "1", "2", "3");
		Drive("Player", "1", "2", "3", "1", "2", "3");
		AssertResult("LevelCompletedPanel", "1000$", "0$", "1000$");

		// In Level4 second place fails. It pays no reward but 200$ for the two rivals left behind,
		// saves that 200, and records no career progress.
		OpenLevel("Level4");
		Drive("Rival1", "1", "2", "3", "1", "2", "3");
		Drive("Rival2", "1");
		Drive("Rival3", "1");
		Drive("Player", "1", "2", "3", "1", "2", "3");
		AssertResult("LevelFailedPanel", "0$", "200$", "200$");
		Assert.False(Shown("LevelCompletedPanel"));
		Assert.Equal(200, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxClearedLevelNo"));
	}

	[Fact]
	public void TimeChallengeCountsDownAndFinishingInTimeClearsIt () {
		// The time challenge has its own description. At 13 seconds after HideDesc its timer reads
		// 80.
		OpenLevel("Level1", "timeChallange");
		Assert.Equal("Reach the finish line in given time", Text("DescText"));
		Send("LevelManager", "HideDesc");
		Host.Wait(13);
		Assert.Equal("80", Text("TimerText"));
		PassRivals();
		Drive("Player", "3", "1", "2", "3");
		AssertResult("LevelCompletedPanel", "1000$", "300$", "1300$");
		// Time challenge progress goes to its own key and career progress stays at 0; finishing
		// stops the race timer.
		Assert.Equal(3, PlayerPrefs.GetInt("MaxClearedLevelNoTimer"));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxClearedLevelNo"));
		Assert.False(RaceManager.startTimer);

		// Level6 is finished without HideDesc and still completes and stops the timer.
		OpenLevel("Level6", "timeChallange");
		Host.Wait(5);
		Drive("Player", "1", "2", "3", "1", "2", "3");
		Assert.True(Shown("LevelCompletedPanel") && !RaceManager.startTimer);
	}

	[Fact]
	public void TimeOutFailsTheLevelAndPaysOvertakeCashOnce () {
		OpenLevel("Level1", "timeChallange");
		PassRivals();
		Send("LevelManager", "HideDesc");
		// The player never finishes, so the time runs out within 95 seconds. Many frames later the
		// saved cash is still just the 300$ overtake pay, not added again.
		Host.Wait(95);
		AssertResult("LevelFailedPanel", "0$", "300$", "300$");
		Assert.Equal(300, PlayerPrefs.GetInt("UserEarnedCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxClearedLevelNoTimer"));
	}

	[Fact]
	public void LevelMarkersShowAfterTheirDelays () {
		OpenLevel("Level4");
		// Level4 shows the finish banner at 60 seconds and Level5 the lap banner at 40; each check
		// brackets that time.
		Host.Wait(59.8f);
		Assert.False(Shown("FinishImage"));
		Host.Wait(0.3f);
		Assert.True(Shown("FinishImage"));

		OpenLevel("Level5");
		Host.Wait(39.8f);
		Assert.False(Shown("LapImage"));
		Host.Wait(0.3f);
		Assert.True(Shown("LapImage"));
	}

	[Fact]
	public void PauseFreezesTheRaceUntilResumedRestartedOrLeft () {
		OpenLevel("Level1");
		// Back pauses the race by zeroing timeScale and AudioListener.volume; a second Back
		// restores both to 1.
		Back();
		Assert.True(Shown("PausePanel") && !Shown("GamePlayPanel"));
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0);
		Back();
		Assert.True(Shown("GamePlayPanel") && !Shown("PausePanel"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Send("Manager", "PauseButton");
		Assert.True(Shown("PausePanel") && Time.timeScale == 0);
		Send("Manager", "ResumeButton");
		Assert.True(Shown("GamePlayPanel") && Time.timeScale == 1);
		Send("Manager", "PauseButton");
		// Restart from the pause panel reloads Level1 with time and sound restored and no pause
		// panel.
		Send("Manager", "RestartButton");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !Shown("PausePanel"));
		Send("Manager", "HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NosRaisesTheTopSpeedWhileHeld () {
		OpenLevel("Level1");
		RCCCarControllerV2 car = Get<RCCCarControllerV2>("Player");
		float top = car.maxspeed;
		// While the button is held, maxspeed rises by the car's nosSpeed; on release it returns to
		// the top speed read before.
		Send("Manager", "NosBosstButtonDown");
		Assert.Equal(top + Get<PlayerCarExtraEffects>("Player").nosSpeed, car.maxspeed);
		Send("Manager", "NosBoostButtonUp");
		Assert.Equal(top, car.maxspeed);
	}
}
