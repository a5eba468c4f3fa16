/*
 * Writes Screen.width and Screen.height into the text at start and again every frame, so a
 * resolution change shows at once, for example "Res:Wide= 1080, Height = 1920".
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugShowScreenSize : MonoBehaviour {
    public Text texetArea;

	// Use this for initialization
	void Start () {
        int wide = Screen.width;
        int height = Screen.height;
        string text = string.Format("Res:Wide= {0}, Height = {1}", wide.ToString(), height.ToString());
        texetArea.text = text;
	}
	
	// Update is called once per frame
	void Update () {
        int wide = Screen.width;
        int height = Screen.height;
        string text = string.Format("Res:Wide= {0}, Height = {1}", wide.ToString(), height.ToString());
        texetArea.text = text;
	}
}
