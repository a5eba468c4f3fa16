/*
 * Turns the first touch on Android or iPhone, or the left mouse button elsewhere, into a drag
 * direction and distance. A press stores a reference point. Each held frame measures the vector
 * from that point to the current position and names its direction (UP, RIGHT, LEFT or DOWN). The
 * reference point follows the pointer every 0.15 seconds, and releasing resets everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputTouchDragManager : MonoBehaviour {
  public bool FIsTouching;
  public Vector3 FInputDir;
  public string FinputDirString;
  public bool FIsDraging;
  public float FInputDist;
  public Vector3 FLatestTouchPos;

  private float FTouchingTime;
  private bool FIsSmartPhone;

  [SerializeField] Image DebugImage, DebugImage2;

  void Awake () {
    // Every other platform, the editor included, takes the mouse branch.
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
      FIsSmartPhone = true;
    }
  }

  void Update () {
    Vector3 inputPos = Vector3.zero;

    if (FIsSmartPhone) { //スマホの場合タッチを検知して移動させる
      if(Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)){
        Application.Quit();
        return;
      }

      if (Input.touchCount > 0) {
        Touch t = Input.GetTouch(0);
        // Viewport coordinates run from 0 to 1 across the screen, so the distances below are
        // fractions of the screen.
        inputPos = Camera.main.ScreenToViewportPoint(t.position);
        if (t.phase == TouchPhase.Began && !FIsTouching) { //指が画面と触れた場合と（ドラッグ機能）
          FirstTouch(inputPos);
        }

        if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary) {
          Touching(inputPos);
        }
        else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { //指が離れた場合
          ReleaseFinger();
        }
        else {
        }
      }
    }
    else { //スマホ以外はマウス
      inputPos = Camera.main.ScreenToViewportPoint (Input.mousePosition);
      if (Input.GetMouseButtonDown (0) && !FIsTouching) {//一度だけ入る
        FirstTouch (inputPos);
      }

      if (Input.GetMouseButton (0)) {
        Touching(inputPos);
      }
      else {
        ReleaseFinger ();
      }
    }

    DebugImage.transform.position = Camera.main.ViewportToScreenPoint(inputPos);
    DebugImage2.transform.position = Camera.main.ViewportToScreenPoint(FLatestTouchPos);
  }

  //タッチしていた指を話したとき
  void ReleaseFinger () {
    FinputDirString = "NONE";
    FInputDist = 0f;
    FTouchingTime = 0f;
    FIsTouching = false;
    FIsDraging = false;
    FInputDir = Vector3.zero;
  }

  void FirstTouch(Vector3 pos) {
    FIsTouching = true;
    FLatestTouchPos = pos;
  }

  void Touching (Vector3 pos) {
    FTouchingTime += Time.deltaTime;
    Vector3 dir = pos - FLatestTouchPos;
    FInputDist = dir.magnitude;
    FInputDir = dir.normalized;

    // Below this distance the previous direction string is kept, so tiny jitter does not flip it.
    if(FInputDist >= 0.008f){
      FinputDirString = ChangeToDirectionFromInput(FInputDir);
    }

    // Moving the reference point makes the direction follow recent motion rather than the whole
    // path since the press.
    if (FTouchingTime >= 0.15f) {//0.15秒毎に基準位置を更新する
      FLatestTouchPos = pos;

      FTouchingTime = 0f;
    }

  }

  string ChangeToDirectionFromInput (Vector3 inputDir) {
    float dirAngle = Vector3.Angle(Vector3.up, inputDir);
    string dirString = "NONE";
    // A zero vector would give an angle of 0 and read as UP without this check.
    if(inputDir.magnitude == 0f ){
      return dirString;
    }

    // The angle from up runs from 0 to 180, and x picks the side: (0.6, 0.8) gives about 37° and
    // UP, while (-1, 0) gives 90° and LEFT.
    if (dirAngle < 45) {
      dirString = "UP";
    }
    else if (dirAngle <= 135 && dirAngle >= 45) {
      if (inputDir.x > 0) dirString = "RIGHT";
      else dirString = "LEFT";
    }
    else if (dirAngle <= 180 && dirAngle > 135) {
      dirString = "DOWN";
    }

    return dirString;
  }

}
