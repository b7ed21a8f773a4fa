/*
 * Runs the main menu: Start signs into Google Play Games and applies the shared volume, buttons
 * switch between the menu, settings and credits panels, and the two play buttons load scene 1.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

    public GameObject settings;
	public GameObject credits;
	public GameObject menu;
	public Slider slider;
	public static bool load = false;
	/// <summary>
	/// True while settings is open, so Update keeps applying slider changes to the listener.
	/// </summary>
	bool check;
	public AudioSource menuMusic;

	public void Start()
	{

		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
		});
		Cursor.visible = true;
		menuMusic = GetComponent<AudioSource>();
		AudioListener.volume = Global.sound;

	}

	public void Update()
	{
		if (check)
        {
			AudioListener.volume = Global.sound;

		}
	}

    /// <summary>
    /// Menu.load tells Character.Start to place the player at the saved checkpoint instead of the
    /// scene's start.
    /// </summary>
    public void Load() {
		Cursor.visible = false;
		SceneManager.LoadScene(1);
		menuMusic.Stop();
		load = true;
		Banner.bannerV.Hide();
	}

    /// <summary>
    /// Zeroes the saved checkpoint and play time, which Character.Start reads back on load.
    /// </summary>
    public void StartGame() {
		Cursor.visible = false;
		SceneManager.LoadScene(1);
		menuMusic.Stop();


		PlayerPrefs.SetFloat("x", 0);
		PlayerPrefs.SetFloat("y", 0);
		PlayerPrefs.SetFloat("min", 0);
		PlayerPrefs.SetFloat("sec", 0);

		Banner.bannerV.Hide();
	}

	public void Settings()
	{
		settings.SetActive(true);
		menu.SetActive(false);
		slider.value = Global.sound;

		check = true;


	}

	public void Credits()
    {
		credits.SetActive(true);
		menu.SetActive(false);
	}

	public void Achivments()
    {
		Social.ShowAchievementsUI();
    }

	public void LeaderBoards()
    {
		Social.ShowLeaderboardUI();
    }


	public void ExitGame() {
		Application.Quit();
	}

	public void Back() {
		settings.SetActive(false);
		credits.SetActive(false);
		menu.SetActive(true);
		AudioListener.volume = Global.sound;
		check = false;
	}

	public void SetSound(float value)
	{
		Global.sound = value;
	}



}
