/*
 * A player entering this trigger respawns via reloading scene 1; any other unit takes damage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FallTrigger : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D collider) {
		Unit unit = collider.GetComponent<Unit>();
		// Matched by type name.
		if (unit && unit.GetType().Name.Equals(typeof(Character).Name))
        {
			Character.respawn = true;
			SceneManager.LoadScene(1);
		}
        else if (unit)
        {
			unit.ReceiveDamage();
		}
	}
}
