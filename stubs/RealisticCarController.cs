// Stand-in for the Realistic Car Controller package: the car controller and chase camera that the
// scripts touch, with no physics. A car only keeps its settings.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float maxspeed = 180;
	public float brakeInput;
	public bool engineRunning = true;

	public void Braking () {
		print("[car] " + name + " brakes at " + brakeInput);
	}
}

/// <summary>The chase camera; the level turns it on when the player's car is released.</summary>
public class RCCCarCamera : MonoBehaviour {
}
