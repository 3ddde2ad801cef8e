/*
 * Checks the splash, menu and ad scenes. Each test opens a scene through Game, runs frames or
 * waits scaled seconds with Host, and sends button messages to named objects. It then reads which
 * objects are active, component flags, saved prefs and printed log lines. Open resets the shared
 * statics and the console log, so each test depends on running alone. Shown is true only for
 * active objects, because GameObject.Find skips inactive ones.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {
	[Fact]
	public void SplashAndLoadNextLoadTheMenuAfterTheirDelays () {
		Open("Splash");
		// Splash must still be current at 2.4 seconds and must have loaded level 1 by 2.8, so the
		// switch falls between the two waits.
		Host.Wait(2.4f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);

		// The build callback replaces Scenes.Build, so Splash holds only the loadNext object,
		// which alone must reach level 1 within half a second.
		Open("Splash", scene => {
			if (scene == "Splash")
				new GameObject("Loader").AddComponent<loadNext>();
		});
		Host.Wait(0.5f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuStartFollowsTheSavedSettingsAndAds () {
		Open("MainMenu");
		// The pref is set after Open, which starts a fresh run, and before Frame, when the scene
		// loads, so the menu starts from the saved OFF state.
		PlayerPrefs.SetString("SoundStatus", "OFF");
		Frame();
		Assert.True(Shown("SoundOffImage") && !Shown("SoundOnImage"));
		// Only the Manager's AudioSource follows SoundStatus; MusicStatus was never set, and the
		// music is expected to stay on.
		Assert.False(Get<AudioSource>("Manager").enabled);
		Assert.True(Shown("MusicOnImage") && Get<AudioSource>("MusicController").enabled);
		Assert.True(Printed("[ads] AdMob banner shown") && Printed("[ads] AdMob native ad large-native-id hidden"));
	}

	[Fact]
	public void TogglesSaveAndSwitchSoundAndMusic () {
		Open("MainMenu");
		Frame();
		Send("Manager", "SoundControlerButton");
		Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
		Assert.True(Shown("SoundOffImage") && !Get<AudioSource>("Manager").enabled);
		// Turning sound off plays no click; the click is expected once the second press turns
		// sound back on.
		Assert.False(Printed("plays click"));
		Send("Manager", "SoundControlerButton");
		Assert.Equal("ON", PlayerPrefs.GetString("SoundStatus"));
		Assert.True(Shown("SoundOnImage") && Printed("[audio] Manager plays click"));

		// Music toggles save MusicStatus and switch MusicController's AudioSource on their own,
		// apart from the sound setting.
		Send("Manager", "MusicControlerButton");
		Assert.Equal("OFF", PlayerPrefs.GetString("MusicStatus"));
		Assert.True(Shown("MusicOffImage") && !Get<AudioSource>("MusicController").enabled);
		Send("Manager", "MusicControlerButton");
		Assert.True(Shown("MusicOnImage") && Get<AudioSource>("MusicController").enabled);
	}

	[Fact]
	public void SettingsPanelOpensWithAdsAndCloses () {
		Open("MainMenu");
		Frame();
		Send("Manager", "SettingButton");
		Assert.True(Shown("SettingPanel") && !Shown("MainMenuPanel"));
		// Opening settings is expected to show the large native ad that the menu start hid.
		Assert.True(Printed("[ads] AdMob native ad large-native-id shown"));
		Send("Manager", "CloseButton");
		Assert.True(Shown("MainMenuPanel") && !Shown("SettingPanel"));
		// MissionSelectionButton opens the same SettingPanel, and the back key then closes it as
		// CloseButton does.
		Send("Manager", "MissionSelectionButton");
		Assert.True(Shown("SettingPanel"));
		Back();
		Assert.True(Shown("MainMenuPanel") && !Shown("SettingPanel"));
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting () {
		Open("MainMenu");
		Frame();
		// On the main menu the back key opens the quit prompt and hides the banner.
		Back();
		Assert.True(Shown("QuitPanel") && !Shown("MainMenuPanel"));
		Assert.True(Printed("[ads] AdMob banner hidden"));
		Send("Manager", "NoButton");
		Assert.True(Shown("MainMenuPanel") && !Shown("QuitPanel"));
		// Two more presses open and then close the prompt, so the back key toggles it; a third
		// press reopens it for YesButton.
		Back();
		Back();
		Assert.False(Shown("QuitPanel"));
		Back();
		Send("Manager", "YesButton");
		// Host.quit is the flag that the stub's Application.Quit sets.
		Assert.True(Host.quit);
	}

	[Fact]
	public void MenuLinksLoadTheStoreShareAndSetQuality () {
		Open("MainMenu");
		Frame();
		Send("Manager", "ShareButton");
		Assert.True(Printed("[share] "));
		Send("Manager", "MoreButton");
		Assert.True(Printed("[app] open https://"));
		// The level is read first so the test holds whatever level the run starts at; from the
		// stub's default of 3, one increase gives 4 and two decreases give 2, all inside the
		// stub's 0 to 5 range.
		int quality = QualitySettings.GetQualityLevel();
		Send("Manager", "Increase");
		Assert.Equal(quality + 1, QualitySettings.GetQualityLevel());
		Send("Manager", "Decrease");
		Send("Manager", "Decrease");
		Assert.Equal(quality - 1, QualitySettings.GetQualityLevel());
		Send("Manager", "StoreButton");
		Assert.Equal("Store", Application.loadedLevelName);

		// A fresh run checks the play path, which is expected to load build index 2.
		Open("MainMenu");
		Frame();
		Send("Manager", "LoadGameLevel");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void AdButtonsShowEachNetworkStartedOnce () {
		Open("MainMenu");
		Frame();
		// Open sets initializeOnce to true, and after the menu's first frame it is expected to be
		// false.
		Assert.False(adInitialize.initializeOnce);
		// Each message goes to the Ads object and runs its own frame. Every expected line must
		// then be in the log; requestAdmobRewarded is the one button with no line of its own.
		foreach (string button in new[] { "showAdmobInterstitial", "showSmallNativeAd", "hideSmallNativeAd", "showmediumNativeAd", "adcolonyShow", "showUnityAD", "showHeyzap", "showTestSuite", "showApplovin", "showRewardedApplovin", "requestAdmobRewarded", "showAdmobRewarded", "hideAdmobBanner" })
			Send("Ads", button);
		foreach (string line in new[] { "AdMob interstitial shown", "AdMob native ad small-native-id shown", "AdMob native ad small-native-id hidden", "AdMob native ad medium-native-id shown", "AdColony interstitial shown", "Unity Ads video shown", "Heyzap interstitial shown", "Heyzap test suite shown", "AppLovin interstitial shown", "AppLovin rewarded video shown", "AdMob rewarded video shown", "AdMob banner hidden" })
			Assert.True(Printed("[ads] " + line), line);
	}
}
