using UnityEngine;

public class PuzzleManager : MonoBehaviour
{
    [SerializeField]
    [Header("Reference Class")]
    public PuzzleDataHunger puzzleData;
    public InputTouchDragManager inputTouchDragMng;
    public SEPlayer SEPlayer;
    public PuzzleFinish puzzleFinish;

    public int FCurrentPuzzleTypeNum;
    public bool FIsEndGame;
    /// <summary>
    /// How many random slides StartPuzzle makes from the order.
    /// </summary>
    public int FShuffleCount = 100;

    private static readonly string[] FDirections = { "UP", "DOWN", "LEFT", "RIGHT" };
    /// <summary>
    /// The piece number in each cell, row by row from the top left; 0 is the blank.
    /// </summary>
    private int[] FBoard;
    private GameObject[] FPieceObj;
    private int FSize;
    private int FBlankCell;
    private bool FIsStarted;
    private bool FIsPause;

    /// <summary>
    /// Lays out the type's board in order, one piece a cell but the last; not started.
    /// </summary>
    public void SetUpPuzzleFromType(int puzzleType)
    {
        puzzleData.FPuzzleType = puzzleType;
        FCurrentPuzzleTypeNum = puzzleType;
        FSize = puzzleData.FPuzzleSize[puzzleType];
        FPieceObj = new GameObject[FSize * FSize];
        for (int i = 1; i < FPieceObj.Length; i++)
        {
            FPieceObj[i] = new GameObject(i.ToString());
            FPieceObj[i].transform.SetParent(transform);
        }
        SetInOrder();
        FIsStarted = false;
        FIsPause = false;
        FIsEndGame = false;
    }

    public void CleanUpCurrentPuzzleData()
    {
        if (FPieceObj != null)
        {
            for (int i = 1; i < FPieceObj.Length; i++)
            {
                Destroy(FPieceObj[i]);
            }
            FPieceObj = null;
        }
        FIsStarted = false;
        FIsEndGame = false;
    }

    /// <summary>
    /// Shuffles by random slides from the order, so the board can always be solved, and starts it.
    /// </summary>
    public void StartPuzzle()
    {
        SetInOrder();
        for (int i = 0; i < FShuffleCount; i++)
        {
            int cell = -1;
            while (cell < 0)
            {
                cell = PieceToSlide(FDirections[Random.Range(0, FDirections.Length)]);
            }
            Slide(cell);
        }
        FIsStarted = true;
        FIsPause = false;
        FIsEndGame = false;
    }

    public void StartPause()
    {
        FIsPause = true;
        FIsEndGame = false;
    }

    public void ReleasePause()
    {
        FIsPause = false;
        FIsEndGame = false;
    }

    public void RestartPuzzle()
    {
        if (IsPlaying())
        {
            StartPuzzle();
        }
    }

    public void DebugClear()
    {
        if (IsPlaying())
        {
            SetInOrder();
            CheckEnd();
        }
    }

    // One slide a drag: the drag manager clears FIsDraging when the finger is lifted.
    void Update()
    {
        if (!IsPlaying() || inputTouchDragMng.FIsDraging)
        {
            return;
        }
        int cell = PieceToSlide(inputTouchDragMng.FinputDirString);
        if (cell < 0)
        {
            return;
        }
        Slide(cell);
        inputTouchDragMng.FIsDraging = true;
        SEPlayer.PlaySoundOneShot(1, 2);
        CheckEnd();
    }

    bool IsPlaying()
    {
        return FIsStarted && !FIsPause && !FIsEndGame;
    }

    /// <summary>
    /// The cell of the piece that a slide in this direction moves into the blank: the one on the
    /// far side, so a drag to the right moves the piece left of the blank. -1 when there is none.
    /// </summary>
    int PieceToSlide(string direction)
    {
        int row = FBlankCell / FSize;
        int col = FBlankCell % FSize;
        switch (direction)
        {
            case "UP":
                row += 1;
                break;
            case "DOWN":
                row -= 1;
                break;
            case "LEFT":
                col += 1;
                break;
            case "RIGHT":
                col -= 1;
                break;
            default:
                return -1;
        }
        if (row < 0 || row >= FSize || col < 0 || col >= FSize)
        {
            return -1;
        }
        return row * FSize + col;
    }

    void Slide(int cell)
    {
        FBoard[FBlankCell] = FBoard[cell];
        FBoard[cell] = 0;
        PlacePiece(FBlankCell);
        FBlankCell = cell;
    }

    void PlacePiece(int cell)
    {
        FPieceObj[FBoard[cell]].transform.localPosition = new Vector3(cell % FSize, -(cell / FSize), 0f);
    }

    void SetInOrder()
    {
        FBoard = new int[FSize * FSize];
        for (int cell = 0; cell < FBoard.Length - 1; cell++)
        {
            FBoard[cell] = cell + 1;
            PlacePiece(cell);
        }
        FBlankCell = FBoard.Length - 1;
    }

    // Every piece back in order ends the game with the clear effect.
    void CheckEnd()
    {
        for (int cell = 0; cell < FBoard.Length - 1; cell++)
        {
            if (FBoard[cell] != cell + 1)
            {
                return;
            }
        }
        FIsEndGame = true;
        puzzleFinish.isClearEffect = true;
    }
}
