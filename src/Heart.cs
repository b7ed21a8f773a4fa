/*
 * Restores one life when the character touches it below three lives, then removes itself; at full
 * lives it stays.
 */
using UnityEngine;

public class Heart : MonoBehaviour {
	public AudioSource sounds;
	public AudioClip powerUp;
	private void OnTriggerEnter2D(Collider2D collider) {
		Character character = collider.GetComponent<Character>();
		if (character && character.Lives < 3) {
			sounds.PlayOneShot(powerUp);
			character.Lives += 1;
			Destroy (this.gameObject);
			}
		
	}
}
