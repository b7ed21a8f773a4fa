/*
 * When a Character touches this trigger, reads the stored minutes and seconds from PlayerPrefs,
 * reports the total as milliseconds to a leaderboard and marks achievements complete by time
 * thresholds. It also shows the win UI, flags the game as paused and freezes time.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Bob : MonoBehaviour
{
    public GameObject winUI;
    public Text gameTime;

    const string achiv2 = "CgkIkra2pMAUEAIQAg";
    const string achiv3 = "CgkIkra2pMAUEAIQBA";
    const string achiv4 = "CgkIkra2pMAUEAIQBQ";
    const string achiv5 = "CgkIkra2pMAUEAIQAw";

    const string leaderboard = "CgkIkra2pMAUEAIQBg";

    private long milsec;


    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {
            // Example: min 3 and sec 25.5 give (180 + 25.5) * 1000 = 205500.
            milsec = Convert.ToInt64((PlayerPrefs.GetFloat("min") * 60 + PlayerPrefs.GetFloat("sec")) * 1000);

            Social.ReportScore(milsec, leaderboard, success => { });
            Social.ReportProgress(achiv5, 100.0, success => { });
            PauseMenu.gameIsPused = true;
            Cursor.visible = true;
            winUI.SetActive(true);
            // A time scale of zero stops time-scaled updates while the win UI is shown.
            Time.timeScale = 0f;
            // Both floats use default ToString, so seconds are not zero-padded.
            gameTime.text = "Время: " + PlayerPrefs.GetFloat("min").ToString() + ":" + PlayerPrefs.GetFloat("sec").ToString();
            // The thresholds overlap: a run under 4 minutes reports all three achievements, and
            // one of 5 minutes reports only achiv3 and achiv4.
            if (PlayerPrefs.GetFloat("min") < 4)
            {
                Social.ReportProgress(achiv2, 100.0, success => { });
            }
            if (PlayerPrefs.GetFloat("min") < 6)
            {
                Social.ReportProgress(achiv3, 100.0, success => { });
            }

            if (PlayerPrefs.GetFloat("min") < 8)
            {
                Social.ReportProgress(achiv4, 100.0, success => { });
            }
        }
    }
}
