/*
 * Mirrors the character's bullet count on its first three children, updating only when Refresh is
 * called.
 */
using UnityEngine;

public class BulletBar : MonoBehaviour {
	private Character character;
	private Transform[] bullets = new Transform[3];

	private void Awake() {
		character = FindObjectOfType<Character>();
		for (int i = 0; i < bullets.Length; i++) {
			bullets[i] = transform.GetChild(i);
		}
	}

	public void Refresh() {
		for (int i = 2; i >= 0; i--) {
			// Two bullets show children 0 and 1.
			if (i + 1 > character.bullets) {
				bullets[i].gameObject.SetActive(false);
			} else {
				bullets[i].gameObject.SetActive(true);
			}
		}
	}
}
