/*
 * Each frame, writes InputTouchDragManager's latest touch position, its touching flag and its drag
 * distance into the text. It only reads those fields and changes no input state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugTouchPos : MonoBehaviour {
    [SerializeField]
    private Text				    m_TextArea;										// 文字出力用
    [SerializeField]
    private InputTouchDragManager m_InputTouchDragMng;

	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        m_TextArea.text = string.Format("TouchPos:{0} IsTouch]{1} TouchDist:{2} ", 
                                        m_InputTouchDragMng.FLatestTouchPos, 
                                        m_InputTouchDragMng.FIsTouching, 
                                         m_InputTouchDragMng.FInputDist);
	}
}
