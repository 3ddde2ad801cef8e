/*
 * Counts an opponent's laps from the numbered checkpoint triggers it passes, using the checkpoint
 * and lap totals read from RaceManager at Start. The object named startcollider is ignored, and
 * every other tagged trigger must have an integer name. Once the lap count passes totalLaps, the
 * car is stopped by setting its maximum speed to zero, applying the brake and turning off the
 * engine.
 */
using UnityEngine;

public class OpponentScript : MonoBehaviour {
	GameObject raceManager;
	[HideInInspector] public int opponentLap = 1;
	public int opponentCheckPoint;
	int totalCheckPoints;
	int totalLaps = 1;

	// Use this for initialization
	void Start () {
		raceManager = GameObject.Find ("RaceManager");
		totalCheckPoints = raceManager.GetComponent<RaceManager> ().totalCheckPoints;
		totalLaps = raceManager.GetComponent<RaceManager> ().totalLaps;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint"  || other.gameObject.tag == "endingpoint") {
			if(other.gameObject.name == "startcollider")
			{
				return;
			}
			// A tagged trigger whose name is not an integer makes int.Parse throw.
			opponentCheckPoint = int.Parse(other.gameObject.name);

			if(opponentCheckPoint == totalCheckPoints)
			{
				// With 10 checkpoints and totalLaps 2, passing checkpoint "10" twice moves the lap
				// from 1 to 3, which passes the lap check below.
				opponentLap++;
				// After the last checkpoint the count restarts at 0, as the player's does.
				opponentCheckPoint = 0;
			}

			if(opponentLap > totalLaps)
			{
				gameObject.GetComponent<RCCCarControllerV2>().maxspeed = 0;
				gameObject.GetComponent<RCCCarControllerV2>().brakeInput = 1;
				gameObject.GetComponent<RCCCarControllerV2>().Braking();
				gameObject.GetComponent<RCCCarControllerV2>().engineRunning = false;
			}
		}
	}
}
