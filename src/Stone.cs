using UnityEngine;

/// <summary>
/// Dropped by Avoidance; falls through everything and hurts the hero once.
/// </summary>
public class Stone : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collider) {
		Character character = collider.GetComponent<Character>();
		if (character) {
			character.ReceiveDamage();
			Destroy(gameObject);
		}
	}
}
