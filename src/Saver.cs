/*
 * A checkpoint: when the player enters, it swaps in the assigned sprite and stores the character's
 * position for Load and respawns to use.
 */
using UnityEngine;
public class Saver : MonoBehaviour {
	public GameObject character;
	public Sprite sprite;
	private void OnTriggerEnter2D(Collider2D collider) {
		Unit unit = collider.GetComponent<Unit>();
		if (unit && unit.GetType().Name.Equals(typeof(Character).Name))
		{
			GetComponentInChildren<SpriteRenderer>().sprite = sprite;
			PlayerPrefs.SetFloat("x", character.transform.position.x);
			PlayerPrefs.SetFloat("y", character.transform.position.y);
		}
	}
}
