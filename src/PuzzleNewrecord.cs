/*
 * Setting IsStartEffect from outside starts one new-record effect on the next Update. After
 * FStartDelay seconds, the effect plays a sound and the particle system.
 */
using UnityEngine;
using System.Collections;

public class PuzzleNewrecord : MonoBehaviour {

    public ParticleSystem newRecordParticle;

    public bool IsStartEffect;
    private float FStartDelay = 0.2f;
    public SEPlayer SEPlayer;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (IsStartEffect)
        {
            StartCoroutine ("StartNewRecordEffect");
            // Clearing the flag at once means each time it is set starts exactly one coroutine.
            IsStartEffect =false;
        }
	}

    IEnumerator StartNewRecordEffect()
    {
        yield return new WaitForSeconds(FStartDelay);
        this.SEPlayer.PlaySoundOneShot(2,0);
        newRecordParticle.Play();
    }
}
