/*
 * When a Character enters this trigger, switches the music to the boss track and moves the trigger
 * object to a fixed point. It then spawns three blocks in a column, locks the camera on the arena
 * and sets Boss.bossActive, which Boss.Update polls to start the fight. Start clears that flag so
 * the boss waits for this trigger.
 */
using UnityEngine;

public class BossFight : MonoBehaviour
{
    public Camera cam;
    Block block;
    public GameObject block1;
    public GameObject block2;
    public GameObject block3;
    static int timer = 0;
    public AudioSource music;
    public AudioClip bossFightMusic;

    // Start is called before the first frame update
    void Start()
    {
        Boss.bossActive = false;

        block = Resources.Load<Block>("Block");
    }
    // Update is called once per frame
    void Update()
    {

    }



    void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {
            music.clip = bossFightMusic;
            music.Play();

            // The move runs before the blocks and camera are set up.
            gameObject.transform.position = new Vector3(300f, -50f, 0f);

            Vector3 blockPosition;
            blockPosition = transform.position;
            // Blocks one unit apart at y -84.652, -85.652 and -86.652.
            blockPosition.x = 320.66f;
            blockPosition.y = -84.652f;
            blockPosition.z = 0;
            Instantiate(block, blockPosition, block.transform.rotation);

            blockPosition = transform.position;
            blockPosition.x = 320.66f;
            blockPosition.y = -85.652f;
            blockPosition.z = 0;
            Instantiate(block, blockPosition, block.transform.rotation);

            blockPosition = transform.position;
            blockPosition.x = 320.66f;
            blockPosition.y = -86.652f;
            blockPosition.z = 0;
            Instantiate(block, blockPosition, block.transform.rotation);


            // Boss.ReceiveDamage sets hold back to false when the boss falls.
            CameraController.hold = true;
            cam.transform.position = new Vector3(332f, -80.5f, -30f);
            cam.orthographicSize = 11.5f;
            // Set last, after the blocks and camera are in place, since Boss.Update starts the
            // fight on the next frame.
            Boss.bossActive = true;

            
        }
    }

}
