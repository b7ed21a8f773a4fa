using UnityEngine;

/// <summary>
/// Base of everything that can take damage; a plain unit dies at the first hit.
/// </summary>
public class Unit : MonoBehaviour {
	public AudioSource sounds;

	public virtual void ReceiveDamage() {
		Destroy(gameObject);
	}

	public virtual void mJump() {
	}
}
