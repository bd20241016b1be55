// Stand-in for the Unity engine's 2D physics: not Unity's own code. Box colliders without rotation,
// line casts against them and trigger overlaps; no bodies, forces or contacts.
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
		public Vector2 offset;

		internal Vector2 center {
			get { return (Vector2)transform.position + offset; }
		}

		internal bool Overlaps(BoxCollider2D other)
		{
			return Mathf.Abs(center.x - other.center.x) * 2 <= size.x + other.size.x && Mathf.Abs(center.y - other.center.y) * 2 <= size.y + other.size.y;
		}

		/// <summary>
		/// The fraction of the way from start to end where the line enters the box, or 2 when it misses.
		/// </summary>
		internal float Enter(Vector2 start, Vector2 end)
		{
			float first = 0, last = 1;
			if (Clip(start.x, end.x, center.x, size.x, ref first, ref last) && Clip(start.y, end.y, center.y, size.y, ref first, ref last))
				return first;
			return 2;
		}

		static bool Clip(float start, float end, float middle, float size, ref float first, ref float last)
		{
			float low = middle - size / 2, high = middle + size / 2;
			if (start == end)
				return start >= low && start <= high;
			float a = (low - start) / (end - start), b = (high - start) / (end - start);
			first = System.Math.Max(first, System.Math.Min(a, b));
			last = System.Math.Min(last, System.Math.Max(a, b));
			return first <= last;
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// The nearest point where the line from start to end meets a box on a layer in the mask.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = 2;
			foreach (GameObject gameObject in Engine.scene) {
				if ((layerMask & (1 << gameObject.layer)) == 0)
					continue;
				foreach (BoxCollider2D box in gameObject.components.OfType<BoxCollider2D>()) {
					float t = box.Enter(start, end);
					if (t < nearest) {
						nearest = t;
						hit.collider = box;
						hit.point = new Vector2(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t);
					}
				}
			}
			return hit;
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(Engine.layers, layerName);
		}
	}
}
