using UnityEngine;
using UnityEngine.UI;

public class UIAnswerImage : MonoBehaviour {

    public Image answerImageRight, answerImageCenter, answerImageLeft;

    public Sprite[] answerImageArray;
    public PuzzleDataHunger puzzleData;

	// Use this for initialization
	void Start () {
		
        // Without puzzle data the preset centre sprite is kept.
        if(puzzleData != null)
        {
            int FNextType = puzzleData.FPuzzleType;
            // FPuzzleType indexes answerImageArray directly, so the array must cover every puzzle
            // type.
            Sprite FNextImage = answerImageArray[FNextType];
            answerImageCenter.sprite = FNextImage;
        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetCurrentPuzzleImage()
    {
        if (puzzleData != null)
        {
            int FNextType = puzzleData.FPuzzleType;
            Sprite FNextImage = answerImageArray[FNextType];
            answerImageCenter.sprite = FNextImage;
        }
    }

    /// <summary>
    /// Puts the current type's image in the right slot, ahead of a move.
    /// </summary>
    public void SetNextPuzzleImage()
    {
        if(puzzleData != null)
        {
            int FNextType = puzzleData.FPuzzleType;
            Sprite FNextImage = answerImageArray[FNextType];
            answerImageRight.sprite = FNextImage;
        }
    }

    /// <summary>
    /// Puts the current type's image in the left slot, ahead of a move.
    /// </summary>
    public void SetBackPuzzleImage()
    {
        if (puzzleData != null)
        {
            int FNextType = puzzleData.FPuzzleType;
            Sprite FNextImage = answerImageArray[FNextType];
            answerImageLeft.sprite = FNextImage;
        }
    }

}
