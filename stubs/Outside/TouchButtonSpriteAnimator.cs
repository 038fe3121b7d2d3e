// Stand-in for the touch-controls plug-in's button sprite animator (ControlFreak2): holds the neutral sprite's colour.
using UnityEngine;

namespace ControlFreak2
{
	public class TouchButtonSpriteAnimator : MonoBehaviour
	{
		public SpriteConfig spriteNeutral = new SpriteConfig();

		public class SpriteConfig
		{
			public Color color = Color.white;
		}
	}
}
