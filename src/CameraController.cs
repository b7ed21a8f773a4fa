using UnityEngine;

public class CameraController : MonoBehaviour {

	private int crouch;
	private Vector3 position;
	[SerializeField]
	private Transform target;

	[SerializeField]
	private float speed = 4f;


	private void Awake() {
		if (!target) {
			target = FindObjectOfType<Character>().transform;
		}

	}

	private void Start() {
		crouch = 0;
	}

	private void Update() {

		// Runs once per scene load (crouch starts at 0), snapping to the target so the first frame
		// does not lerp in from afar.
		while (crouch<1)
        {
			position = target.position;
			position.z = -10f;
			position.y += 1.5f;
			transform.position = position;
			crouch++;
        }

		// Static flag: while set, the camera stops following the target.
		if (!hold)
        {
			position = target.position;
			position.z = -10f; position.y += 1.5f;
			transform.position = Vector3.Lerp(transform.position, position, speed * Time.deltaTime);
		}

		
	}



	/// <summary>
	/// Static, so it keeps its value across scene reloads until reset.
	/// </summary>
	public static bool hold = false;

}
