/*
 * Plays a short clear effect whenever isClearEffect is set. The particle system starts once, then
 * for endTime seconds the object moves along an arc of radius 0.11 around its starting local
 * position, after which the flag clears itself.
 */
using UnityEngine;

public class PuzzleFinish : MonoBehaviour 
{
    public bool isClearEffect;
    public float mSpeedAngle = 0.3f;
    private float endTime = 0.8f;
    public ParticleSystem particleSystem;
    private Vector3 origin;
    
    private float timer;

    private bool isParticleSystemRunning;

    // Use this for initialization
    void Start () 
    {
        origin = transform.localPosition;
    }
    
    // Update is called once per frame
    void Update () 
    {
        if (isClearEffect)
        {
            if (!isParticleSystemRunning)
            {
                particleSystem.Play();
                isParticleSystemRunning = true;
            }
            // At timer 0 the offset is (0, -0.11). At 0.8 seconds the angle is 0.24 rad, giving an
            // offset of about (-0.026, -0.107).
            transform.localPosition = new Vector3(- Mathf.Sin(mSpeedAngle * timer), -Mathf.Cos(mSpeedAngle * timer),0) * 0.11f + origin;
            timer += Time.deltaTime;
            if (timer >= endTime)
            {
                isClearEffect = false;
                isParticleSystemRunning = false;
                timer = 0;
            }
        }
    }
}
