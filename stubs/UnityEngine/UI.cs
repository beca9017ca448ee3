// Stand-in for Unity's UI widgets (not Unity itself): they keep what the scripts set on them.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>Kept within 0 and 1, as in Unity.</summary>
		public float fillAmount { get => fill; set => fill = value < 0f ? 0f : value > 1f ? 1f : value; }

		public void SetNativeSize() { }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
