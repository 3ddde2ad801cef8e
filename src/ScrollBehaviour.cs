/*
 * Scrolls a texture on one of the renderer's materials by moving its UV offset at uvAnimationRate
 * units per second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
    {
		public int materialIndex;
		public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
		public string textureName = "_MainTex";
		
		Vector2 uvOffset = Vector2.zero;
	

        private void LateUpdate()
        {

		
			// The offset keeps growing while the renderer is disabled. With rate (1,0), two
			// seconds give offset (2,0).
			uvOffset += ( uvAnimationRate * Time.deltaTime );
			if ( GetComponent<Renderer>().enabled )
			{
				GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
			}
		}

     
    }
