/*
 * When a Character enters this trigger, the object moves itself to a fixed point, spawns three
 * blocks in a column, locks the camera on a fixed view and starts a stone shower. The Avoid
 * coroutine drives the sequence: it calls Spawn every 0.3 seconds until the timer passes 80, waits
 * one more second, then frees the camera and destroys the three assigned scene objects. The camera
 * lock is the static CameraController.hold flag, which is cleared on Start and set back to false
 * at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Avoidance : MonoBehaviour
{


    public Camera cam;
    Block block;
    Stone stone;
    /// <summary>
    /// Counts the stones spawned; the loop runs from 0 to 80 inclusive, so 81 stones.
    /// </summary>
    int timer;
    public GameObject block1;
    public GameObject block2;
    public GameObject block3;
    // Start is called before the first frame update
    void Start()
    {
        CameraController.hold = false;
        timer = 0;

        // Both prefabs are loaded from a Resources folder by name; Spawn also reads block's
        // rotation, so the block must load too.
        block = Resources.Load<Block>("Block");
        stone = Resources.Load<Stone>("Stone");


    }


    private void Update()
    {


    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {

            StartCoroutine(Avoid());

        }
    }

    IEnumerator Avoid()
    {
        // This move happens before the first yield, as soon as the coroutine starts.
        gameObject.transform.position = new Vector3(300f, -50f, 0f);

        Vector3 blockPosition;
        blockPosition = transform.position;
        // The three blocks share an x and are one unit apart, at y -84.648, -85.648 and -86.648.
        blockPosition.x = 290.647f;
        blockPosition.y = -84.648f;
        blockPosition.z = 0;
        Instantiate(block, blockPosition, block.transform.rotation);

        blockPosition = transform.position;
        blockPosition.x = 290.647f;
        blockPosition.y = -85.648f;
        blockPosition.z = 0;
        Instantiate(block, blockPosition, block.transform.rotation);

        blockPosition = transform.position;
        blockPosition.x = 290.647f;
        blockPosition.y = -86.648f;
        blockPosition.z = 0;
        Instantiate(block, blockPosition, block.transform.rotation);


        CameraController.hold = true;
        cam.transform.position = new Vector3(301.56f, -80.5f, -30f);
        cam.orthographicSize = 11.5f;


        // 81 waits of 0.3 seconds make the shower last about 24.3 seconds.
        while (timer <= 80)
        {
            yield return new WaitForSeconds(0.3f);
            Spawn();
            timer++;
        }

        yield return new WaitForSeconds(1f);

        CameraController.hold = false;


        Destroy(block1);
        Destroy(block2);
        Destroy(block3);
    }

    void Spawn()
    {

        Vector3 stonePosition;
        stonePosition = transform.position;
        // The float Random.Range includes both ends, so stones fall anywhere across a 20-unit
        // span.
        stonePosition.x = UnityEngine.Random.Range(291.5f, 311.5f);
        stonePosition.y = -71f;
        stonePosition.z = 0;
        Instantiate(stone, stonePosition, block.transform.rotation);
    }
}
