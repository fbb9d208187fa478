// A plain stand-in of Unity's UI components (UnityEngine.UI), holding only what src/ calls.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Image : MonoBehaviour
	{
	}

	public class Slider : MonoBehaviour
	{
		float fill;

		/// <summary>
		/// Kept within 0 to 1.
		/// </summary>
		public float value { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}
}
