/*
 * Plays one-shot sound effects, picking a clip by index and sending it to one of three audio
 * sources chosen by a numeric type, or to a source the caller passes in.
 */
using UnityEngine;

public class SEPlayer : MonoBehaviour {

    [SerializeField]
    public AudioSource pieceObjAudio, sound2DAudio, puzzleBaseObjAudio;
    [SerializeField]
    public AudioClip[] audioSources = new AudioClip[0];


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlaySoundOneShot(int audioType, int SoundKey)
    {
        // Type 0 plays on the 2D source, 1 on the piece source and 2 on the puzzle base source;
        // any other type plays nothing.
        switch (audioType)
        {
            case (0) : sound2DAudio.PlayOneShot(GetAudioClipFromSoundKey(SoundKey));
                break;
            case (1):
                pieceObjAudio.PlayOneShot(GetAudioClipFromSoundKey(SoundKey));
                break;
            case (2):
                puzzleBaseObjAudio.PlayOneShot(GetAudioClipFromSoundKey(SoundKey));
                break;
            default: break;

        }
    }

    AudioClip GetAudioClipFromSoundKey(int key)
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (i == key)
            {
                return audioSources[i];
            }
        }
        
        // A key outside the array, negative or too large, falls back to clip 0; with five clips,
        // key 9 plays clip 0.
        return audioSources[0];

    }

    public void PlaySoundOneShotFromAudioSource(AudioSource playAudioSource, int soundKey)
    {
        playAudioSource.PlayOneShot(GetAudioClipFromSoundKey(soundKey));
    }

}
