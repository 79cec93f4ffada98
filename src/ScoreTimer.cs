/*
 * Counts elapsed time into hours, minutes and seconds on a child Text while the static hammerTime
 * flag is set. StopScore clears the flag and records the score as whole seconds since the level
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTimer : MonoBehaviour
{

    public Text scoreTimer;
    public Time timer;
    public static bool hammerTime = true;

    private float seconds;
    private int minutes;
    private int hours;

    public int score;

    void Awake()
    {
        scoreTimer = GetComponentInChildren<Text>();
        // The flag is static, so it is set again here to restart counting after an earlier stop.
        hammerTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (hammerTime)
        {
            seconds += Time.deltaTime;

            // Rollover happens once a full minute has passed, keeping the fraction beyond it.
            if (seconds >= 60)
            {
                minutes += 1;
                // Subtracting 60 keeps the leftover fraction: 59.98 plus a 0.05 frame gives 0.03
                // seconds and one more minute.
                seconds -= 60;
            }

            if (minutes > 59)
            {
                hours += 1;
                minutes = 0;
            }

            scoreTimer.text = hours.ToString("N0") + ':' + minutes.ToString("N0").PadLeft(2, '0') + ':' + ((int)seconds).ToString("N0").PadLeft(2, '0');
        }
    }

    public void InitScore()
    {
        scoreTimer.text = "0:00:00";
    }

    public void StopScore()
    {
        hammerTime = false;
        score = (int)Time.timeSinceLevelLoad;
    }

    
}
