// Stand-in for Unity's UI components: they hold what the game sets on them and draw nothing.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1f;

		public void SetNativeSize()
		{
		}
	}

	public class Text : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public TextAnchor alignment;
	}
}
