/*
 * Spins this object continuously by RotationAmount degrees per second on each axis.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour
    {
        public Vector3 RotationAmount;

        private void Start()
        {


        }

        private void Update() {
				// Scaling by Time.deltaTime keeps the speed the same at any frame rate.
				transform.Rotate(RotationAmount*Time.deltaTime);
		}
    }
