/*
 * Runs craft mode with the same deferred state machine: handlers set FNextState, and Update runs
 * the exit actions of FNowState, then the entry actions of the new state. Left, right and next
 * step through puzzle types starting from puzzleData.FPuzzleType, wrapping at both ends. A
 * finished puzzle opens the ClearMenu, and leaving it takes one ad point from AdvertiseManager.
 */
using UnityEngine;

public class CraftModeManager : MonoBehaviour
{
    public enum GameState
    {
        None,
        TopMenu,
        PauseMenu,
        GameRuning,
        PuzzleSelection,
        ClearMenu
    }

    [SerializeField]
    [Header("Reference Class")]
    public PuzzleManager puzzleMng;
    public PuzzleDataHunger puzzleData;
    public GameManager gameMng;
    public BGMPlayer BGMPlayer;
    public AdvertiseManager FAdMng;
    [SerializeField]
    [Header("UI Controller Class")]
    public UIController HubLower;
    public UIController HubUpper;
    public UIController leftButton;
    public UIController rightButton;
    public UIController playButton;
    public UIController answer;
    public GameState FNowState;
    public GameState FNextState;

    [Header("special Controller")]
    [SerializeField]
    public GameObject hubUpperTimerObj;
    public GameObject hubUpperCountObj;
    public GameObject hubLowerPauseObj;
    public GameObject hubLowerRetryObj;
    public GameObject hubLowerPlayObj;
    /// <summary>
    /// A latch so a finished puzzle opens the ClearMenu only once while FIsEndGame stays true. It
    /// is reset when the ClearMenu is left.
    /// </summary>
    private bool FIsCleard;

    void UIDisplayInitialization()
    {
        hubUpperCountObj.SetActive(true);
        hubUpperTimerObj.SetActive(true);
        hubLowerPauseObj.SetActive(true);
        hubLowerPlayObj.SetActive(true);
        hubLowerRetryObj.SetActive(true);
    }

    void Start()
    {
        // Queues TopMenu, so the first Update builds the selected puzzle and shows the title.
        FNextState = GameState.TopMenu;
    }

    void Update()
    {
        if (puzzleMng.FIsEndGame && (FIsCleard == false))
        {
            FIsCleard = true;
            FNextState = GameState.ClearMenu;
        }
        if (FNextState != GameState.None)
        {
            switch (FNowState)
            {
                case GameState.GameRuning:
                    CloseGameMenu();
                    break;
                case GameState.PuzzleSelection:
                    ClosePuzzleSelectMenu();
                    break;
                case GameState.TopMenu:
                    break;
                // Each craft clear takes one point, so with the default interval of 5, an ad
                // follows every fifth clear.
                case GameState.ClearMenu:
                    CloseClearMenu();

                    FAdMng.CountDownAdPoint(1);
                    //もろもろフラグをもどして次へ・・・
                    FIsCleard = false;
                    break;
            }
            switch (FNextState)
            {
                // The puzzle is started on entering GameRuning, both from selection and when play
                // is pressed after a pause.
                case GameState.GameRuning:
                    OpenGameMenu();
                    puzzleMng.StartPuzzle();
                    this.BGMPlayer.ChangeToBGM(1);
                    break;
                case GameState.PuzzleSelection:
                    OpenPuzzleSelectMenu();
                    this.BGMPlayer.ChangeToBGM(0);
                    break;
                // Rebuilds the puzzle of puzzleData.FPuzzleType before GameManager shows the
                // title, so the selection is ready on return.
                case GameState.TopMenu:
                    puzzleMng.CleanUpCurrentPuzzleData();
                    puzzleMng.SetUpPuzzleFromType(puzzleData.FPuzzleType);
                    gameMng.BackToTitleMenu();
                    this.BGMPlayer.ChangeToBGM(0);
                    BackToTopMenu();
                    break;
                case GameState.ClearMenu:
                    Debug.Log("Clear");
                    OpenClearMenu();
                    break;
            }
            FNowState = FNextState;
            FNextState = GameState.None;
        }
    }

    /// <summary>
    /// Craft mode keeps no score, so the counter and timer are hidden, while left and right are
    /// shown for browsing types.
    /// </summary>
    void OpenPuzzleSelectMenu()
    {
        UIDisplayInitialization();
        hubUpperCountObj.SetActive(false);
        hubUpperTimerObj.SetActive(false);

        HubUpper.ShowImage();
        playButton.ShowImage();
        leftButton.ShowImage();
        rightButton.ShowImage();
        answer.ShowImage();
    }

