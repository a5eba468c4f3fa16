/*
 * Counts down an ad counter kept in SaveManager. When the count reaches zero or below, it fades
 * the BGM and waits until the music stops or 2.5 seconds pass. It then shows an ad and refills the
 * counter to FIntervalCountShowAd. The mode managers call CountDownAdPoint when their clear menu
 * is left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class AdvertiseManager : MonoBehaviour
{    
    public UnityAdsCoordinater FUnityAdsCoordinater;
    [SerializeField]
    private BGMPlayer FBGMPlayer;
    [SerializeField]
    int FIntervalCountShowAd = 5;
    [SerializeField]
    SaveManager m_SaveMng;

    void Start()
    {
        
    }

    //カウントを減らしていくメソッド
    //1点ずつ減らしていくが・・・
    public void CountDownAdPoint(int downPoint = 1)
    {
        //セーブデータのカウントを減らしていく
        m_SaveMng.SetAdCount(m_SaveMng.GetAdCount() - downPoint); 

        //もし減らした結果、カウントが0以下なら
        if (m_SaveMng.GetAdCount() <= 0) 
        {
            //BGM を止めて、音楽が消え切るまでに待つ
            FBGMPlayer.BGMFadeOut();
            // The coroutine is started by its name as a string, so this text must match the
            // WaitForBgmEnd method name.
            StartCoroutine("WaitForBgmEnd");
        }
    }

    //BGMを消しきるまで待つためのEnumerator
    IEnumerator WaitForBgmEnd()
    {
        float timer = 0;
        float timeLimit = 2.5f;
        // The 2.5 second limit ends the wait even if m_IsPlay never turns false.
        while (FBGMPlayer.m_IsPlay && timer < timeLimit) 
        {
            timer += Time.deltaTime;
            yield return null;
        }

        //BGMがきれたらAを再生
        PlayUnityADS();
    }


    private void PlayUnityADS()
    {
        //UnityAdsを再生し、
        FUnityAdsCoordinater.PlayAds();
        //カウントを設定されている数値までもど点
        m_SaveMng.SetAdCount(FIntervalCountShowAd);
    }

    public int GetNextAdCountDown()
    {
        return m_SaveMng.GetAdCount();
    }

    public void DebugAdCountDownQuick()
    {
        m_SaveMng.SetAdCount(0);
    }
}
