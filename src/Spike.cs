using UnityEngine;

/// <summary>
/// The boss's floor and wall spikes: any unit that touches them takes damage.
/// </summary>
public class Spike : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collider) {
		Unit unit = collider.GetComponent<Unit>();
		if (unit) unit.ReceiveDamage();
	}
}
