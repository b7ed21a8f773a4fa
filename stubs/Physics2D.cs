// Stand-in for Unity's 2D physics (not the engine's solver): boxes without rotation. A body falls with
// gravity; its solid box that comes down onto another solid box stops on top of it and loses its
// velocity, and is pushed out of one it runs into. Boxes that overlap, one at least a trigger, get
// OnTriggerEnter2D once and OnTriggerStay2D while they keep overlapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public float mass = 1f;
		public Vector2 velocity;
		public Vector2 position { get => transform.position; set => transform.position = value; }

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			float k = (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) / mass;
			velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1f, 1f);

		internal float Left => transform.position.x + offset.x - size.x / 2;
		internal float Right => transform.position.x + offset.x + size.x / 2;
		internal float Bottom => transform.position.y + offset.y - size.y / 2;
		internal float Top => transform.position.y + offset.y + size.y / 2;

		internal bool Overlaps(Collider2D o) => Left < o.Right && o.Left < Right && Bottom < o.Top && o.Bottom < Top;
	}

	public class BoxCollider2D : Collider2D { }

	public static class Physics2D
	{
		public const float gravity = 9.81f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
			Engine.Active().OfType<Collider2D>().Where(c => {
				float dx = point.x - Math.Clamp(point.x, c.Left, c.Right), dy = point.y - Math.Clamp(point.y, c.Bottom, c.Top);
				return dx * dx + dy * dy <= radius * radius;
			}).ToArray();

		internal static void Step(float dt)
		{
			List<Collider2D> colliders = Engine.Active().OfType<Collider2D>().ToList();
			foreach (Rigidbody2D body in Engine.Active().OfType<Rigidbody2D>()) {
				Collider2D box = body.GetComponent<Collider2D>();
				float bottom = box ? box.Bottom : 0f;
				body.velocity.y -= gravity * dt;
				body.position = new Vector2(body.position.x + body.velocity.x * dt, body.position.y + body.velocity.y * dt);
				if (!box || box.isTrigger) continue;
				foreach (Collider2D o in colliders.Where(o => !o.isTrigger && o.gameObject != body.gameObject && box.Overlaps(o))) {
					float dx = Math.Min(box.Right - o.Left, o.Right - box.Left), dy = Math.Min(box.Top - o.Bottom, o.Top - box.Bottom);
					if (bottom >= o.Top - 0.01f) {
						body.position = new Vector2(body.position.x, body.position.y + o.Top - box.Bottom);
						body.velocity = Vector2.zero;
					} else if (dx < dy) {
						body.position = new Vector2(body.position.x + (box.Left + box.Right < o.Left + o.Right ? -dx : dx), body.position.y);
						body.velocity.x = 0f;
					} else {
						body.position = new Vector2(body.position.x, body.position.y - dy);
						body.velocity.y = Math.Min(body.velocity.y, 0f);
					}
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Unlike Unity, which sends trigger messages only when one of the pair has a
					// Rigidbody2D, this stub sends them for any overlapping pair with a trigger.
					// It never sends OnTriggerExit2D.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					a.gameObject.components.ForEach(c => Engine.Send(c, message, b));
					b.gameObject.components.ForEach(c => Engine.Send(c, message, a));
				}
			}
			touching = now;
		}
	}
}
