/*
 * Shows how many frames ran in each one-second window.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugFPS : MonoBehaviour
{
    int frameCount = 0;

    // 一秒間ごと
    float nextTime = 0.0f;
    public Text FPSText;

    void Start()
    {
        // 烽までの時間をセット
        nextTime = Time.time + 1;
    }

    void Update()
    {
        frameCount++;

        if (Time.time >= nextTime)
        {
            FPSText.text = "FPS : " + frameCount.ToString();
            // 初期化とつぎの指定を更新
            frameCount = 0;
            // Adding to nextTime rather than to Time.time keeps the windows on whole seconds from
            // the start.
            nextTime = nextTime + 1;
        }
    }
}
