using UnityEngine;

public class SaveManager : MonoBehaviour
{
    /// <summary>
    /// The best challenge time; while none is saved it is the longest, so any time beats it.
    /// </summary>
    public System.TimeSpan FHiScoreTime;
    public string FHiScoreText;
    private int FAdCount;

    // Loaded in Awake so the others read it in their Start.
    void Awake()
    {
        // With nothing saved the count starts at AdvertiseManager's interval.
        FAdCount = PlayerPrefs.GetInt("AdCount", 5);
        string hiScore = PlayerPrefs.GetString("HiScoreTime", "");
        if (hiScore == "")
        {
            FHiScoreTime = System.TimeSpan.MaxValue;
            FHiScoreText = "--:--:--";
        }
        else
        {
            SetHiScore(System.TimeSpan.ParseExact(hiScore, "c", null));
        }
    }

    public int GetAdCount()
    {
        return FAdCount;
    }

    public void SetAdCount(int count)
    {
        FAdCount = count;
        PlayerPrefs.SetInt("AdCount", count);
    }

    public void SaveNewHiScore(System.TimeSpan time)
    {
        PlayerPrefs.SetString("HiScoreTime", time.ToString("c"));
        SetHiScore(time);
    }

    // The text in the Timer's mm:ss:cc form.
    void SetHiScore(System.TimeSpan time)
    {
        FHiScoreTime = time;
        FHiScoreText = string.Format("{0}:{1}:{2}", time.Minutes.ToString("D2"), time.Seconds.ToString("D2"), (time.Milliseconds / 10).ToString("D2"));
    }
}
