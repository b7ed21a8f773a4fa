using UnityEngine;

/// <summary>
/// Flies along its direction and is gone after 2 s or when it hits what it hurts: a hero bullet a
/// monster or the boss, any other bullet the hero.
/// </summary>
public class Bullet : MonoBehaviour {
	private float speed = 10f;
	private Vector3 direction;
	private SpriteRenderer sprite;
	public bool bulletCharacter;
	public bool bulletBoss;

	public Vector3 Direction {
		set { direction = value; }
	}
	public Color Color {
		set { sprite.color = value; }
	}
	public bool BulletCharacter {
		set { bulletCharacter = value; }
	}
	public bool BulletBoss {
		set { bulletBoss = value; }
	}
	/// <summary>
	/// A boss bullet with no direction of its own flies the way the boss's muzzle faces, to the left.
	/// </summary>
	public bool Boss {
		set {
			bulletBoss = value;
			direction = -transform.right; }
	}

	private void Awake() {
		sprite = GetComponentInChildren<SpriteRenderer>();
	}

	private void Start() {
		Destroy(gameObject, 2f);
	}

	private void Update() {
		transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
	}

	private void OnTriggerEnter2D(Collider2D collider) {
		Unit unit = collider.GetComponent<Unit>();
		if (bulletCharacter ? unit is Monster || collider.GetComponent<Boss>() : unit is Character) {
			Destroy(gameObject);
		}
	}
}
