/*
 * Turns this object each frame toward the camera currently rendering, and only around its vertical
 * axis.
 */
using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
    {
        private void Start()
        {


        }

        private void Update()
        {
            var camera = Camera.current;
            // Camera.current can be null outside rendering, so that frame is skipped.
            if (camera == null)
            {
                return;
            }

            // The object's own height replaces the camera's, so the object yaws but never tilts.
            transform.LookAt(new Vector3(camera.transform.position.x, transform.position.y, camera.transform.position.z));
        }
    }
