/*
 * Sets the centre, right or left answer image to the sprite indexed by the puzzle data's
 * FPuzzleType; each setter does nothing when no puzzle data is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAnswerImage : MonoBehaviour {

    public Image answerImageRight, answerImageCenter, answerImageLeft;

    public Sprite[] answerImageArray;
    public PuzzleDataHunger puzzleData;

	// Use this for initialization
	void Start () {
		
        if(puzzleData != null)
        {
            answerImageCenter.sprite = answerImageArray[puzzleData.FPuzzleType];
        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetCurrentPuzzleImage()
    {
        if (puzzleData != null)
        {
            answerImageCenter.sprite = answerImageArray[puzzleData.FPuzzleType];
        }
    }

    public void SetNextPuzzleImage()
    {
        if(puzzleData != null)
        {
            // FPuzzleType is read at call time, so the right and left images differ from the
            // centre only if the puzzle data changed in between.
            answerImageRight.sprite = answerImageArray[puzzleData.FPuzzleType];
        }
    }

    public void SetBackPuzzleImage()
    {
        if (puzzleData != null)
        {
            answerImageLeft.sprite = answerImageArray[puzzleData.FPuzzleType];
        }
    }

}
