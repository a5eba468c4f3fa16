/*
 * Sets the camera Animator's IsCameraUP bool: true moves the camera up, and false moves it back
 * down.
 */
using UnityEngine;

public class CameraAnim : MonoBehaviour
{

    public Animator cameraAnim;

    public void CameraMoveToUP()
    {
        cameraAnim.SetBool("IsCameraUP", true);
    }

    public void CameraMoveToDown()
    {
        cameraAnim.SetBool("IsCameraUP", false);
    }
}
