using UnityEngine;
using UnityEngine.UI;

public class ScoreTimer : MonoBehaviour
{

    public Text scoreTimer;
    public Time timer;
    /// <summary>
    /// Static so other objects can stop the clock; reset in Awake because statics survive scene
    /// reloads.
    /// </summary>
    public static bool hammerTime = true;

    private float seconds;
    private int minutes;
    private int hours;

    public int score;

    void Awake()
    {
        scoreTimer = GetComponentInChildren<Text>();
        hammerTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (hammerTime == true)
        {
            seconds += Time.deltaTime;

            // Rollover happens once past 59, and any fraction beyond is discarded, so each
            // displayed minute lasts slightly over 59 seconds.
            if (seconds > 59)
            {
                minutes += 1;
                seconds = 0;
            }

            if (minutes > 59)
            {
                hours += 1;
                minutes = 0;
            }

            scoreTimer.text = hours.ToString("N0") + ':' + minutes.ToString("N0").PadLeft(2, '0') + ':' + seconds.ToString("N0").PadLeft(2, '0');
        }
    }

    public void InitScore()
    {
        scoreTimer.text = "0:00:0";
    }

    public void StopScore()
    {
        hammerTime = false;
        // Score is whole seconds since the level loaded, not the displayed clock value.
        score = (int)Time.timeSinceLevelLoad;
    }

    
}
