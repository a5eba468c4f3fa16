/*
 * Fades a full-screen image every frame: while m_IsSceneStarting is true, its alpha eases toward 0
 * and the image is then hidden; otherwise it is shown again and eases toward 1. Both directions
 * keep the image's own RGB, which is cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFadeInOut : MonoBehaviour {

    public Image m_FadeBoardImage;
    public float m_FadeSpeed = 5f;
    public bool m_IsSceneStarting = true;
    public bool m_IsFinishFade;
    private Color m_FadeColor;


    private void Awake()
    {
        m_FadeColor = m_FadeBoardImage.color;
        m_FadeBoardImage.enabled = true;
    }


    private void Start()
    {

    }

    private void Update()
    {

        // フェードが終わったらフラグをOFFに
        if (m_IsFinishFade)
        {
            m_IsFinishFade = false;
        }

        if (m_IsSceneStarting)
        {
            StartScene();
        }
        else
        {
            EndScene();
        }

    }

    private void FadeToClear()
    {
        m_FadeColor.a = 0f;
        // The Lerp factor speed × deltaTime moves alpha by a fixed share of the remaining gap each
        // frame (5 × 0.016 is about 8%), so alpha only nears its target and the threshold checks
        // snap it there.
        m_FadeBoardImage.color = Color.Lerp(m_FadeBoardImage.color, m_FadeColor, m_FadeSpeed * Time.deltaTime);
    }


    private void FadeToBlack()
    {
        m_FadeColor.a = 1f;
        m_FadeBoardImage.color = Color.Lerp(m_FadeBoardImage.color, m_FadeColor, m_FadeSpeed * Time.deltaTime);
    }


    private void StartScene()
    {
        FadeToClear();

        if (m_FadeBoardImage.color.a < 0.02f)
        {
            m_FadeBoardImage.color = m_FadeColor;
            m_FadeBoardImage.enabled = false;

            // Once a fade is done, this check keeps passing, so m_IsFinishFade is cleared and set
            // again within every later Update.
            m_IsFinishFade = true;

        }
    }

    public void EndScene()
    {
        if (!m_FadeBoardImage.enabled)
        {
            m_FadeBoardImage.enabled = true;
        }

        FadeToBlack();

        if (m_FadeBoardImage.color.a >= 0.98f)
        {
            m_FadeColor.a = 1f;
            m_FadeBoardImage.color = m_FadeColor;

            m_IsFinishFade = true;
        }
    }
}
