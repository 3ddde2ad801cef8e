/*
 * Runs the opening sequence of a race. Awake activates the vehicle picked by
 * StoreManager.currentItem and sets the description text; in Level6 it also schedules HideDesc
 * after one second. HideDesc starts a chain of Invoke calls: four start sounds play half a second
 * apart, and at three seconds opponents are released, RaceManager.startTimer is set and the timer
 * bar starts draining once per second. The player is released half a second after the opponents,
 * so changing one delay shifts its step against the others.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public GameObject[] opponentVehicles;
	public GameObject[] playerVehicles;
	public AudioClip[] startSound;
	GameObject manager;
	public Text DescText;
	public GameObject DescriptionPanel;
	public GameObject gameplayPanel;
	public GameObject countpanel;
	public GameObject MainCamera;
	public Image timerBar;
	public int totalLaps = 1;
	GameObject raceManager;
	float unfillrate;
	GameObject currentPlayerVehicle;
	int totalPlayerVehicles,totalOpponentVehicles;

	// Use this for initialization
	void Awake () {
						if (Application.loadedLevelName == "Level6") {
								Invoke ("HideDesc",1f);
				
						}
						manager = GameObject.Find ("Manager");
						totalOpponentVehicles = opponentVehicles.Length; 
						totalPlayerVehicles =  playerVehicles.Length;
		
						// Only the vehicle whose index equals StoreManager.currentItem is
						// activated. If no index matches, no vehicle is activated and
						// currentPlayerVehicle stays null.
						for (int i = 0; i < totalPlayerVehicles; i++) {
								if (i == StoreManager.currentItem) {
										playerVehicles [i].SetActive (true);
										currentPlayerVehicle = playerVehicles[i];
										break;
								}
						}
		
		
						if (StoreManager.gameMode == "timeChallange") {
								DescText.fontSize = 50;
								DescText.text = "Reach the finish line in given time";
						}
	
	}

	void Start()
	{
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.hideLargeNativeAd ();
	}

	void StartRace () {
		if (Application.loadedLevelName != "Level6") {
			raceManager = GameObject.Find ("RaceManager");	
			// Taking 1/totalTime per tick empties a full bar in totalTime seconds: with totalTime
			// 60, each second removes about 0.0167. In Level6 this step is skipped, so unfillrate
			// stays 0 and the bar does not move.
			unfillrate = 1f / raceManager.GetComponent<RaceManager> ().totalTime;
		}
		for (int i =0; i<totalOpponentVehicles; i++)
		{
			// Clearing all constraints lets the opponents' physics move them.
			opponentVehicles[i].GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.None;
			print(opponentVehicles[i].name);
		}

		Invoke ("ActivatePlayer",0.5f);
	}

	void sound2()
	{
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[1],2);
		Invoke ("sound3",0.5f);
	}
	
	void sound3()
	{
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[2],2);
		
		Invoke ("sound4",0.5f);
	}
	void sound4()
	{
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[3],4);
	}
	public void HideDesc()
	{
		DescriptionPanel.SetActive (false);
		gameplayPanel.GetComponent<CanvasGroup> ().alpha = 1;
		countpanel.SetActive (true);
		// Draining starts at 3 s and repeats every second, the same moment StartRace and
		// StartTheTimer run.
		InvokeRepeating ("BarUnfilling",3,1);
		manualStart ();
		Invoke ("StartTheTimer", 3);
	}

	void manualStart()
	{
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[0],2);
		Invoke ("sound2",0.5f);
		Invoke ("StartRace",3);
	}
	
	void ActivatePlayer()
	{
		currentPlayerVehicle.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.None;
		MainCamera.GetComponent<RCCCarCamera>().enabled=true;
	}

	void StartTheTimer()
	{
		RaceManager.startTimer = true;
	}
	private void BarUnfilling(){
		// Each tick takes one fixed step, so the bar drains linearly.
		timerBar.fillAmount = timerBar.fillAmount - unfillrate;
	}
}
