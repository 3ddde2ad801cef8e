/*
 * Builds the objects, components and field values that the game's scripts expect in each scene.
 * Host.Start receives names and Build; at the start of the frame after a load, Host calls Build
 * with the scene's name, and that same frame then wakes and starts the new behaviours. Build picks
 * a builder by name, and small helpers make the plain objects, cars, triggers, labels, sounds and
 * clips. Set fills non-public fields by reflection. Objects made inactive keep their scripts
 * asleep, since Host only calls behaviours on active objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list and one builder per scene: it makes the objects that the scripts look up or
/// hold, with plain values, as the scene files would.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Index 0, Splash, is what Host.Start loads first; a load by name looks its index up here and
	/// throws for a missing name.
	/// </summary>
	public static readonly string[] names = { "Splash", "MainMenu", "Store", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Loading" };
	/// <summary>
	/// Sets the length of the store's car, indicator and price arrays and of the level's player car
	/// array; itemsPrice lists three prices, so a new count needs a matching price list.
	/// </summary>
	const int carCount = 3;

	public static void Build (string scene) {
		switch (scene) {
		case "Splash":
			Make("Splash").AddComponent<splashscene>();
			break;
		case "MainMenu":
			BuildMainMenu();
			break;
		case "Store":
			BuildStore();
			break;
		case "Loading":
			// Sound returns the new AudioSource, so LoadingScene lands on the same Loading object
			// as the disabled loading music.
			Sound(Make("Loading"), "loading music", false).gameObject.AddComponent<LoadingScene>();
			break;
		// Each LevelN name, and any other name not matched above, gets the race level.
		default:
			BuildLevel(scene);
			break;
		}
	}

	static void BuildMainMenu () {
		UIController ui = Manager();
		ui.MainMenuPanel = Make("MainMenuPanel");
		// Inactive panels and images get no Awake or Start until something activates them.
		ui.QuitPanel = Make("QuitPanel", false);
		ui.SettingPanel = Make("SettingPanel", false);
		ui.SoundOnImage = Make("SoundOnImage");
		ui.SoundOffImage = Make("SoundOffImage", false);
		ui.MusicOnImage = Make("MusicOnImage");
		ui.MusicOffImage = Make("MusicOffImage", false);
		Sound(Make("MusicController"), "menu music", false);

		adInitialize ads = Make("Ads").AddComponent<adInitialize>();
		// These ad fields are non-public, so Set writes them by reflection; the ids below are
		// public fields.
		Set(ads, "BannerId", "banner-id");
		Set(ads, "InterstitialId", "interstitial-id");
		Set(ads, "unityid", "unity-id");
		Set(ads, "heyzappid", "heyzap-id");
		Set(ads, "admobRewardedVideo", "rewarded-id");
		ads.adcolonyZoneID = "adcolony-zone";
		ads.adcolonyAppID = "adcolony-app";
		ads.smallNativeID = "small-native-id";
		ads.mediumNativeID = "medium-native-id";
		ads.largeNativeID = "large-native-id";
		ads.smallNativePosition = GoogleMobileAds.Api.AdPosition.Bottom;
		ads.mediumNativePosition = GoogleMobileAds.Api.AdPosition.Bottom;
		ads.largeNativePosition = GoogleMobileAds.Api.AdPosition.Center;
	}

	static void BuildStore () {
		GameObject shop = Make("StoreManager");
		Sound(shop, "select", false);
		StoreManager store = shop.AddComponent<StoreManager>();
		store.forSaleItems = new GameObject[carCount];
		store.ActiveItemIndicator = new Image[carCount];
		for (int i = 0; i < carCount; i++) {
			store.forSaleItems[i] = Make("Car" + i, false);
			store.ActiveItemIndicator[i] = Make("Indicator" + i).AddComponent<Image>();
		}
		store.itemsPrice = new int[] { 0, 5000, 12000 };
		store.buyButton = Make("BuyButton", false);
		store.playButton = Make("PlayButton");
		store.LessCashUIPanel = Make("LessCashPanel", false);
		store.price = Label("PriceText");
		store.totalEarnedCash = Label("TotalCashText");
		store.CarsParent = Make("Cars");
		store.LevelSelectionPanel = Make("LevelSelectionPanel", false);
		store.MusicController = Make("MusicController");
		Sound(store.MusicController, "menu music", false);
		// Button i is named Level(i+1)Button, so Level1Button sits at index 0.
		store.LevelButtons = new Button[7];
		for (int i = 0; i < 7; i++)
			store.LevelButtons[i] = Make("Level" + (i + 1) + "Button").AddComponent<Button>();
		store.PriceImage = Make("PriceImage");
		// Alpha 0 makes the price image start fully transparent while its object stays active.
		store.PriceImage.AddComponent<CanvasGroup>().alpha = 0;
		store.mainPanel = Make("MainPanel");
		store.modeSelectionPanel = Make("ModeSelectionPanel", false);
		store.MLoadText = Label("MLoadText").gameObject;
		store.LLoadText = Label("LLoadText").gameObject;
		// Label always makes an active object, so this one is turned off afterwards.
		store.LLoadText.SetActive(false);
		store.modeGlow = Make("ModeGlow");
		store.levelGlow = Make("LevelGlow");
		store.lockButton = Make("LockButton", false);
		store.raceButton = Make("RaceButton");
	}

	static void BuildLevel (string level) {
		UIController ui = Manager();
		ui.GamePlayPanel = Make("GamePlayPanel");
		ui.GamePlayPanel.AddComponent<CanvasGroup>().alpha = 0;
		ui.PausePanel = Make("PausePanel");
		ui.LevelFailedPanel = Make("LevelFailedPanel");
		ui.LevelCompletedPanel = Make("LevelCompletedPanel");
		Sound(Make("MusicController"), "race music", false);

		GameObject camera = Make("MainCamera");
		// Host.Start clears Camera.current, so each level sets it again here.
		Camera.current = camera.AddComponent<Camera>();
		// While disabled, the chase camera is left out of Host's Update calls until something
		// enables it.
		camera.AddComponent<RCCCarCamera>().enabled = false;

		RaceManager race = Make("RaceManager").AddComponent<RaceManager>();
		race.totalCheckPoints = 3;
		race.totalLaps = 2;
		race.levelClearedReward = 1000;
		race.totalTime = 90;
		race.positionText = Label("PositionText");
		race.currentLapText = Label("CurrentLapText");
		race.totalLapText = Label("TotalLapText");
		race.timerText = Label("TimerText");
		race.timerBg = Make("TimerBg");
		race.finishImage = Make("FinishImage", false);
		race.lapImage = Make("LapImage", false);
		race.boostPickups = new GameObject[] { Make("Boost") };
		// These labels are held by no field and exist only to be found by name.
		Label("MissionRewardText");
		Label("overtakesText");
		Label("totalCashText");

		GameObject wrongDirection = Make("WrongDirectionImage", false);
		LevelManager levelManager = Make("LevelManager").AddComponent<LevelManager>();
		levelManager.playerVehicles = new GameObject[carCount];
		for (int i = 0; i < carCount; i++) {
			// Each player car starts inactive, and every one shares the single WrongDirectionImage
			// object.
			GameObject car = Car("Player", false);
			car.tag = "Player";
			car.AddComponent<PlayerScript>().WrongDirectionImage = wrongDirection;
			car.AddComponent<PlayerCarExtraEffects>();
			levelManager.playerVehicles[i] = car;
		}
		race.opponentVehicles = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			race.opponentVehicles[i] = Car("Rival" + (i + 1), true);
			race.opponentVehicles[i].AddComponent<OpponentScript>();
		}
		// Both managers hold the same array object, so they see the same rival cars.
		levelManager.opponentVehicles = race.opponentVehicles;
		levelManager.startSound = new AudioClip[] { Clip("count three"), Clip("count two"), Clip("count one"), Clip("go") };
		levelManager.DescText = Label("DescText", "Finish in the first places");
		levelManager.DescriptionPanel = Make("DescriptionPanel");
		levelManager.gameplayPanel = ui.GamePlayPanel;
		levelManager.countpanel = Make("CountPanel", false);
		levelManager.MainCamera = camera;
		levelManager.timerBar = Make("TimerBar").AddComponent<Image>();

		// The trigger objects are active, carry their tag and have no RectTransform.
		Trigger("startcollider", "CheckPoint");
		Trigger("1", "startingpoint");
		Trigger("2", "CheckPoint");
		Trigger("3", "endingpoint");
	}

	/// <summary>"Manager", with the UIController that both the menu and the levels use.</summary>
	static UIController Manager () {
		GameObject manager = Make("Manager");
		// This source has no clip and is disabled; PlayOneShot prints only when the source is
		// enabled, so it stays silent until a script enables it.
		Sound(manager, null, false);
		UIController ui = manager.AddComponent<UIController>();
		ui.MainSceneName = "MainMenu";
		ui.ButtonClickSound = Clip("click");
		return ui;
	}

	static GameObject Make (string name, bool active = true) {
		GameObject o = new GameObject(name);
		// Every object made here gets a RectTransform; Car and Trigger objects do not.
		o.AddComponent<RectTransform>();
		// The active state is set before any script is added, so Host skips an inactive object's
		// behaviours until it becomes active.
		o.SetActive(active);
		return o;
	}

	static GameObject Car (string name, bool active) {
		GameObject car = new GameObject(name);
		car.SetActive(active);
		car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		car.AddComponent<BoxCollider>();
		car.AddComponent<RCCCarControllerV2>();
		return car;
	}

	static void Trigger (string name, string tag) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.AddComponent<BoxCollider>().isTrigger = true;
	}

	static Text Label (string name, string text = "") {
		Text label = Make(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static AudioSource Sound (GameObject o, string clip, bool enabled) {
		AudioSource source = o.AddComponent<AudioSource>();
		// A null clip name leaves the clip null, and playing it prints "nothing".
		source.clip = clip == null ? null : Clip(clip);
		// Each caller here passes false, so every source starts disabled.
		source.enabled = enabled;
		return source;
	}

	static AudioClip Clip (string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>Fills a serialized private field, as the scene file does.</summary>
	static void Set (object target, string field, object value) {
		// GetField with these flags finds private fields only on the target's own type, not on its
		// bases; an unknown name returns null, and SetValue then throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
