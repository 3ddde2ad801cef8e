/*
 * Builds small scenes by hand inside a Splash run whose build callback adds nothing. It then
 * checks stand-alone behaviours by position, facing and printed output after frames. Directions
 * follow the stub's Transform, with y up and z forward.
 */
using UnityEngine;
using Xunit;
using static Game;

public class SceneBehaviourTests {
	/// <summary>
	/// Compares to three decimals, because forward comes from quaternion rotation and carries float
	/// rounding.
	/// </summary>
	static void AssertNear (Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void LookAtRotateAndScrollBehavioursTurnAndMove () {
		// The empty build keeps other objects out, so Find and each frame see only what the test
		// adds.
		Open("Splash", scene => { });
		Frame();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 0, 0);
		GameObject looker = new GameObject("Looker");
		looker.AddComponent<LookAtBehaviour>().Target = target.transform;
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		Camera.current = camera.AddComponent<Camera>();
		GameObject sign = new GameObject("Sign");
		sign.AddComponent<LookAtCameraBehaviour>();
		GameObject wheel = new GameObject("Wheel");
		// After one second the wheel faces +x, so the 90 degrees about y is expected to be applied
		// per second of scaled time.
		wheel.AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
		Material road = new Material();
		new GameObject("Road").AddComponent<Renderer>().materials = new[] { road };
		GameObject.Find("Road").AddComponent<ScrollBehaviour>();
		Host.Wait(1);
		// The looker at the origin faces the target at x 10. The sign is expected to face straight
		// along -z, level, not tilted up toward the camera's height of 5.
		AssertNear(new Vector3(1, 0, 0), looker.transform.forward);
		AssertNear(new Vector3(0, 0, -1), sign.transform.forward);
		AssertNear(new Vector3(1, 0, 0), wheel.transform.forward);
		// The road's texture offset reaches 1 on x after one second.
		Assert.Equal(1, road.GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void TouchScrollMovesByTheDragAndSnapsBackInside () {
		Open("Splash", scene => { });
		RectTransform panel = new GameObject("Panel").AddComponent<RectTransform>();
		panel.anchoredPosition = new Vector2(-300, 0);
		panel.gameObject.AddComponent<TouchScroll>();
		// Input reads what the host gave for the current frame, so each touch acts on the Frame
		// after it.
		Host.Touch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-5, 0) });
		Frame();
		// The panel starts at x -300, and a drag of -5 moves it to -305. A drag of 400 would give
		// 95, but the panel is expected to end at -1 instead.
		Assert.Equal(-305, panel.anchoredPosition.x);
		Host.Touch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(400, 0) });
		Frame();
		Assert.Equal(-1, panel.anchoredPosition.x);
	}

	[Fact]
	public void TriggerDistanceAndTerrainBehaviours () {
		Open("Splash", scene => { });
		GameObject door = new GameObject("Door");
		GameObject gate = new GameObject("Gate");
		gate.AddComponent<smartcollider>().secondcollider = door;
		Collider car = new GameObject("Car").AddComponent<BoxCollider>();
		GameObject meter = new GameObject("Meter");
		meter.AddComponent<distanceMeasure>();
		GameObject ground = new GameObject("Ground");
		Terrain.activeTerrain = ground.AddComponent<Terrain>();
		// The height samples are 0, 2 and 7. After the first frame the walker is at height 2 with
		// z 1, and after the next frame at height 7.
		Terrain.activeTerrain.heights = new float[1, 3] { { 0, 2, 7 } };
		GameObject walker = new GameObject("Walker");
		walker.AddComponent<test>();
		Frame();
		Assert.Equal(2, walker.transform.position.y);
		Assert.Equal(1, walker.transform.position.z);
		// SendMessage calls the gate's handlers directly with the car's BoxCollider. Entering
		// disables the door and leaving enables it again.
		gate.SendMessage("OnTriggerEnter", car);
		Assert.False(door.activeInHierarchy);
		gate.SendMessage("OnTriggerExit", car);
		Assert.True(door.activeInHierarchy);

		// The meter moves from the origin to (3, 4, 0), 5 away, so the printed total is expected
		// to begin with 5.
		meter.transform.position = new Vector3(3, 4, 0);
		Frame();
		Assert.True(Printed("Total Distance... 5"));
		Assert.Equal(7, walker.transform.position.y);
	}
}
