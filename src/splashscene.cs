using UnityEngine;

public class splashscene : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Keeps the splash up for 2.5 seconds, then loads build index 1.
		Invoke ("startGame", 2.5f);

	
	}

	void startGame()
	{
		Application.LoadLevel(1);
	}
}
