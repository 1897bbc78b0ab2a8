// A stand-in for the Unity engine (not Unity's code): renderers, textures and sprites. Nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// A unit quad, centred on the position and sized by the scale.
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

		internal override Component Clone(GameObject to)
		{
			Renderer copy = (Renderer)base.Clone(to);
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public int sortingOrder;

		public override Bounds bounds
		{
			get
			{
				Vector3 p = transform.position, s = transform.localScale;
				float w = sprite.textureRect.width / sprite.pixelsPerUnit * s.x, h = sprite.textureRect.height / sprite.pixelsPerUnit * s.y;
				return new Bounds(new Vector3(p.x + (0.5f - sprite.pivot.x) * w, p.y + (0.5f - sprite.pivot.y) * h, p.z), new Vector3(w, h, 0));
			}
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	// Pixel 0,0 is the bottom left.
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if(x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
			Color[] block = new Color[blockWidth * blockHeight];
			for(int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors)
		{
			colors.CopyTo(pixels, 0);
		}

		// Unity sends the pixels to the graphics card here; nothing is drawn in this stand-in.
		public void Apply()
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect textureRect;
		internal Vector2 pivot;
		internal float pixelsPerUnit;

		// pivot: 0,0 is the rect's bottom left, 1,1 its top right.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, textureRect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
		}
	}
}
