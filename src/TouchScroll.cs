/*
 * Lets a single finger drag this UI element sideways and keeps its anchored x between -600 and 0.
 */
using UnityEngine;

public class TouchScroll : MonoBehaviour {
	public float speed = 1.0f;
	Vector2 pos = new Vector2(-1,0);
	Vector2 pos2 = new Vector2(-599,0);
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				// Get movement of the finger since last frame
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

				if(GetComponent<RectTransform>().anchoredPosition.x <0){
					if(GetComponent<RectTransform>().anchoredPosition.x >-600){ 
					// The drag only moves the element while x is strictly between -600 and 0.
					transform.Translate(touchDeltaPosition.x*speed,0,0);
					}
				}

			}

		}
		if(GetComponent<RectTransform>().anchoredPosition.x > 0)
		{
			// The element resets to -1 and -599 instead of the limits themselves, so x stays
			// inside the strict range and the next drag is still accepted.
			GetComponent<RectTransform>().anchoredPosition = pos;
		}

		if(GetComponent<RectTransform>().anchoredPosition.x < -600)
		{
			GetComponent<RectTransform>().anchoredPosition = pos2;
		}
	}
}
