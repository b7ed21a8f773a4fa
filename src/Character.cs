/*
 * Drives the player from static flags that the on-screen buttons set and Update reads each frame
 * to move, jump and shoot, while FixedUpdate's ground probe tells Update when to reset the jump
 * count. Shots spend one of three bullets, block firing for 0.4 seconds and, once empty, start a
 * two-second reload; the Lives setter and Shoot keep LiveBar and BulletBar in step. A hit costs a
 * life, knocks the character back and grants half a second of immunity, and losing the last life
 * reloads scene 1 as a respawn. Play time is counted and written to PlayerPrefs every frame.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class Character : Unit {
	public AudioClip jump;
	public AudioClip shot;
	public AudioClip hurt;
	public AudioClip reloadSound;
	public static bool right;
	public static bool left;
	public static bool jumping;
	public static bool jumping2;
	public static bool fire;

	public Camera cam;

	[SerializeField]
	private float speed = 3f;
	[SerializeField]
	private float jumpForce = 1f;
	[SerializeField]
	public int lives = 3;
	[SerializeField]
	public int bullets = 3;
	private bool reload;

	private BulletBar bulletBar;
	private LiveBar livebar;

	/// <summary>
	/// Take-off point of the current jump; the far-off initial value keeps the 3.5-unit height test
	/// false until a jump records a real one.
	/// </summary>
	private Vector3 start = new Vector3(900.0f, 900.0f, 900.0f);

	public int Lives {
		get { return lives;}
		set {
			// Values of 4 or more are dropped, yet the bar still refreshes.
			if (value < 4) {
				lives = value;}
			livebar.Refresh(); }
	}
	public int Bullets {
		get { return bullets; }
		set { bullets = value; }
	}
	private bool isGrounded;
	private int jumps;
	private Rigidbody2D rigidbody;


	private Animator animator;
	private SpriteRenderer sprite;
	private bool onPressed;

	private Bullet bullet;
	private bool damaged;
	private bool rate;
	public static bool respawn;
	public static bool check;
	private static int dir;
	private static float sec;
	private static float min;
	private static bool fall;

	private const string achiv1 = "ACHIEVEMENT_ID_PLACEHOLDER";

	private const string gameOverAd = "AD_UNIT_ID_PLACEHOLDER";
	private InterstitialAd ad;
	/// <summary>
	/// Static, so it counts scene loads; the ad is shown on every 15th load (15, 30, ...), once it
	/// has loaded.
	/// </summary>
	private static int adCounting = 1;



	private CharState State {
		get {return (CharState)animator.GetInteger("State");}
		set {animator.SetInteger("State", (int)value);}
	}

	private void Start() {
		Debug.Log(adCounting);
		Debug.Log(adCounting % 15 == 0);

		sec = PlayerPrefs.GetFloat("sec");
		min = PlayerPrefs.GetFloat("min");

		ad = new InterstitialAd(gameOverAd);
		AdRequest request = new AdRequest.Builder().Build();
		ad.LoadAd(request);

		if (adCounting % 15 == 0)
        {
			ad.OnAdLoaded += (sender, args) => ad.Show();
		}
		adCounting++;

		cam.orthographicSize = 11.5f;
		right = false;
		left = false;
		jumping = false;
		fire = false;
		Bullets = 3;
		// A menu Load or a respawn both move the character to the checkpoint Saver stored, which
		// StartGame resets to 0,0.
		if (Menu.load) {
			Cursor.visible = false;
			transform.position = new Vector2 (PlayerPrefs.GetFloat("x"), PlayerPrefs.GetFloat("y"));
			Menu.load = false;
		}
		AudioListener.volume = Global.sound;

		if (Character.respawn)
        {
			Cursor.visible = false;
			this.transform.position = new Vector2(PlayerPrefs.GetFloat("x"), PlayerPrefs.GetFloat("y"));
			Character.respawn = false;
        }
	}


	private void OnDestroy() {
		ad.Destroy();
	}

	private void Awake() {
		livebar = FindObjectOfType<LiveBar>();
		bulletBar = FindObjectOfType<BulletBar>();
		rigidbody = GetComponent<Rigidbody2D>();
		animator = GetComponent<Animator>();
		sprite = GetComponentInChildren<SpriteRenderer>();
		bullet = Resources.Load<Bullet>("Bullet");
	}


	private void FixedUpdate() {
		CheckGround();
	}

	public void Update() {

		sec += Time.deltaTime;

		if (sec >= 60)
        {
			min++;
			PlayerPrefs.SetFloat("min", min);
			sec = 0;
        }

		PlayerPrefs.SetFloat("sec", sec);


		if (isGrounded) 
		{
			State = CharState.Idle;
			check = true;
			fall = true;
			jumps = 0;
		}
		if (right) 
		{
			RunRight();
		}
		if (left) 
		{
			RunLeft();
		}
		// With both jumps used, a new press is discarded rather than kept until landing.
		if (jumps >= 2) 
		{
			jumping = false;
			
		}
		// A press begins a held jump, recording the take-off point; onPressed keeps boosting until
		// release, a ceiling or the height limit.
		if (jumping && (jumps < 2) && !PauseMenu.gameIsPused) 
		{
			fall = false;
			jumping = false;
			onPressed = true;
			sounds.PlayOneShot(jump);
			start = rigidbody.position;

			}

        // Jump.OnPointerUp clears jumping2; setting it back means each release adds one jump and
        // ends the boost.
        if (!jumping2)
        {
			onPressed = false;
			jumps += 1;
			jumping2 = true;
		}

		// While held, vertical speed is zeroed and the impulse reapplied each frame; anything but
		// a heart, bullet, spike or stone 2.5 units overhead ends the boost.
		if (onPressed && jumps<2) {
			Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position + transform.up*2.5f, 0.4f);
			if(colliders.Length > 0 && (colliders.All(x => !x.GetComponent<Heart>()) && (colliders.All(x => !x.GetComponent<Bullet>()) && (colliders.All(x => !x.GetComponent<Spike>())
				&& (colliders.All(x => !x.GetComponent<Stone>()))))))
            {
					onPressed = false;
			}
			rigidbody.velocity = new Vector2(rigidbody.velocity.x, 0);
			rigidbody.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
		}

		// Rising 3.5 units above take-off ends the boost; jumps doubles here, so 0 stays 0 and 1
		// becomes 2.
		if (start.y + 3.5 < rigidbody.position.y && onPressed) {
			jumps += jumps;
			onPressed = false;
		}

		// Falling is capped at 25; past 6.5 sideways, horizontal speed is clamped and vertical
		// speed zeroed.
		if (rigidbody.velocity.y < -25f) {
			rigidbody.velocity = new Vector2(0f, -25f);
		}

		if (rigidbody.velocity.x < -6.5f)
        {
			rigidbody.velocity = new Vector2(-6.5f, 0);
        }

		if (rigidbody.velocity.x > 6.5f)
        {
			rigidbody.velocity = new Vector2(6.5f, 0);
        }


		// A press during reload, the 0.4 s cooldown or pause is not consumed and fires once
		// allowed, unless Reload clears it.
		if (fire == true && !this.reload && !rate && !PauseMenu.gameIsPused) {
			fire = false;
			Shoot();

		}

		// Leaving the ground after a press but before release counts one jump; walking off an edge
		// keeps fall true, leaving both jumps.
		if (!isGrounded && jumps == 0 && !fall)
        {
			jumps = 1;
        }
			
	}

	/// <summary>
	/// Moves the transform directly at speed units per second; Run shows only when grounded.
	/// </summary>
	public void RunRight() {
		if (!PauseMenu.gameIsPused) {
			Vector3 direction = transform.right * 1.0f;
			Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position + transform.right*direction.x*-0.98f + transform.up*0.5f, 0.4f);

			transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
			sprite.flipX = false;
			if (isGrounded) State = CharState.Run;
		}
	}

	public void RunLeft() {
		if (!PauseMenu.gameIsPused) {
			Vector3 direction = transform.right * -1.0f;
			Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position + transform.right * direction.x * -0.98f  + transform.up * 0.5f, 0.4f);
			transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
			sprite.flipX = true;
			if (isGrounded) State = CharState.Run;
		}
	}

	public void Respawn()
	{
		respawn = true;
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// The bullet spawns 0.9 up and 1 ahead on the facing side and flies that way; dir only picks
	/// Shoot or RunShoot.
	/// </summary>
	public void Shoot() {

		sounds.PlayOneShot(shot);

		if (right)
        {
			dir = 1;
        }
		else if (left)
        {
			dir = -1;

        }
		else
        {
			dir = 0;
        }

		Vector3 direction = transform.right * dir;

		

		Vector3 pos = transform.position;
		pos.y += 0.9f;

        if (sprite.flipX)
        {
			pos.x -= 1f;
        }
        else
        {
			pos.x += 1f;
		}

		var newBullet = Instantiate(bullet, pos, bullet.transform.rotation);
		
		newBullet.Direction = newBullet.transform.right * (sprite.flipX ? -1.0f : 1.0f);
		newBullet.BulletCharacter = true;
		newBullet.BulletBoss = false;

		if (direction == Vector3.zero) State = CharState.Shoot;
		else State = CharState.RunShoot;

		Bullets--;
		rate = true;
		StartCoroutine(Rate());
		bulletBar.Refresh();

		if (Bullets == 0) {
		reload = true;
		StartCoroutine(Reload());		
		}

		}

		IEnumerator Rate() {
		yield return new WaitForSeconds(0.4f);
		rate = false;

		}

	/// <summary>
	/// After 2 s refills three bullets and discards any press made while waiting.
	/// </summary>
	IEnumerator Reload() {
		yield return new WaitForSeconds(2f);
		reload = false;
		Bullets = 3;
		bulletBar.Refresh();
		sounds.PlayOneShot(reloadSound);
		fire = false;
	}


	/// <summary>
	/// Grounded needs at least two colliders in the 0.28 circle at the feet, none a heart, spike or
	/// bullet; otherwise the Jump animation plays.
	/// </summary>
	private void CheckGround() {
		Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position + transform.right*(-0.1f), 0.28f);
		if (colliders.Length > 1 && (colliders.All(x => !x.GetComponent<Heart>()) && colliders.All(x => !x.GetComponent<Spike>()) && colliders.All(x => !x.GetComponent<Bullet>())))
        {
			isGrounded = true;
		}
		else
		{
			isGrounded = false;
		}

		if (!isGrounded) State = CharState.Jump;
	}

	/// <summary>
	/// Hits within 0.5 s are ignored. Knockback pushes against dir, so moving right gives a 9.5
	/// push left; with no key held dir keeps its last value.
	/// </summary>
	public override void ReceiveDamage() 
	{ 
		if (!damaged)
        {
			if (right)
			{
				dir = 1;
			}

			if (left)
			{
				dir = -1;
			}

			sounds.PlayOneShot(hurt);
			Lives--;
			rigidbody.velocity = Vector2.zero;
			rigidbody.AddForce(transform.up * 9.5f, ForceMode2D.Impulse);
			rigidbody.AddForce(transform.right * -9.5f * dir, ForceMode2D.Impulse);

			
			// The deaths count rises on each final life lost; the achievement is reported once it
			// passes 49.
			if (lives == 0)
            {
				Character.respawn = true;
				SceneManager.LoadScene(1);
				PlayerPrefs.SetInt("deaths", PlayerPrefs.GetInt("deaths") + 1);

				

				if (PlayerPrefs.GetInt("deaths") > 49)
                {
					Social.ReportProgress(achiv1, 100.0f, (bool success) =>
					{
					});
				}
				
			}
			damaged = true;
			sprite.color = new Color(1f, 0.5f, 0.5f);
			StartCoroutine(Damaged());
		}
		
	}

	public override void mJump()
    {
		rigidbody.velocity = new Vector2(0, 0);
		rigidbody.AddForce(transform.up * 10f, ForceMode2D.Impulse);
	}

	private IEnumerator Damaged()
	{
		yield return new WaitForSeconds(0.5f);
		damaged = false;
		sprite.color = Color.white;
	}

	private void OnTriggerEnter2D (Collider2D collider) {
		Bullet bullet = collider.gameObject.GetComponent<Bullet>();
		if (bullet) ReceiveDamage();
	}

}
