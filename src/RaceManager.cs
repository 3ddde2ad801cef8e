/*
 * Tracks the player's place against the opponent cars and settles the race result. Each LateUpdate
 * compares the player's lap and checkpoint counters with every opponent's, moving the shared
 * position and overtake count that feed the position label. Start resets the static timer flag and
 * the time scale, hides the timer outside the time-challenge mode, and looks up the Manager object
 * and the Player-tagged car, which Update, LateUpdate and the end methods rely on. In
 * time-challenge mode Update counts the clock down and fails the level at zero. Otherwise the
 * public RaceEnd or TimeChallangeRaceEnd picks clear or fail from position and scene name, fills
 * the result texts and adds cash in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour
{
	
	/// <summary>
	/// Each entry must carry an OpponentScript; LateUpdate uses the same index into
	/// opponentLogicBool, which holds three entries.
	/// </summary>
	public GameObject[] opponentVehicles;
	GameObject playerVehcile;
	public int totalCheckPoints;

	public Text positionText;
	public Text currentLapText;
	public Text totalLapText;

	int totalOpponents;
		public int totalLaps = 1;
	/// <summary>
	/// One flag per opponent, true while the player is counted ahead of it, so a pass changes the
	/// position once rather than on every frame.
	/// </summary>
	bool[] opponentLogicBool = new bool[]{false,false,false};

	public int levelClearedReward;
	
	/// <summary>
	/// Starts at 4, last of four cars with three opponents; LateUpdate keeps it between 1 and
	/// totalOpponents + 1.
	/// </summary>
	int position = 4;
	/// <summary>
	/// Each pass is worth 100 in the result texts; falling back behind an opponent does not lower
	/// it.
	/// </summary>
	int overtakes;

	int pickups;

	GameObject totalCash;
	GameObject overtakecash;
	GameObject missionrewardtext;

	GameObject UiManager;
	
public GameObject[] boostPickups;

public GameObject finishImage;
public GameObject lapImage;
public Text timerText;
public float totalTime;
public GameObject timerBg;

/// <summary>
/// Static, so it can be set without a reference to this object; Start clears it, so the countdown
/// waits until something sets it true.
/// </summary>
public static bool startTimer=false;
	
	// Use this for initialization
	void Start ()
	{
		// Invoke calls these methods by name after the delay, so renaming ActivateFinishImage or
		// ActivateLapImage stops the images from appearing.
		if (Application.loadedLevelName == "Level4") {
			Invoke ("ActivateFinishImage", 60f);
		}
		if ((Application.loadedLevelName == "Level5") || (Application.loadedLevelName == "Level6")) {
			Invoke ("ActivateLapImage", 40f);
		}
		
		startTimer=false;
		// Update only counts down while the time scale is not 0, and the scale carries over
		// between scenes, so a scale left at 0 would freeze the race.
		Time.timeScale = 1;

		
		
		if (StoreManager.gameMode != "timeChallange") {
			timerBg.SetActive (false);
		}
		// The start value is shown unformatted; Update later formats with "0", which rounds, so
		// 59.6 seconds shows as 60.
		timerText.text=totalTime.ToString();
	
		
		
		UiManager=GameObject.Find("Manager");

		totalOpponents = opponentVehicles.Length;
		totalLapText.text = "/" + totalLaps;
		playerVehcile = GameObject.FindWithTag ("Player");
	}
	


	void Update ()
	{
		// Runs only when not paused, in time-challenge mode, and after startTimer has been set.
		if ((Time.timeScale != 0) && (StoreManager.gameMode == "timeChallange") && startTimer) {
			if (totalTime > 0) {
				totalTime -= Time.deltaTime;
				timerText.text=totalTime.ToString("0");
			} else if (totalTime <= 0) {
				// Cleared first so the failure block runs once instead of every frame after time
				// runs out.
				startTimer=false;
				UiManager.GetComponent<UIController> ().Levelfailed ();
				// GameObject.Find returns only active objects, so these texts are looked up after
				// Levelfailed. Only overtakes are paid: 3 overtakes show 0$, 300$, 300$ and add
				// 300 to UserEarnedCash.
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "$";
				overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
				totalCash.GetComponent<Text> ().text = 0 + overtakes * 100 + "$";

				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + overtakes * 100);
			}
			}
		}

void LateUpdate(){
		for (int i = 0; i < opponentVehicles.Length; i++) {
			// The player counts as ahead on the same lap with a higher checkpoint, or on any
			// higher lap; lap 2 checkpoint 1 beats lap 1 checkpoint 5.
			if ( (playerVehcile.GetComponent<PlayerScript> ().playerCheckPoint > opponentVehicles [i].GetComponent<OpponentScript> ().opponentCheckPoint && playerVehcile.GetComponent<PlayerScript> ().playerLap == opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) || (playerVehcile.GetComponent<PlayerScript> ().playerLap > opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) ) {
					// On the first frame ahead of this opponent the place improves and the pass is
					// counted; setting the flag stops later frames repeating it.
					if (opponentLogicBool [i] == false) {
								if (position > 1) {
									position -= 1;
									overtakes++;
								}
								opponentLogicBool [i] = true;
					}
					} else if ( (playerVehcile.GetComponent<PlayerScript> ().playerCheckPoint == opponentVehicles [i].GetComponent<OpponentScript> ().opponentCheckPoint && playerVehcile.GetComponent<PlayerScript> ().playerLap == opponentVehicles [i].GetComponent<OpponentScript> ().opponentLap) ) {

				} else {
						// Reached when the opponent is on a later lap or a higher checkpoint of
						// the same lap; an exact tie leaves both flag and position unchanged.
						if (opponentLogicBool [i] == true) {
								if (position < totalOpponents + 1) {
										position += 1;
								}
								opponentLogicBool [i] = false;
						}
				}

				
				
						}
				// Shows place over field size, for example 2/4 with three opponents.
				positionText.text = position + "/" + (totalOpponents + 1);
		}
	
	/// <summary>
	/// Uses the position last set by LateUpdate. A clear pays levelClearedReward plus 100 per
	/// overtake, so a reward of 500 with 2 overtakes shows 500$, 200$ and 700$. A fail pays only
	/// the overtake part. The texts are found after the result screen is shown, since
	/// GameObject.Find only returns active objects.
	/// </summary>
	public void RaceEnd(){
	// Each finishing place has its own list of levels it clears. 1st clears every level; 2nd fails
	// Level4 and Level5; 3rd fails Level3 to Level5; 4th clears only Level1 and Level6. A place or
	// level that is not listed shows no result screen and pays nothing. A fail returns before the
	// progress is saved.
	switch(position){
		case 1:
			switch(Application.loadedLevelName){
			case "Level2" :
			case "Level3" :
			case "Level4":
			case "Level5":
			case "Level1":
			case "Level6":
				UiManager.GetComponent<UIController>().LevelCleared();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "$";
				overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
				totalCash.GetComponent<Text> ().text = levelClearedReward + overtakes * 100 + "$";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + overtakes * 100);
				break;

			}
			// Holds the highest build index cleared and is only ever raised. It is also reached
			// for a scene name missing from the switch, so progress is still recorded there.
			if (PlayerPrefs.GetInt ("MaxClearedLevelNo") < Application.loadedLevel) {
				PlayerPrefs.SetInt ("MaxClearedLevelNo", Application.loadedLevel);
			}
			break;
		case 2:
			switch(Application.loadedLevelName){
			case "Level2" :
			case "Level3" :
			case "Level1":
			case "Level6":
				UiManager.GetComponent<UIController>().LevelCleared();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "$";
				overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
				totalCash.GetComponent<Text> ().text = levelClearedReward + overtakes * 100 + "$";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + overtakes * 100);
				break;
			case "Level4"	:
			case "Level5":
				UiManager.GetComponent<UIController>().Levelfailed();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = 0 + "$";
				overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
				totalCash.GetComponent<Text> ().text = 0 + overtakes * 100 + "$";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + overtakes * 100);
				return;
			}
				if (PlayerPrefs.GetInt ("MaxClearedLevelNo") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("MaxClearedLevelNo", Application.loadedLevel);
				}
				break;
		case 3:
				switch(Application.loadedLevelName){
				case "Level3" :
				case "Level4"	:
				case "Level5":
						UiManager.GetComponent<UIController>().Levelfailed();
						missionrewardtext = GameObject.Find ("MissionRewardText");
						overtakecash = GameObject.Find ("overtakesText");
						totalCash = GameObject.Find ("totalCashText");
						missionrewardtext.GetComponent<Text> ().text = 0 + "$";
						overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
						totalCash.GetComponent<Text> ().text = 0 + overtakes * 100 + "$";
						PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + overtakes * 100);

						return;
				case "Level1" :
				case "Level2" :
				case "Level6":
						UiManager.GetComponent<UIController>().LevelCleared();
						missionrewardtext = GameObject.Find ("MissionRewardText");
						overtakecash = GameObject.Find ("overtakesText");
						totalCash = GameObject.Find ("totalCashText");
						missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "$";
						overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
						totalCash.GetComponent<Text> ().text = levelClearedReward + overtakes * 100 + "$";
						PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + overtakes * 100);
						break;
				}
				if (PlayerPrefs.GetInt ("MaxClearedLevelNo") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("MaxClearedLevelNo", Application.loadedLevel);
				}

				break;
		case 4:
				switch(Application.loadedLevelName){
					case "Level1":
					case "Level6":
						UiManager.GetComponent<UIController>().LevelCleared();
						missionrewardtext = GameObject.Find ("MissionRewardText");
						overtakecash = GameObject.Find ("overtakesText");
						totalCash = GameObject.Find ("totalCashText");
						missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "$";
						overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
						totalCash.GetComponent<Text> ().text = levelClearedReward + overtakes * 100 + "$";
						PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + overtakes * 100);
						break;
				case "Level3" :
				case "Level4"	:
				case "Level5" :case "Level2":
						UiManager.GetComponent<UIController>().Levelfailed();
						missionrewardtext = GameObject.Find ("MissionRewardText");
						overtakecash = GameObject.Find ("overtakesText");
						totalCash = GameObject.Find ("totalCashText");
						missionrewardtext.GetComponent<Text> ().text = 0 + "$";
						overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
						totalCash.GetComponent<Text> ().text = 0 + overtakes * 100 + "$";
						PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + overtakes * 100);
						return;
				}
				if (PlayerPrefs.GetInt ("MaxClearedLevelNo") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("MaxClearedLevelNo", Application.loadedLevel);
					// Logs the new stored level number to the console.
					print (PlayerPrefs.GetInt ("MaxClearedLevelNo"));

				}
				break;
		}
	}
	/// <summary>
	/// In timed mode any place from 1 to 5 counts as a clear, because beating the clock is the
	/// goal.
	/// </summary>
	public void TimeChallangeRaceEnd(){
	// Positions above 5 match no case, so nothing is shown or paid. Progress goes to
	// MaxClearedLevelNoTimer, kept apart from the normal mode's key.
	switch(position){
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			switch(Application.loadedLevelName){
			case "Level2" :
			case "Level3" :
			case "Level4":
			case "Level5":
			case "Level1":
			case "Level6":
				UiManager.GetComponent<UIController>().LevelCleared();
				missionrewardtext = GameObject.Find ("MissionRewardText");
				overtakecash = GameObject.Find ("overtakesText");
				totalCash = GameObject.Find ("totalCashText");
				missionrewardtext.GetComponent<Text> ().text = levelClearedReward + "$";
				overtakecash.GetComponent<Text> ().text = overtakes * 100 + "$";
				totalCash.GetComponent<Text> ().text = levelClearedReward + overtakes * 100 + "$";
				PlayerPrefs.SetInt ("UserEarnedCash", PlayerPrefs.GetInt ("UserEarnedCash") + levelClearedReward + overtakes * 100);
				// Stops the countdown so Update cannot fail a level that has already been cleared.
				startTimer=false;
				break;

			}
			if (PlayerPrefs.GetInt ("MaxClearedLevelNoTimer") < Application.loadedLevel) {
				PlayerPrefs.SetInt ("MaxClearedLevelNoTimer", Application.loadedLevel);
			}
			break;

		}
	}
	
	
	 /// <summary>
	 /// Run by name through Invoke from Start.
	 /// </summary>
	 public void ActivateFinishImage(){
		finishImage.SetActive (true);
	}
	public void ActivateLapImage(){
		lapImage.SetActive (true);
	}
}
