/*
 * Drives a UI animator: the IsShow bool shows or hides it, triggers slide it, and each frame
 * FIsOut records whether the current state on layer 0 has the OutOfScreen tag.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

    public Animator animator;
    public bool FIsOut;
    public float animTime;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        //is OutOfScreen state
        if(animator.GetCurrentAnimatorStateInfo(0).IsTag("OutOfScreen"))
        {
            FIsOut = true;
        }
        else
        {
            FIsOut = false;
        }

    }

    public void ShowImage()
    {
        animator.SetBool("IsShow", true);
    }

    public void HideImage()
    {
        animator.SetBool("IsShow", false);
    }

    public void MoveLeft()
    {
        // A trigger stays set until a transition uses it, so a call made when no transition can
        // fire takes effect later.
        animator.SetTrigger("IsMoveLeft");
    }

    public void MoveRight()
    {
        animator.SetTrigger("IsMoveRight");
    }

    public void FinishAnim()
    {
        Debug.Log("KIMU");
    }

}
