using UnityEngine;
using UnityEngine.UI;

public class UIHighScore : MonoBehaviour {

    public Text textArea;
    public SaveManager saveMng;

	// Use this for initialization
	void Start () {

        // Shows the stored text once at start; call ScoreUpdate after a new record is saved.
        textArea.text = saveMng.FHiScoreText;

	}
	
	// Update is called once per frame
	void Update () {
		


	}

    public void ScoreUpdate()
    {
        textArea.text = saveMng.FHiScoreText;
    }
}
