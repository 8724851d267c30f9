// Stand-in for the Unity engine's UI: images, texts and toggles hold what the scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
