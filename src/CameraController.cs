using UnityEngine;

public class CameraController : MonoBehaviour {

	private int once;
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
		once = 0;
	}

	private void Update() {

		// Runs once per scene load (once starts at 0), snapping to the target so the first frame
		// does not lerp in from afar.
		while (once<1)
        {
			position = target.position;
			position.z = -10f;
			position.y += 1.5f;
			transform.position = position;
			once++;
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
