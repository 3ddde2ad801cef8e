/*
 * Tracks the player's checkpoints and laps, updates the lap text in RaceManager and ends the race
 * when the last lap is done. The object named startcollider is switched by the start and end
 * triggers: touching it turns it solid, the start trigger makes it a trigger again, and the end
 * trigger hides it for three seconds. A separate counter, currentCheckpt, compares each new
 * checkpoint number with the last one and shows WrongDirectionImage when the number goes down.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	GameObject raceManager;
	GameObject startcollider;
	GameObject  UIManager;
	[HideInInspector] public int playerLap = 1;
	[HideInInspector] public int playerCheckPoint;
	public GameObject WrongDirectionImage;
	int currentCheckpt;
	int totalCheckPoints;
	int totalLaps = 1;

	// Use this for initialization
	void Start () {
		UIManager = GameObject.Find ("Manager");
		startcollider = GameObject.Find ("startcollider");
		raceManager=GameObject.Find("RaceManager");
		raceManager.GetComponent<RaceManager>().currentLapText.text=playerLap+string.Empty;
		totalLaps = raceManager.GetComponent<RaceManager> ().totalLaps;
		totalCheckPoints = raceManager.GetComponent<RaceManager> ().totalCheckPoints;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint") {
			if(other.gameObject.name == "startcollider")
			{
				// Touching startcollider turns it into a solid collider. No checkpoint number is
				// read from it.
				other.gameObject.GetComponent<BoxCollider>().isTrigger = false;

				return;   
			}

			if(other.gameObject.tag == "startingpoint")
			{
				startcollider.gameObject.GetComponent<BoxCollider>().isTrigger = true;
				startcollider.SetActive(true);

			}
			if(other.gameObject.tag == "endingpoint")
			{
				startcollider.SetActive(false);
				Invoke ("ActivateCollider",3);
			}

		    // Every tagged trigger other than startcollider must have an integer name, or
		    // int.Parse throws.
		    playerCheckPoint = int.Parse(other.gameObject.name);
			if(playerCheckPoint == totalCheckPoints)
			{
				// With totalLaps 3, crossing the last checkpoint while playerLap is 2 schedules
				// the finish image 30 seconds later.
				if(playerLap == totalLaps - 1)
				{
					Invoke ("ActivateFinsihImage",30);
				}

				playerLap ++;
				playerCheckPoint = 0;

				// The text stops updating once the lap passes totalLaps, so it never shows a lap
				// beyond the total.
				if(playerLap <= totalLaps)
				{
					raceManager.GetComponent<RaceManager>().currentLapText.text= playerLap + string.Empty;
				}

				switch (playerLap )
				{
				case 2:
					raceManager.GetComponent<RaceManager>().boostPickups[0].SetActive(true);
						break;
				case 3:
					raceManager.GetComponent<RaceManager>().boostPickups[0].SetActive(true);
					break;
				case 4:
					raceManager.GetComponent<RaceManager>().boostPickups[0].SetActive(true);
					break;
				}
			}

			if (playerLap > totalLaps) {
			
				// The end handler depends on the game mode, and any other mode ends nothing here.
				switch (StoreManager.gameMode) {
				case  "carrier":
					raceManager.GetComponent<RaceManager> ().RaceEnd ();
					break;
				case  "timeChallange":
					raceManager.GetComponent<RaceManager> ().TimeChallangeRaceEnd ();
					break;
					}
			}
								
			// An equal or higher number counts as forward. With 10 checkpoints, reaching 9 resets
			// the counter to 0, so the wrap to 10 and then 1 still counts as forward.
			if (currentCheckpt <= int.Parse(other.gameObject.name))
			{
				if(currentCheckpt == totalCheckPoints-1)
				{
					currentCheckpt = 0;
				}
				else{
					currentCheckpt = int.Parse(other.gameObject.name);
				}
				if(WrongDirectionImage.activeInHierarchy)
				{
					WrongDirectionImage.SetActive(false);
				}

			}
			else{

				// A lower number, such as 5 after 7, shows the warning, and the counter follows
				// the new number so the next forward checkpoint clears it.
				if(!WrongDirectionImage.activeInHierarchy)
				{
					WrongDirectionImage.SetActive(true);
				}
				currentCheckpt = int.Parse(other.gameObject.name);
			}
		}
	}
	private void ActivateFinsihImage()
	{
		raceManager.GetComponent<RaceManager>().lapImage.SetActive(false);
		raceManager.GetComponent<RaceManager>().finishImage.SetActive(true);
	}
	private void ActivateCollider()
	{
		startcollider.SetActive(true);
	}
}
