using UnityEngine;

public class PuzzleDataHunger : MonoBehaviour
{
    /// <summary>
    /// The type on the board; PuzzleManager.SetUpPuzzleFromType sets it.
    /// </summary>
    public int FPuzzleType;

    /// <summary>
    /// The side of each type's square board, one entry a type.
    /// </summary>
    public int[] FPuzzleSize = { 3, 3, 4, 4, 5, 5 };

    public int FPuzzleTypeNum
    {
        get { return FPuzzleSize.Length; }
    }
}
