// Stand-in for the Unity engine (not the engine itself): screen textures and texts, animation and particles.
// Nothing is drawn: a texture's pixelInset gives its art's size.
namespace UnityEngine
{
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color = Color.white;

		/// <summary>In pixels from the bottom-left: the position as a fraction of the screen plus the inset.</summary>
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	public class Animation : Component
	{
		public string playing { get; private set; }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
