/*
 * Toggles pause by freezing time scale and showing the pause panel; the static gameIsPused flag
 * makes Character ignore movement, jumps and shots while paused. Exit and Win return to scene 0
 * and restore normal time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {

	public GameObject pauseMenuUI;
	public static bool gameIsPused = false;
	public Slider slider;

	void Start()
	{

	}

    /// <summary>
    /// Applies slider changes to the listener live while paused.
    /// </summary>
    void Update()
    {
        if (gameIsPused)
        {
			AudioListener.volume = Global.sound;
			
		}
    }

	/// <summary>
	/// One button both pauses and resumes.
	/// </summary>
	public void CheckPause()
    {
		if (gameIsPused)
		{
			Resume();
		}
		else
		{
			Pause();
		}
	}
    

	public void Resume()
    {
		Cursor.visible = false;
		pauseMenuUI.SetActive(false);
		Time.timeScale = 1f;
		gameIsPused = false;
    }

	void Pause()
    {
		Cursor.visible = true;
		slider.value = Global.sound;
		pauseMenuUI.SetActive(true);
		Time.timeScale = 0f;
		gameIsPused = true;
    }

	public void Exit()
    {
		Cursor.visible = true;
		SceneManager.LoadScene(0);
		pauseMenuUI.SetActive(false);
		Time.timeScale = 1f;
		gameIsPused = false;
	}

	public void SetSound(float value)
	{
		Global.sound = value;
	}

	public void Win()
    {
		Cursor.visible = true;
		gameIsPused = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
	}

}
