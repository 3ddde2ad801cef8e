using UnityEngine;

/// <summary>
/// Sits on the player's car. While the NOS button is held (NosStat), the car's top speed is raised
/// by nosSpeed above its own; on release it goes back to its own top speed.
/// </summary>
public class PlayerCarExtraEffects : MonoBehaviour {
	public static bool NosStat = false;
	public float nosSpeed = 60;
	RCCCarControllerV2 carController;
	float topSpeed;

	void Start () {
		carController = GetComponent<RCCCarControllerV2>();
		topSpeed = carController.maxspeed;
	}

	void Update () {
		if (NosStat)
			carController.maxspeed = topSpeed + nosSpeed;
		else
			carController.maxspeed = topSpeed;
	}
}
