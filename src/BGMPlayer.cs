/*
 * Plays background music through one AudioSource and switches tracks with a volume fade.
 * ChangeToBGM picks a target index, cancels any running switch and starts StartFadeOutIn. That
 * coroutine fades to zero over m_DefaultFadeTime, swaps the clip through PlayBGM, then fades back
 * to full volume. SmoothVolumeChanger performs each fade and sets m_IsPlay when a fade ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMPlayer : MonoBehaviour {
    public AudioSource m_BGMAudioSource;
    [SerializeField]
    private AudioClip[] m_BGMData;

    [SerializeField]
    private float m_DefaultFadeTime = 2f;
    /// <summary>
    /// Index into m_BGMData of the clip last set by PlayBGM; it starts at 0 because Start plays
    /// track 0.
    /// </summary>
    private int m_CurrentBGMIndex = 0;
    private Coroutine m_VolumeFadeInOutCor;
    /// <summary>
    /// Set true when a fade to a nonzero volume finishes and false when a fade to zero finishes.
    /// </summary>
    public bool m_IsPlay = false;
    void Start() {
        PlayBGM();
    }
    private void SetBGMVolume(float value) {
        this.m_BGMAudioSource.volume = value;
    }

    public void VolumeDown() {
        SetBGMVolume(0.5f);
    }

    public void VolumeUp() {
        SetBGMVolume(1f);
    }

    [ContextMenu("BGM fade Out In")]
    public void ChangeToBGM(int BGMType = 1) {
        int targetBGMIndex = 0;
        // Type 0 targets track 0; any other value picks a random track from 1 to 3, so m_BGMData
        // needs at least four clips.
        if(BGMType != 0) {
            // 이 로직은 위험해.

            targetBGMIndex = Random.Range(1, 4); // [1,3]
            // 지금 플레이 중인 BGM 넘버는 제외 시켜야 해.
            int breakCount = 0;
            while (targetBGMIndex == this.m_CurrentBGMIndex) {
                breakCount++;
                // After ten redraws that match the current track the loop gives up, and the
                // equality check below then returns without switching.
                if(breakCount >= 10) {
                    Debug.Log("Break: Count Over");
                    break;
                }
                targetBGMIndex = Random.Range(1, 4); // [1,3]
            }
        }

        if(m_CurrentBGMIndex == targetBGMIndex) {
           // Out In 동안 플레이 되는 BGM과 같은 BGM일 경우
            return;
        }
        
        // Stopping the earlier switch keeps two pending switches from each swapping the clip
        // later.
        if(m_VolumeFadeInOutCor != null) {
            StopCoroutine(this.m_VolumeFadeInOutCor);
        }
        m_VolumeFadeInOutCor = StartCoroutine(StartFadeOutIn(targetBGMIndex));
    }

    private System.Collections.IEnumerator StartFadeOutIn(int targetBGMIndexNum = 0) {
        BGMFadeOut();
        yield return new WaitForSeconds(this.m_DefaultFadeTime);
        PlayBGM(targetBGMIndexNum);
        BGMFadeIn();
        yield return new WaitForSeconds(this.m_DefaultFadeTime);
        m_VolumeFadeInOutCor = null;
    }

    private void PlayBGM(int targetBGMIndex = 0) {
        m_CurrentBGMIndex = targetBGMIndex;
        this.m_BGMAudioSource.Stop();
        this.m_BGMAudioSource.clip = m_BGMData[targetBGMIndex];
        this.m_BGMAudioSource.Play();
    }

    public void BGMFadeOut() {
        StartCoroutine(SmoothVolumeChanger(0f, this.m_DefaultFadeTime));
    }
    private void BGMFadeIn() {
        StartCoroutine(SmoothVolumeChanger(1f, this.m_DefaultFadeTime));
    }

    private System.Collections.IEnumerator SmoothVolumeChanger(float endValue, float endTime = 1f) {
        float timer = 0f;
        float step = 0f;
        float startVolume = this.m_BGMAudioSource.volume;
        while (true) {
            timer += Time.deltaTime;
            // step is the elapsed fraction of the fade, e.g. 1 second into a 2 second fade gives
            // 0.5; Lerp clamps it, so the last frame lands exactly on endValue.
            step = timer / endTime;
            float volume = Mathf.Lerp(startVolume, endValue, step);
            this.m_BGMAudioSource.volume = volume;
            if (step >= 1f) {
                if (endValue == 0f) {
                    m_IsPlay = false;
                } else {
                    m_IsPlay = true;
                }
                break;
            }
            yield return null;
        }
    }

    [ContextMenu("Change BGMA")]
    private void TestBGMA() {
        ChangeToBGM(0);
    }
    [ContextMenu("Change BGMB")]
    private void TestBGMB() {
        ChangeToBGM(1);
    }
}
