/*
 * Once the static bossActive flag is set, the first Update starts the Fight coroutine a single
 * time, and every frame moves the object up and down between two y limits. Fight picks one of
 * three attacks at random every 4.8 seconds while hp is above zero. Non-boss bullets call
 * ReceiveDamage, which gives 1.5 seconds without further damage. At zero hp the boss destroys
 * itself, its music and three blocks, and frees the camera. The static once and damaged fields are
 * reset in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    Block block;
    /// <summary>
    /// Dividing this by 8 spreads Attack2's bullets over the left half-circle: i = 0 points up (0,
    /// 1), i = 4 points left (-1, 0), i = 7 points mostly down.
    /// </summary>
    public static float Angle =-(Mathf.PI);

    private Vector3 direction;
    public static bool bossActive;
    int random;
    Bullet bullet;
    public GameObject character;

    [SerializeField] private Color bulletColor = Color.white;
    public GameObject leftSpikes;
    public GameObject downSpikes;

    /// <summary>
    /// Static guard so Fight is started only once per scene load.
    /// </summary>
    private static int once;
    int hp = 8;
    /// <summary>
    /// Static, so the grace period is shared by every Boss instance.
    /// </summary>
    static bool damaged;
    SpriteRenderer sprite;

    public AudioSource sounds;
    public GameObject music;

    public AudioClip hurt;
    public AudioClip spike;
    public AudioClip shot;

    public GameObject block1;
    public GameObject block2;
    public GameObject block3;

    private void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
        block = Resources.Load<Block>("Block");
        bullet = Resources.Load<Bullet>("Bullet");
    }

    private void Start()
    {
        damaged = false;
        once = 0;
        direction = transform.up;
    }

    private void Update()
    {
        if (bossActive)
        {
            while (once < 1)
            {
                StartCoroutine(Fight());
                once++;
            }
            // Flips between local up and down at the y limits, giving a vertical patrol.
            if (transform.position.y < -87.4f)
            {
                direction = transform.up;
            }
            if (transform.position.y > -76.3)
            {
                direction = -transform.up;
            }
            // Moving toward one unit ahead at 3 units per second gives a steady speed.
            transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, 3.0f * Time.deltaTime);
        }
    }


    IEnumerator Fight()
    {
        while (hp > 0)
        {
            // The int Random.Range excludes its maximum, so only 1, 2 or 3 come out.
            random = Random.Range(1, 4);

            if (random == 1)
            {
                StartCoroutine(Attack1());
            }

            if (random == 2)
            {
                 StartCoroutine(Attack2());
            }

            if (random == 3)
            {
                StartCoroutine(Attack3());
            }
            // Each attack runs as its own coroutine, and all of them end within 4.8 seconds:
            // Attack1 takes 4.2 seconds, Attack2 3 seconds and Attack3 3.4 seconds.
            yield return new WaitForSeconds(4.8f);
        }
    }

    IEnumerator Attack1()
    {
        for (int i = 0; i < 12; i++)
        {
            sounds.PlayOneShot(shot);
            Vector3 position = transform.position;
            position.x -= 1.5f;
            position.y += 1.5f;

            Bullet newBullet = Instantiate(bullet, position, bullet.transform.rotation);
            newBullet.Boss = true;
            newBullet.Color = bulletColor;

            yield return new WaitForSeconds(0.35f);
        }
    }



    IEnumerator Attack2()
    {

        for (int j = 0; j < 3; j++)
        {
            yield return new WaitForSeconds(1f);
            sounds.PlayOneShot(shot);


            for (int i = 0; i < 8; i++)
            {
                Vector3 position = transform.position;
                position.x -= 1.5f;
                position.y += 1.5f;

                // Each bullet starts two units out from the shared point, along its own firing
                // direction.
                position.x += Mathf.Sin((Angle / 8) * i) * 2;
                position.y += Mathf.Cos((Angle / 8) * i) * 2;

                Bullet newBullet = Instantiate(bullet, position, bullet.transform.rotation);
                newBullet.bulletBoss = true;
                newBullet.Color = bulletColor;
                newBullet.Direction = new Vector3(Mathf.Sin((Angle / 8) * i), Mathf.Cos((Angle / 8) * i), 0);
            }
        }

    }

    IEnumerator Attack3()
    {
                sounds.PlayOneShot(spike);

        // The raised positions are worked out first, then the spike sound plays and a 1.5-second
        // pause follows before the spikes appear.
        Vector3 downPos = downSpikes.transform.position;
        downPos.y += 3;
        Vector3 leftPos = leftSpikes.transform.position;
        leftPos.x += 3;

        yield return new WaitForSeconds(1.5f);


        downSpikes.SetActive(true);
        downSpikes.transform.position = new Vector3(downPos.x, downPos.y, downPos.z);

        leftSpikes.SetActive(true);
        leftSpikes.transform.position = new Vector3(leftPos.x, leftPos.y, leftPos.z);

        yield return new WaitForSeconds(1.9f);
        downSpikes.SetActive(false);
        leftSpikes.SetActive(false);
        // The down spikes go back to their start from the stored position, while the left spikes
        // read their current position and move 3 back.
        downPos.y -= 3;
        leftPos = leftSpikes.transform.position;
        leftPos.x -= 3;
        downSpikes.transform.position = new Vector3(downPos.x, downPos.y, downPos.z);
        leftSpikes.transform.position = new Vector3(leftPos.x, leftPos.y, leftPos.z);

    }

    public void ReceiveDamage()
    {
        if (!damaged)
        {
            sounds.PlayOneShot(hurt);

            // Starting from 8, the boss falls after eight hits spaced by the grace period.
            hp--;

            // Unity destroys objects at the end of the frame, so the rest of this method still
            // runs.
            if (hp == 0)
            {
                Destroy(gameObject);
                Destroy(music);
                CameraController.hold = false;
                Destroy(block1);
                Destroy(block2);
                Destroy(block3);


            }

            damaged = true;

            sprite.color = new Color(1, 0.5f, 0.5f);

            StartCoroutine(Damaged());
        }
    }

    IEnumerator Damaged()
    {
        yield return new WaitForSeconds(1.5f);

        damaged = false;
        sprite.color = Color.white;
    }


    public void OnTriggerEnter2D(Collider2D collider)
    {

        Bullet bullet = collider.gameObject.GetComponent<Bullet>();
        if (bullet && !bullet.bulletBoss)
        {
            ReceiveDamage();

        }


        // Touching the boss also damages the player character.
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {
            unit.ReceiveDamage();

        }




    }
}
