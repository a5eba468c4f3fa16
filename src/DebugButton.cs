/*
 * Debug buttons that restart the puzzle or force a clear through PuzzleManager. They do nothing
 * while no manager is assigned.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour
{
    public PuzzleManager puzzleManager;

    public void PushResetButton()
    {
        if (puzzleManager != null)
        {
            puzzleManager.RestartPuzzle();
        }
    }

    public void PushClearButton()
    {
        if (puzzleManager != null)
        {
            puzzleManager.DebugClear();
        }
    }

}
