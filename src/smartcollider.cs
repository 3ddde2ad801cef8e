/*
 * Hides secondcollider while a collider is inside this trigger and re-enables it on any exit.
 */
using UnityEngine;

public class smartcollider : MonoBehaviour {


	public GameObject secondcollider;



	void Start () {
	
	}


	void OnTriggerEnter(Collider other)
	{
		secondcollider.SetActive(false);
	}

	void OnTriggerExit(Collider other)
	{
		secondcollider.SetActive(true);
	}

}
