using UnityEngine;

public class distanceMeasure : MonoBehaviour {

private float distanceTravelled;
private Vector3 lastPosition;

	// Use this for initialization
	void Start () {
		lastPosition = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		distanceTravelled += Vector3.Distance (transform.position,lastPosition);
		lastPosition = transform.position;
		
		print ("Total Distance... " + distanceTravelled);

	}
}
