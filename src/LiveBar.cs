/*
 * Shows the character's lives on its first three children; Character's Lives setter calls Refresh
 * on each change.
 */
using UnityEngine;

public class LiveBar : MonoBehaviour {
	private Character character;
	private Transform[] hearts = new Transform[3];

	private void Awake () {
		character = FindObjectOfType<Character>();
		for (int i = 0; i < hearts.Length; i++) {
			hearts[i] = transform.GetChild(i);
			}
		}

	public void Refresh() {
		for (int i = 0; i < hearts.Length; i++) {
			// With one life only child 0 shows.
			if (i < character.lives) 
			{
				hearts[i].gameObject.SetActive(true);
			} else {
				hearts[i].gameObject.SetActive(false);
				}
			}
		}
}
