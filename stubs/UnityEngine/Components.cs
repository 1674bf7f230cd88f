// Stand-in for Unity: sprites, renderers, colliders, the camera and Physics2D, only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	// Placeholder art: a blank sprite with only a name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool flipX, flipY;
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}

	// Sizes and offsets are in the object's own units (pixels for sprites at scale 0.01).
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		// The box in world units: (position + offset * scale, size * scale).
		public void Box(out float minX, out float minY, out float maxX, out float maxY)
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hw = System.Math.Abs(size.x * s.x) / 2, hh = System.Math.Abs(size.y * s.y) / 2;
			minX = cx - hw; maxX = cx + hw; minY = cy - hh; maxY = cy + hh;
		}

		internal bool Overlaps(BoxCollider2D o)
		{
			Box(out float ax0, out float ay0, out float ax1, out float ay1);
			o.Box(out float bx0, out float by0, out float bx1, out float by1);
			// A box with no width or no height has no shape and touches nothing.
			return ax0 < ax1 && ay0 < ay1 && bx0 < bx1 && by0 < by1 && ax0 < bx1 && bx0 < ax1 && ay0 < by1 && by0 < ay1;
		}

		internal bool Holds(Vector2 p)
		{
			Box(out float x0, out float y0, out float x1, out float y1);
			return x0 <= p.x && p.x <= x1 && y0 <= p.y && p.y <= y1;
		}
	}

	public struct LayerMask
	{
		public int value;
		public LayerMask(int value) { this.value = value; }
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask(v); }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }

		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			foreach (BoxCollider2D b in Engine.ActiveColliders())
			{
				if ((layerMask & (1 << b.gameObject.layer)) != 0 && b.Holds(point)) return b;
			}
			return null;
		}
	}

	// The camera: screen point = world point.
	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
