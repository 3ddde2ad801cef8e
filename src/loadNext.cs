/*
 * After a 0.2 second delay, loads the scene at build index 1.
 */
using UnityEngine;

public class loadNext : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
		Invoke ("MainMenu", 0.2f);
	
	}
	
	void Update () {
	
	}


	void MainMenu()
	{
	
		Application.LoadLevel(1);
	}
}
