/*
 * Runs a challenge timer: while the challenge mode manager reports the timer on, elapsed time
 * builds up and is shown as mm:ss:cc. When the manager reports a clear, that time is compared once
 * with the saved best. An equal or lower time is saved, the record effect is flagged and a
 * blinking board coroutine runs. FIsChecked is cleared whenever the timer runs again, so the next
 * clear is checked too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public float FGameTime;
    public Text UITimerText;
    public PuzzleManager puzzleMng;
    public float FSeconds, FSeconds110, FMinutes;
    public ChallengeModeManager challengeModeMng;
    public System.TimeSpan FScoreTime;
    public SaveManager saveMng;
    public PuzzleNewrecord newRecordEffect;
    public GameObject newBoardObj;
    private bool FIsChecked = false;
    int counter = 0;
    // Use this for initialization
    void Start()
    {
        FScoreTime = System.TimeSpan.Zero;
    }

    // Update is called once per frame
    void Update()
    {

        // タイマーを動かせる状態かどうか
        if (challengeModeMng.FTimerOn)
        {
            FIsChecked = false;
            FGameTime += Time.deltaTime;
            FScoreTime = System.TimeSpan.FromSeconds(FGameTime);
            ShowTime(FScoreTime);

        }

        // FIsChecked makes the record check run once per clear rather than every frame.
        if (challengeModeMng.FIsCleard && !FIsChecked)
        {
            FIsChecked = true;
            CheckNewRecord();
        }

    }

    private void ShowTime(System.TimeSpan showTime)
    {
        string s0 = showTime.Minutes.ToString().PadLeft(2, '0');
        string s1 = showTime.Seconds.ToString().PadLeft(2, '0');
        // Milliseconds / 10 gives hundredths, so 83.456 s shows as 01:23:45; TimeSpan.Minutes
        // drops whole hours, so 61 minutes shows as 01.
        string s2 = (showTime.Milliseconds / 10).ToString("D2");

        string s = string.Format("{0}:{1}:{2}", s0, s1, s2);

        UITimerText.text = s;
        UITimerText.enabled = true;//isActive

    }

    public void ResetTimer()
    {
        ShowTime(System.TimeSpan.Zero);
        FGameTime = 0f;
    }

    public void CheckNewRecord()
    {
        double FTreasuredMil = saveMng.FHiScoreTime.TotalMilliseconds;
        double FCurrentMil = FScoreTime.TotalMilliseconds;
        // Ties count as a new record, because an equal time also passes >=.
        if(FTreasuredMil >= FCurrentMil)
        {
            Debug.Log("New Record");
            saveMng.SaveNewHiScore(FScoreTime);

            newRecordEffect.IsStartEffect = true;
            // It is started by name so that HideNewBoard can stop it with StopCoroutine and the
            // same string.
            StartCoroutine("NewObjAnim");

        }
    }

    // Flash "New Record" Object animation
    IEnumerator NewObjAnim()
    {
        // The new record display timings after the puzzle was cleared
        yield return new WaitForSeconds(0.6f);
        newBoardObj.SetActive(true);

        float blinkTime = 0.13f;

        // Reset for each record, so every record blinks nine times.
        counter = 0;
        while (true)
        {
            counter += 1;
            // The counter reaches 10 on the tenth pass, so the board turns off and on nine times,
            // about 2.3 s at 0.13 s per half.
            if(counter >= 10)
            {
                yield break;
            }
            newBoardObj.SetActive(false);
            yield return new WaitForSeconds(blinkTime);
            newBoardObj.SetActive(true);
            yield return new WaitForSeconds(blinkTime);
 
        }
    }

    public void HideNewBoard()
    {
        StopCoroutine("NewObjAnim");
        newBoardObj.SetActive(false);
    }

    public void DisableTimer()
    {
        this.gameObject.SetActive(false);
    }

    public void EnableTimer()
    {
        this.gameObject.SetActive(true);
    }

}