    void ClosePuzzleSelectMenu()
    {
        playButton.HideImage();
        leftButton.HideImage();
        rightButton.HideImage();
    }

    void CloseGameMenu()
    {
        HubLower.HideImage();
    }

    void OpenGameMenu()
    {
        hubLowerPauseObj.SetActive(true);
        hubLowerRetryObj.SetActive(true);
        hubLowerPlayObj.SetActive(false);
        HubLower.ShowImage();
    }

    void OpenClearMenu()
    {
        //操作UIをかくし、Clear VIewをだす・・・
        hubLowerPlayObj.SetActive(true);
        hubLowerRetryObj.SetActive(false);
        hubLowerPauseObj.SetActive(false);
        HubLower.ShowImage();
    }

    /// <summary>
    /// Only the play object is switched off here. The entry actions of the next state set up the
    /// rest of the lower HUD.
    /// </summary>
    void CloseClearMenu()
    {
        hubLowerPlayObj.SetActive(false);
    }
    void BackToTopMenu()
    {
        HubLower.HideImage();
        HubUpper.HideImage();
        playButton.HideImage();
        leftButton.HideImage();
        rightButton.HideImage();
        answer.HideImage();
    }

    //プレイのUIのボタンを押して勝負へ・・・
    //ちょいと修正・・・
    //タイトルメニューからはとばないように・・・
    public void PushPlayButton()
    {
        FNextState = GameState.GameRuning;
        puzzleMng.ReleasePause();
    }

    public void PushBackButton()
    {
        FNextState = GameState.TopMenu;
    }

    public void PushPauseButton()
    {
        FNextState = GameState.PuzzleSelection;
        //ポーズの間は開始したパズルを止める・・・
        puzzleMng.StartPause();
    }

    /// <summary>
    /// Moves to the following type and starts it at once, skipping selection. For example, with 3
    /// types, type 2 gives 3, which is past 2, so it wraps to 0.
    /// </summary>
    public void PushNextButton()
    {
        //パズルのゲームモード状態に切り替え・・・
        FNextState = GameState.GameRuning;
        //べつのパズルを作り出して次の処理へ・・・
        puzzleMng.CleanUpCurrentPuzzleData();
        int next = puzzleData.FPuzzleType + 1;
        if (next > puzzleData.FPuzzleTypeNum - 1)
        {
            next = 0;
        }
        puzzleMng.SetUpPuzzleFromType(next);
        //カーソルを移動させるゲームだと、カーソルも移動させる・・・
        //周期で移動するので・・・
        answer.MoveRight();
        puzzleMng.StartPuzzle();
    }

    /// <summary>
    /// Browses forward during selection without starting the puzzle, using the same wrap as
    /// PushNextButton.
    /// </summary>
    public void PushRightButton()
    {
        puzzleMng.CleanUpCurrentPuzzleData();
        int current = puzzleData.FPuzzleType + 1;
        if (current > puzzleData.FPuzzleTypeNum - 1)
        {
            current = 0;
        }
        puzzleMng.SetUpPuzzleFromType(current);
        //カーソルを移動させるゲームだと、カーソルも移動させる・・・
        //周期で移動するので・・・
        answer.MoveRight();
    }

    //付属のボタン押した
    public void PushLeftButton()
    {
        // Steps back one type. For example, type 0 gives -1, which wraps to FPuzzleTypeNum - 1.
        puzzleMng.CleanUpCurrentPuzzleData();
        //新しいパズルを作り・・・
        int current = puzzleData.FPuzzleType - 1;
        if (current < 0)
        {
            current = puzzleData.FPuzzleTypeNum - 1;
        }
        puzzleMng.SetUpPuzzleFromType(current);
        //カーソルを移動させるゲームだと、カーソルも移動させる・・・
        //周期で移動するので・・・
        answer.MoveLeft();
    }

    /// <summary>
    /// Rebuilds the same type and restarts it without changing state.
    /// </summary>
    public void PushResetPuzzle()
    {
        puzzleMng.CleanUpCurrentPuzzleData();
        //新しいパズルを作り・・・
        puzzleMng.SetUpPuzzleFromType(puzzleData.FPuzzleType);
        puzzleMng.StartPuzzle();
    }
}
