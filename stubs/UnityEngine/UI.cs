// Stand-in for the Unity engine: the UI components the scripts use. Nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		float fill = 1;

		/// <summary>Kept between 0 and 1.</summary>
		public float fillAmount {
			get { return fill; }
			set { fill = System.Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : Behaviour {
	}
}
