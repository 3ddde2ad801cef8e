using UnityEngine;

public class test : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves one unit per frame along local z, so speed depends on frame rate.
		transform.Translate (0, 0, 1);
	}

	void LateUpdate()
	{
		Vector3 temp=transform.position;
		// Snaps the height to the active terrain after movement. The scene needs an active
		// terrain, and its sampled height is relative to the terrain's own height.
		temp.y=Terrain.activeTerrain.SampleHeight(transform.position)+Terrain.activeTerrain.transform.position.y;
		transform.position=temp;
		
		
	}

}
