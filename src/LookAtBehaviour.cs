/*
 * Turns this object every frame so it faces Target, and does nothing while Target is unassigned.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
    {
        public Transform Target;
	
        private void Start()
        {


        }

        private void Update()
        {
            if (Target != null)            {
                transform.LookAt(Target);
            }
        }
    }
