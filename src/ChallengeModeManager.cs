/*
 * Runs challenge mode as a deferred state machine. Handlers and GameManager write FNextState; on
 * the next Update, the exit actions of FNowState run, then the entry actions of the new state,
 * then FNowState takes the new value and FNextState returns to None. During a run,
 * FClearPuzzleNumArray holds one flag per puzzle type. Each finished puzzle is marked cleared and
 * a random uncleared type starts at once. When every type is cleared, the ClearMenu opens, and
 * leaving it resets the timer and counter and takes 6 ad points.
 */
using UnityEngine;

public class ChallengeModeManager : MonoBehaviour
{
    /// <summary>
    /// None marks that no transition is pending.
    /// </summary>
    public enum GameState
    {
        None,
        TopMenu,
        PauseMenu,
        GameRuning,
        PuzzleSelection,
        ClearMenu
    }
    /// <summary>
    /// Type index of the puzzle being played in the run. It is taken from PuzzleManager at the
    /// start and replaced after each clear.
    /// </summary>
    private int FCurrentPuzzleIndexNum;
    /// <summary>
    /// True from StartChallengeMode until completion, TopMenu or a reset. While it is true,
    /// returning to GameRuning after a pause keeps the run's progress.
    /// </summary>
    private bool isChallengeMode;

    /// <summary>
    /// A value of 1 means that type is still to clear, and 0 means cleared. PushNextButton and
    /// PushResetPuzzle set it to null until StartChallengeMode builds it again.
    /// </summary>
    public int[] FClearPuzzleNumArray;

    [SerializeField]
    [Header("Reference Class")]
    public PuzzleManager puzzleMng;
    public PuzzleDataHunger puzzleData;
    public GameManager gameMng;
    public BGMPlayer BGMPlayer;
    public AdvertiseManager FAdMng;
    
    [SerializeField]
    [Header("UI Controller Class")]
    public UIController ModeSelect;
    public UIController HubLower;
    public UIController HubUpper;
    public UIController leftButton;
    public UIController rightButton;
    public UIController playButton;
    public UIController answer;
    public ClearCounter clearCounter;
    public Timer scoreTimer;

    public UIHighScore uiHighScore;
    /// <summary>
    /// Set to true on entering GameRuning, and to false on leaving it or on entering ClearMenu.
    /// </summary>
    public bool FTimerOn;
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
    /// A latch so that one finished puzzle is handled only once while FIsEndGame stays true. It is
    /// cleared after the next puzzle starts or when the ClearMenu is left.
    /// </summary>
    public bool FIsCleard;

    void Start()
    {
        // Queues TopMenu, so the first Update hides the play UI, rebuilds the selected puzzle and
        // shows the title.
        FNextState = GameState.TopMenu;
    }

