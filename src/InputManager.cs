/*
 * Tracks a mouse or single-touch drag in viewport coordinates. Each held frame updates the
 * direction moved since the last frame, the distance from the press point, the distance moved this
 * frame, the hold time and a four-way direction string. Releasing resets every value, with
 * FDirection set to "NONE".
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public Vector3 FInputDir;
    public float FInputDist;
    public string FDirection;
    private Vector3 FTouchStartPos;
    public bool FIsTouching;
    public Camera cameraCommpornent;
    public float FInputDistDelta;
    private Vector3 FLastTouchPos;
    private float FTouchTimer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // The !FIsTouching check keeps the start point from being replaced while a drag is under
        // way.
        if (Input.GetMouseButtonDown(0) && !FIsTouching)
        {
            FTouchStartPos = Input.mousePosition;
            FTouchStartPos = cameraCommpornent.ScreenToViewportPoint(FTouchStartPos);
            FLastTouchPos = FTouchStartPos;
            FIsTouching = true;
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 touchPos = Input.mousePosition;
            touchPos = cameraCommpornent.ScreenToViewportPoint(touchPos);
            if (FIsTouching)
            {
                // FInputDir is the unit direction of this frame's movement, not of the whole drag,
                // so it follows turns.
                FInputDir = (touchPos - FLastTouchPos).normalized;
                FInputDist = (touchPos - FTouchStartPos).magnitude;
                FDirection = ChangeToDirectionFromInput(FInputDir);
                FInputDistDelta = (FLastTouchPos - touchPos).magnitude;
                FLastTouchPos = touchPos;
                FTouchTimer += Time.deltaTime;
            }
        }
        else
        {
            FInputDir = Vector3.zero;
            FInputDist = 0;
            FIsTouching = false;
            FDirection = "NONE";
            FLastTouchPos = Vector3.zero;
            FInputDistDelta = 0;
            FTouchTimer = 0;
        }
    }

    /// <summary>
    /// Sorts the direction by its angle to up: up to 45 degrees is UP, above 135 is DOWN, and in
    /// between the sign of x picks RIGHT or LEFT. For example, (1, 0.2) is about 79 degrees, so it
    /// gives RIGHT.
    /// </summary>
    string ChangeToDirectionFromInput(Vector3 inputDir)
    {
        float angleToUp = Vector3.Angle(Vector3.up, inputDir);
        string direction = "NONE";
        if (angleToUp <= 45)
        {
            direction = "UP";
        }
        else if (angleToUp <= 135 && angleToUp > 45)
        {
            if (inputDir.x > 0)
            {
                direction = "RIGHT";
            }
            else
            {
                direction = "LEFT";
            }
        }
        else if (angleToUp <= 180 && angleToUp > 135)
        {
            direction = "DOWN";
        }
        return direction;
    }
}
