/*
 * Base for enemies: a player-fired bullet hurts the monster, and touching the character hurts it
 * on entry and while contact lasts, limited by the character's half-second immunity.
 */
using UnityEngine;

public class Monster : Unit {

	public AudioClip hurt; 

   /// <summary>
   /// Empty virtual hooks for subclasses to override.
   /// </summary>
   protected virtual void Awake() {

    }

    protected virtual void Start() {
        
    }

    protected virtual void Update() {
        
    }

    /// <summary>
    /// Only bullets flagged as the character's hurt monsters, so other shots do not.
    /// </summary>
    protected virtual void OnTriggerEnter2D (Collider2D collider) {
        Bullet bullet = collider.GetComponent<Bullet>();
        if (bullet && bullet.bulletCharacter)
        {
			sounds.PlayOneShot(hurt);
			ReceiveDamage();
		}
            

        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit.GetType().Name.Equals(typeof(Character).Name))
            unit.ReceiveDamage();
    }

    protected void OnTriggerStay2D(Collider2D collider) {
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit.GetType().Name.Equals(typeof(Character).Name))
            unit.ReceiveDamage();
    }
}
