using UnityEngine;

/// <summary>
/// The level clock: it runs from the Start line until the finish, in scaled time so that a pause
/// stops it.
/// </summary>
public class TimerDown : MonoBehaviour
{
    public static TimerDown Instance { get; set; }

    // The level's time for three stars, by LevelID, as the garage's star panel promises them.
    public int[] timerList = new int[] { 50, 60, 80, 60, 70, 60, 80, 60, 70, 80, 60, 70, 90, 65, 75 };
    public float limit_seconds;
    public int minutes;
    public float seconds;

    void Awake()
    {
        Instance = this;
        limit_seconds = timerList[PlayerPrefs.GetInt("LevelID", 0)];
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("gameStart", 0) == 1 && PlayerPrefs.GetInt("time_stop", 0) == 0)
        {
            seconds += Time.deltaTime;
            if (seconds >= 60)
            {
                seconds -= 60;
                minutes++;
            }
        }
    }
}
