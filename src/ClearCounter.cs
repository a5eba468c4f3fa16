/*
 * Shows a clear count as a sprite picked by index from FNumberSprite, starting at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearCounter : MonoBehaviour {

    [SerializeField]
    public Sprite[] FNumberSprite = new Sprite[7];
    [SerializeField]
    public Image countImage;

	// Use this for initialization
	void Start () {

        ShowCount(0);

	}

    public void ShowCount(int countNum)
    {

            // A negative count, or one at or past the array length (7 by default), leaves the
            // current sprite as it is.
            if (countNum >= 0 && countNum < FNumberSprite.Length)
            {
                countImage.sprite = FNumberSprite[countNum];
            }
    }

    public void ResetCount()
    {
        ShowCount(0);
    }
	
}