    /// <summary>
    /// Counts the zeros and refreshes the counter display at each one, so the display ends on the
    /// total cleared. For example, [0,1,0] shows 1 then 2 and returns false, [0,0,0] returns true,
    /// and an empty array returns false.
    /// </summary>
    private bool CheckClear()
    {
        bool result = false;
        //クリアしたパズルの数
        int clearCount = 0;

        //3×3.4×4、5×5-1とクリアした数をカウントしていき
        for (int i = 0; i < FClearPuzzleNumArray.Length; i++)
        {
            //もしクリアされてて
            if (FClearPuzzleNumArray[i] == 0)
            {
                //クリア数を一つ増やし、
                clearCount += 1;
                //カウントの表示を変える
                clearCounter.ShowCount(clearCount);
                //もしクリア数がパズルの種類数以上になるとクリア判定を返す
                if (clearCount >= FClearPuzzleNumArray.Length)
                {
                    result = true;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Makes up to 100 uniform draws over the indexes and returns the first index that still holds
    /// 1. If no draw hits one, it returns -1, which is always the result once every entry is 0.
    /// </summary>
    private int SelectNextPuzzleType()
    {
        //最初に返すパズル番号は-1でおく・・・
        int nextPuzzleNum = -1;
        //100回試して
        for (int i = 0; i < 100; i++)
        {
            //乱数を拾い、その乱数の示す配列がクリアしていって１だったもの示すならば
            int RandomNum = Random.Range(0, FClearPuzzleNumArray.Length);
            if (FClearPuzzleNumArray[RandomNum] == 1)
            {
                //次のパズル番号はその乱数部分とする
                nextPuzzleNum = RandomNum;
                return nextPuzzleNum;
            }
        }
        return nextPuzzleNum;
    }

    /// <summary>
    /// The old puzzle is cleaned up before the new one is built. The new one starts without a state
    /// change, so FTimerOn stays on across puzzles.
    /// </summary>
    private void CallStartPuzzle(int puzzleNum)
    {
        //現在のパズルを崩壊させて
        puzzleMng.CleanUpCurrentPuzzleData();
        //指定された番号のパズル作って
        puzzleMng.SetUpPuzzleFromType(puzzleNum);
        //スタート！
        puzzleMng.StartPuzzle();
    }

    //操作を行う関数
    //外部から入力を伝聞して、puzzleMng内の関数で表示に伝える・・・
    void Update()
    {
        // Handles a finished puzzle during a run. It marks the puzzle's type as cleared, then
        // either opens the ClearMenu or starts the next type.
        if (puzzleMng.FIsEndGame && (FIsCleard == false))
        {
            FIsCleard = true;
            //フラグを切って・・・
            FClearPuzzleNumArray[FCurrentPuzzleIndexNum] = 0;

            // Chosen before CheckClear; when every type is cleared this is -1 and is not used.
            FCurrentPuzzleIndexNum = SelectNextPuzzleType();
            //今クリアして位置配列の状態チェックしてクリアかどうかを分析
            bool isClear = CheckClear();

            //もしクリアしてたらオ達成の表示をさせる
            if (isClear)
            {
                //挑戦クリアのUI展開と
                FNextState = GameState.ClearMenu;
                //フラグのリセットや・・・
                isChallengeMode = false;
            }
            else
            {
                //IndexNumはとる！
                CallStartPuzzle(FCurrentPuzzleIndexNum);
                // The latch is released only after the next puzzle is set up, so that puzzle's own
                // finish can be detected.
                FIsCleard = false;
            }
        }
        if (FNextState != GameState.None)
        {
            switch (FNowState)
            {
                case GameState.GameRuning:
                    FTimerOn = false;
                    CloseGameMenu();
                    break;
                case GameState.PuzzleSelection:
                    ClosePuzzleSelectMenu();
                    break;
                case GameState.TopMenu:
                    uiHighScore.ScoreUpdate();
                    break;
                // Leaving the clear screen takes 6 ad points at once. For example, a saved count
                // of 5 drops to -1, so AdvertiseManager starts its ad sequence.
                case GameState.ClearMenu:
                    scoreTimer.ResetTimer();
                    clearCounter.ResetCount();
                    uiHighScore.ScoreUpdate();
                    scoreTimer.HideNewBoard();
                    //クリア状態を解除して
                    //カウントを減らしていく
                    FAdMng.CountDownAdPoint(6);
                    //もろもろフラグをもどして次へ・・・
                    FIsCleard = false;
                    break;
            }
            switch (FNextState)
            {
                // StartChallengeMode does nothing while a run is active, so resuming from puzzle
                // selection keeps the cleared flags.
                case GameState.GameRuning:
                    FTimerOn = true;
                    StartChallengeMode();
                    OpenGameMenu();
                    this.BGMPlayer.ChangeToBGM(1);
                    break;
                case GameState.PuzzleSelection:
                    OpenPuzzleSelectMenu();
                    this.BGMPlayer.ChangeToBGM(0);
                    break;
                // A full reset: it rebuilds the puzzle of puzzleData.FPuzzleType, clears the timer
                // and counter, returns GameManager to the title and ends any run.
                case GameState.TopMenu:
                    BackToTopMenu();
                    puzzleMng.CleanUpCurrentPuzzleData();
                    puzzleMng.SetUpPuzzleFromType(puzzleData.FPuzzleType);
                    scoreTimer.ResetTimer();
                    clearCounter.ResetCount();
                    gameMng.BackToTitleMenu();
                    this.BGMPlayer.ChangeToBGM(0);
                    isChallengeMode = false;
                    break;

                case GameState.ClearMenu:
                    FTimerOn = false;
                    OpenClearMenu();
                    break;
            }
            FNowState = FNextState;
            FNextState = GameState.None;
        }
    }

    void UIDisplayInitialization()
    {
        hubUpperCountObj.SetActive(true);
        hubUpperTimerObj.SetActive(true);
        hubLowerPauseObj.SetActive(true);
        hubLowerPlayObj.SetActive(true);
        hubLowerRetryObj.SetActive(true);
    }

    /// <summary>
    /// Selection keeps the counter, timer and retry visible but hides the lower HUD's pause and
    /// play objects. Left and right stay hidden in this mode.
    /// </summary>
    void OpenPuzzleSelectMenu()
    {
        UIDisplayInitialization();

        hubUpperCountObj.SetActive(true);
        hubUpperTimerObj.SetActive(true);
        hubLowerPauseObj.SetActive(false);
        hubLowerPlayObj.SetActive(false);

        HubUpper.ShowImage();
        playButton.ShowImage();
        HubLower.ShowImage();
        answer.ShowImage();
    }

    void ClosePuzzleSelectMenu()
    {
        playButton.HideImage();
        leftButton.HideImage();
        rightButton.HideImage();
    }

    void OpenGameMenu()
    {
        hubLowerPauseObj.SetActive(true);
        hubLowerRetryObj.SetActive(true);
        hubLowerPlayObj.SetActive(false);
        HubLower.ShowImage();
    }

    void CloseGameMenu()
    {
        HubLower.HideImage();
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

    void OpenClearMenu()
    {
        //操作UIをかくし
        HubLower.ShowImage();
        hubLowerRetryObj.SetActive(false);
        hubLowerPauseObj.SetActive(false);
        hubLowerPlayObj.SetActive(true);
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
        puzzleMng.StartPause();
    }

    /// <summary>
    /// Drops the flags and builds a random type in the range [0, FPuzzleTypeNum). After a completed
    /// run, isChallengeMode is already false, so the next GameRuning builds fresh flags.
    /// </summary>
    public void PushNextButton()
    {
        //一度チャレンジをリセットして
        FClearPuzzleNumArray = null;
        //今のパズルを崩して
        puzzleMng.CleanUpCurrentPuzzleData();

        //新しいパズルを作り・・・
        int puzzleNum = Random.Range(0, puzzleData.FPuzzleTypeNum);
        puzzleMng.SetUpPuzzleFromType(puzzleNum);
        //カーソル位置を戻して・・・
        answer.MoveLeft();
        //パズル選択中へ・・・
        FNextState = GameState.PuzzleSelection;
    }

    //押した状態・・・
    public void PushRightButton()
    {
    }

    //付属のボタン押した
    public void PushLeftButton()
    {
    }

    /// <summary>
    /// Abandons the run: the timer, counter, flags and isChallengeMode are all reset, so the next
    /// GameRuning begins a new run.
    /// </summary>
    public void PushResetPuzzle()
    {
        //時間などを殺してから
        scoreTimer.ResetTimer();
        clearCounter.ResetCount();
        //クリアフラグを殺し・・・
        FClearPuzzleNumArray = null;
        isChallengeMode = false;
        //これまでのパズルをまず壊して・・・
        puzzleMng.CleanUpCurrentPuzzleData();
        //新しいパズルを作り・・・
        int puzzleNum = Random.Range(0, puzzleData.FPuzzleTypeNum);
        puzzleMng.SetUpPuzzleFromType(puzzleNum);
        //カーソル位置を戻して・・・
        answer.MoveLeft();
        //パズル選択中へ・・・
        FNextState = GameState.PuzzleSelection;
    }

    /// <summary>
    /// The puzzle already shown when play is pressed becomes the run's first type. Array indexes
    /// double as the type numbers passed to SetUpPuzzleFromType.
    /// </summary>
    public void StartChallengeMode()
    {
        if (isChallengeMode == false)
        {
            isChallengeMode = true;
            //初期化・・・
            int length = puzzleData.FPuzzleTypeNum;
            FClearPuzzleNumArray = new int[length];

            //チャレンジモードなので、パズルの種類数だけ、クリア判定の配列を作り、
            //1を入れておき、パズルチュデ内の処理´dかすようにして・・・
            for (int i = 0; i < FClearPuzzleNumArray.Length; i++)
            {
                FClearPuzzleNumArray[i] = 1;
            }

            //このモード中は乱数でいろんなパズルをランダムに出していく・・・
            FCurrentPuzzleIndexNum = puzzleMng.FCurrentPuzzleTypeNum;

            puzzleMng.StartPuzzle();
        }
    }
}
