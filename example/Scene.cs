// The host's part: builds the title scene from the game's classes, wired field by field as the
// Unity scene would, with blank placeholder sprites and clips; runs its frames, takes the typed
// commands and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Its public fields hold the wired components and the UI objects that ScreenText reads back, so a
/// caller can reach them once the constructor returns.
/// </summary>
public class Scene
{
    public GameManager gameMng;
    public ButtonManager buttonMng;
    public CraftModeManager craftModeMng;
    public ChallengeModeManager challengeModeMng;
    public PuzzleManager puzzleMng;
    public PuzzleDataHunger puzzleData;
    public SaveManager saveMng;
    public AdvertiseManager adMng;
    public BGMPlayer BGMPlayer;
    public InputTouchDragManager inputTouchDragMng;
    public InputManager inputMng;
    public CameraAnim cameraAnim;
    public Timer scoreTimer;
    public DebugButton debugButton;
    /// <summary>
    /// Each of these is a UIController made by NewPanel with its own Animator; ScreenText prints
    /// each one as hidden while its FIsOut is true.
    /// </summary>
    public UIController topTitle, modeSelect, hubUpper, hubLower, playButton, leftButton, rightButton, answer;
    /// <summary>
    /// The five hub objects carry no components and are handed to both mode managers by name;
    /// ScreenText prints each as on or off from activeSelf. newBoardObj is the one built outside
    /// NewObject.
    /// </summary>
    public GameObject hubUpperTimerObj, hubUpperCountObj, hubLowerPauseObj, hubLowerRetryObj, hubLowerPlayObj, newBoardObj;
    public Image countImage, answerImageCenter, answerImageRight, fadeImage;
    public Text timerText, highScoreText, fpsText, screenSizeText, touchPosText, adCountText;

    /// <summary>
    /// Every object NewObject makes, in creation order; the constructor's last loop activates them
    /// all together.
    /// </summary>
    private List<GameObject> FObjects = new List<GameObject>();

    /// <summary>
    /// Unit screen directions for the typed swipe commands; Swipe moves the finger 40 pixels along
    /// one of them each frame. Down is up times -1, since the Vector3 here has no down.
    /// </summary>
    private static readonly Dictionary<string, Vector3> FSwipes = new Dictionary<string, Vector3>
    {
        { "swipe up", Vector3.up },
        { "swipe down", Vector3.up * -1f },
        { "swipe left", new Vector3(-1f, 0f, 0f) },
        { "swipe right", new Vector3(1f, 0f, 0f) }
    };

    /// <summary>
    /// Host.Reset comes first, so a scene built later in the same process starts at frame 0 with an
    /// empty behaviour list and cleared input, quit and ad state.
    /// </summary>
    public Scene(string prefsFile, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Host.Reset();
        Application.platform = platform;
        // A 1080x1920 portrait screen; its middle, (540, 960), is where Swipe puts the finger
        // down.
        Screen.width = 1080;
        Screen.height = 1920;
        // SaveManager reads its high score and ad count from these prefs in Awake, which runs only
        // once the objects are activated at the end.
        PlayerPrefs.SetFile(prefsFile);

        GameObject cameraObj = NewObject("Main Camera");
        Camera.main = cameraObj.AddComponent<Camera>();
        cameraAnim = cameraObj.AddComponent<CameraAnim>();
        // ScreenText reads this Animator's IsCameraUP bool to print the camera as up or down.
        cameraAnim.cameraAnim = cameraObj.AddComponent<Animator>();

        // Update order: the drag is read before the puzzle, the mode managers before the timer.
        GameObject manager = NewObject("GameManager");
        saveMng = manager.AddComponent<SaveManager>();
        puzzleData = manager.AddComponent<PuzzleDataHunger>();
        inputTouchDragMng = manager.AddComponent<InputTouchDragManager>();
        inputMng = manager.AddComponent<InputManager>();
        gameMng = manager.AddComponent<GameManager>();
        buttonMng = manager.AddComponent<ButtonManager>();
        craftModeMng = manager.AddComponent<CraftModeManager>();
        challengeModeMng = manager.AddComponent<ChallengeModeManager>();
        adMng = manager.AddComponent<AdvertiseManager>();
        adMng.FUnityAdsCoordinater = manager.AddComponent<UnityAdsCoordinater>();
        BGMPlayer = manager.AddComponent<BGMPlayer>();
        BGMPlayer.m_BGMAudioSource = NewObject("BGM").AddComponent<AudioSource>();
        SEPlayer sePlayer = manager.AddComponent<SEPlayer>();
        sePlayer.sound2DAudio = NewObject("2D").AddComponent<AudioSource>();
        sePlayer.pieceObjAudio = NewObject("Piece").AddComponent<AudioSource>();
        // Four sound effect clips named se0 to se3; m_BGMData goes through Set because Set also
        // reaches non-public fields.
        sePlayer.audioSources = Placeholders<AudioClip>("se", 4);
        Set(BGMPlayer, "m_BGMData", Placeholders<AudioClip>("bgm", 4));

        // PuzzleManager's transform becomes the parent of the piece objects, which BoardText reads
        // back as its children.
        GameObject puzzleBase = NewObject("PuzzleBase");
        puzzleMng = puzzleBase.AddComponent<PuzzleManager>();
        PuzzleFinish puzzleFinish = puzzleBase.AddComponent<PuzzleFinish>();
        puzzleFinish.particleSystem = puzzleBase.AddComponent<ParticleSystem>();
        sePlayer.puzzleBaseObjAudio = puzzleBase.AddComponent<AudioSource>();
        puzzleMng.puzzleData = puzzleData;
        puzzleMng.inputTouchDragMng = inputTouchDragMng;
        puzzleMng.SEPlayer = sePlayer;
        puzzleMng.puzzleFinish = puzzleFinish;

        topTitle = NewPanel("Title");
        modeSelect = NewPanel("ModeSelect");
        hubUpper = NewPanel("HubUpper");
        hubLower = NewPanel("HubLower");
        playButton = NewPanel("PlayButton");
        leftButton = NewPanel("LeftButton");
        rightButton = NewPanel("RightButton");
        answer = NewPanel("Answer");
        answer.animator.FEvents["IsMoveLeft"] = new[] { "SetBackPuzzleImage", "SetCurrentPuzzleImage", "FinishAnim" };
        answer.animator.FEvents["IsMoveRight"] = new[] { "SetNextPuzzleImage", "SetCurrentPuzzleImage", "FinishAnim" };
        UIAnswerImage answerImage = answer.gameObject.AddComponent<UIAnswerImage>();
        answerImage.answerImageLeft = NewObject("AnswerLeft").AddComponent<Image>();
        answerImageCenter = answerImage.answerImageCenter = NewObject("AnswerCenter").AddComponent<Image>();
        answerImageRight = answerImage.answerImageRight = NewObject("AnswerRight").AddComponent<Image>();
        // Six sprites, answer0 to answer5, as many as PuzzleDataHunger.FPuzzleSize has entries;
        // ScreenText prints the centre image's sprite name.
        answerImage.answerImageArray = Placeholders<Sprite>("answer", 6);
        answerImage.puzzleData = puzzleData;

        hubUpperTimerObj = NewObject("Timer");
        timerText = hubUpperTimerObj.AddComponent<Text>();
        hubUpperCountObj = NewObject("Count");
        ClearCounter clearCounter = hubUpperCountObj.AddComponent<ClearCounter>();
        countImage = clearCounter.countImage = hubUpperCountObj.AddComponent<Image>();
        // An empty prefix names these 0 to 6, so the sprite name that ScreenText prints as the
        // clear count reads as a digit.
        clearCounter.FNumberSprite = Placeholders<Sprite>("", 7);
        hubLowerPauseObj = NewObject("Pause");
        hubLowerRetryObj = NewObject("Retry");
        hubLowerPlayObj = NewObject("Play");

        UIHighScore uiHighScore = NewObject("HighScore").AddComponent<UIHighScore>();
        highScoreText = uiHighScore.textArea = uiHighScore.gameObject.AddComponent<Text>();
        uiHighScore.saveMng = saveMng;

        GameObject timerObj = NewObject("ScoreTimer");
        scoreTimer = timerObj.AddComponent<Timer>();
        PuzzleNewrecord newRecord = NewObject("NewRecord").AddComponent<PuzzleNewrecord>();
        newRecord.newRecordParticle = newRecord.gameObject.AddComponent<ParticleSystem>();
        newRecord.SEPlayer = sePlayer;
        // Built with new GameObject rather than NewObject, so it is not in FObjects, is not
        // activated with the rest, and shows as hidden until something activates it.
        newBoardObj = new GameObject("NewRecordBoard");
        newBoardObj.SetActive(false);
        scoreTimer.UITimerText = timerText;
        scoreTimer.puzzleMng = puzzleMng;
        scoreTimer.challengeModeMng = challengeModeMng;
        scoreTimer.saveMng = saveMng;
        scoreTimer.newRecordEffect = newRecord;
        scoreTimer.newBoardObj = newBoardObj;

        // Both mode managers get the same references under the same field names; each name must
        // match a field of that exact type, case included.
        foreach (MonoBehaviour mode in new MonoBehaviour[] { craftModeMng, challengeModeMng })
        {
            Set(mode, "puzzleMng", puzzleMng, "puzzleData", puzzleData, "gameMng", gameMng, "BGMPlayer", BGMPlayer, "FAdMng", adMng,
                "HubLower", hubLower, "HubUpper", hubUpper, "leftButton", leftButton, "rightButton", rightButton, "playButton", playButton, "answer", answer,
                "hubUpperTimerObj", hubUpperTimerObj, "hubUpperCountObj", hubUpperCountObj, "hubLowerPauseObj", hubLowerPauseObj,
                "hubLowerRetryObj", hubLowerRetryObj, "hubLowerPlayObj", hubLowerPlayObj);
        }
        challengeModeMng.ModeSelect = modeSelect;
        challengeModeMng.clearCounter = clearCounter;
        challengeModeMng.scoreTimer = scoreTimer;
        challengeModeMng.uiHighScore = uiHighScore;
        gameMng.callengeModeMng = challengeModeMng;
        gameMng.craftModeMng = craftModeMng;
        gameMng.topTitle = topTitle;
        gameMng.modeSelectButton = modeSelect;
        gameMng.cameraAnim = cameraAnim;
        buttonMng.gameMng = gameMng;
        buttonMng.craftModeMng = craftModeMng;
        buttonMng.challengeModeMng = challengeModeMng;
        buttonMng.SEPlayer = sePlayer;
        Set(adMng, "FBGMPlayer", BGMPlayer, "m_SaveMng", saveMng);
        inputMng.cameraCommpornent = Camera.main;
        Set(inputTouchDragMng, "DebugImage", NewObject("DebugImage").AddComponent<Image>(), "DebugImage2", NewObject("DebugImage2").AddComponent<Image>());

        ScreenFadeInOut fade = NewObject("Fade").AddComponent<ScreenFadeInOut>();
        fadeImage = fade.m_FadeBoardImage = fade.gameObject.AddComponent<Image>();
        // The fade board starts opaque black, alpha 1; ScreenText prints its alpha with two
        // decimals.
        fadeImage.color = new Color(0f, 0f, 0f, 1f);

        GameObject debugPanel = NewObject("DebugPanel");
        debugButton = debugPanel.AddComponent<DebugButton>();
        debugButton.puzzleManager = puzzleMng;
        fpsText = debugPanel.AddComponent<DebugFPS>().FPSText = NewObject("FPS").AddComponent<Text>();
        screenSizeText = debugPanel.AddComponent<DebugShowScreenSize>().texetArea = NewObject("ScreenSize").AddComponent<Text>();
        touchPosText = NewObject("TouchPos").AddComponent<Text>();
        Set(debugPanel.AddComponent<DebugTouchPos>(), "m_TextArea", touchPosText, "m_InputTouchDragMng", inputTouchDragMng);
        adCountText = NewObject("AdCount").AddComponent<Text>();
        Set(debugPanel.AddComponent<DebugAdCount>(), "FCountText", adCountText, "FAdMng", adMng);

        // Wired: now the scene loads, and each script's Awake sees its fields.
        foreach (GameObject obj in FObjects)
        {
            obj.SetActive(true);
        }
    }

    // Made inactive, so Awake waits until the object is wired and activated.
    GameObject NewObject(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        // Recorded so the constructor's last loop can activate it once every field is wired.
        FObjects.Add(obj);
        return obj;
    }

    /// <summary>
    /// A panel is an inactive object with a UIController whose animator field is set to its own new
    /// Animator.
    /// </summary>
    UIController NewPanel(string name)
    {
        UIController panel = NewObject(name).AddComponent<UIController>();
        panel.animator = panel.gameObject.AddComponent<Animator>();
        return panel;
    }

    /// <summary>
    /// One new instance per slot, named prefix plus index: Placeholders&lt;AudioClip&gt;("se", 4)
    /// gives se0, se1, se2 and se3. T needs a public parameterless constructor.
    /// </summary>
    static T[] Placeholders<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        T[] placeholders = new T[count];
        for (int i = 0; i < count; i++)
        {
            placeholders[i] = new T();
            placeholders[i].name = name + i;
        }
        return placeholders;
    }

    // Sets fields by name, private [SerializeField] ones too, as the scene file does.
    static void Set(object target, params object[] namesAndValues)
    {
        // Arguments come in name, value pairs; an odd count fails with an index error on the last
        // name. GetField searches the runtime type, where a private field declared only on a base
        // class is not found; a name not found leaves field null, and the SetValue call then
        // throws.
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            FieldInfo field = target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, namesAndValues[i + 1]);
        }
    }

    /// <summary>
    /// The frame count is seconds times 60, rounded: 0.5 s gives 30 frames, 2 s gives 120, and a
    /// zero or negative time gives none. A quit during a frame stops the loop before the next one.
    /// </summary>
    public void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60f) && !Application.FIsQuit; frame++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// Does one typed command, then runs half a second; false, with a message, for one it doesn't know.
    /// </summary>
    public bool Command(string command)
    {
        // Assigned only when the wait command is parsed.
        float seconds;
        switch (command)
        {
            // Craft and challenge call only their push handler; the other buttons call a down
            // handler first, play its own and the rest NormalButtonDown.
            case "craft":
                buttonMng.PushCraftModeButton();
                break;
            case "challenge":
                buttonMng.PushChallengeModeButton();
                break;
            case "play":
                buttonMng.PlayButtonDown();
                buttonMng.PushPlayButton();
                break;
            case "left":
                buttonMng.NormalButtonDown();
                buttonMng.PushLeftButton();
                break;
            case "right":
                buttonMng.NormalButtonDown();
                buttonMng.PushRightButton();
                break;
            case "pause":
                buttonMng.NormalButtonDown();
                buttonMng.PushPauseButton();
                break;
            case "retry":
                buttonMng.NormalButtonDown();
                buttonMng.PushRetryButton();
                break;
            case "back":
                buttonMng.NormalButtonDown();
                buttonMng.PushCancelButton();
                break;
            case "next":
                buttonMng.NormalButtonDown();
                buttonMng.PushNextButton();
                break;
            // The back key is held for exactly one frame, so Input.GetKey sees it once; the usual
            // half second then follows, 31 frames in all.
            case "key back":
                Input.FIsBackKeyDown = true;
                Host.Frame();
                Input.FIsBackKeyDown = false;
                break;
            case "debug reset":
                debugButton.PushResetButton();
                break;
            case "debug clear":
                debugButton.PushClearButton();
                break;
            case "debug ad":
                adMng.DebugAdCountDownQuick();
                break;
            case "volume down":
                BGMPlayer.VolumeDown();
                break;
            case "volume up":
                BGMPlayer.VolumeUp();
                break;
            default:
                // Anything not in the switch is tried as a swipe, then as "wait" plus a number:
                // "wait 2" runs 120 frames before the usual 30, 150 in all. The number is parsed
                // in the current culture.
                if (FSwipes.ContainsKey(command))
                {
                    Swipe(FSwipes[command]);
                }
                else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), out seconds))
                {
                    Run(seconds);
                }
                else
                {
                    // An unknown command returns before any frame runs, so no time passes and
                    // Program prints no screen for it.
                    Console.WriteLine("unknown command: " + command);
                    return false;
                }
                break;
        }
        // Every known command, wait included, ends with 30 frames, so its effects have run by the
        // time the screen is printed.
        Run(0.5f);
        return true;
    }

    // A finger dragged from the middle of the screen over six frames, then lifted.
    void Swipe(Vector3 direction)
    {
        // Each frame's Input.NextFrame reads mousePosition, so for swipe right the frames see x at
        // 540 (Began), then 580, 620, 660, 700 and 740 (Moved); the last move, to 780, is read
        // only by the next frame.
        Input.mousePosition = new Vector3(540f, 960f, 0f);
        Input.FIsFingerDown = true;
        for (int frame = 0; frame < 6; frame++)
        {
            Host.Frame();
            Input.mousePosition = Input.mousePosition + direction * 40f;
        }
        // Printed while the finger is still down; the lift is seen by the first frame of the half
        // second that Command runs afterwards, as an Ended touch at the last position.
        Console.WriteLine("[drag] InputTouchDragManager " + inputTouchDragMng.FinputDirString + ", InputManager " + inputMng.FDirection);
        Input.FIsFingerDown = false;
    }

    /// <summary>
    /// The puzzle as it stands: its pieces by their positions, "." the blank.
    /// </summary>
    public string BoardText()
    {
        // PuzzleManager.PlacePiece puts cell (row, col) at local (col, -row), so row and column
        // are read back as -y and x, rounded. Pieces are named by their number and the blank has
        // no object, so its cell stays null.
        Transform puzzle = puzzleMng.transform;
        // While FPuzzleType is still 0 and no pieces exist, a 3x3 board of dots is printed.
        int size = puzzleData.FPuzzleSize[puzzleData.FPuzzleType];
        string[,] cells = new string[size, size];
        for (int i = 0; i < puzzle.childCount; i++)
        {
            Transform piece = puzzle.GetChild(i);
            cells[(int)Math.Round(-piece.localPosition.y), (int)Math.Round(piece.localPosition.x)] = piece.gameObject.name;
        }
        StringBuilder text = new StringBuilder();
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                // Each cell is right-aligned in three characters, so piece 5 prints as two spaces
                // and 5, and the blank as two spaces and a dot.
                text.AppendFormat("{0,3}", cells[row, col] ?? ".");
            }
            text.Append('\n');
        }
        return text.ToString();
    }

    public string ScreenText()
    {
        StringBuilder text = new StringBuilder();
        // Time.time counts frames over 60, so the screen Main prints first, after Run(0.5), is
        // stamped 0.50 s.
        text.AppendFormat("---- screen at {0:F2} s ----\npanels:", Time.time);
        foreach (UIController panel in new[] { topTitle, modeSelect, hubUpper, hubLower, playButton, leftButton, rightButton, answer })
        {
            // A panel whose FIsOut is true prints as hidden, any other as shown.
            text.AppendFormat(" {0} {1}", panel.gameObject.name, panel.FIsOut ? "hidden" : "shown");
        }
        text.Append("\nhub objects:");
        foreach (GameObject obj in new[] { hubUpperTimerObj, hubUpperCountObj, hubLowerPauseObj, hubLowerRetryObj, hubLowerPlayObj })
        {
            text.AppendFormat(" {0} {1}", obj.name, obj.activeSelf ? "on" : "off");
        }
        // A null FGameMode prints as none.
        text.AppendFormat("\ncamera: {0}  mode: {1}\n", cameraAnim.cameraAnim.GetBool("IsCameraUP") ? "up" : "down", gameMng.FGameMode ?? "none");
        text.AppendFormat("board: type {0}, {1}x{1}\n{2}", puzzleData.FPuzzleType, puzzleData.FPuzzleSize[puzzleData.FPuzzleType], BoardText());
        text.AppendFormat("timer: {0}  clear count: {1}  high score: {2}  new record board: {3}\n", timerText.text, countImage.sprite.name,
            highScoreText.text, newBoardObj.activeSelf ? "shown" : "hidden");
        AudioSource bgm = BGMPlayer.m_BGMAudioSource;
        // The ad count is SaveManager's stored one; ads shown is Advertisement.FShownCount, which
        // Host.Reset zeroes and each Show adds one to.
        text.AppendFormat("BGM: {0} {1}, volume {2:F2}  ad count: {3}  ads shown: {4}\n", bgm.clip.name, bgm.isPlaying ? "playing" : "stopped",
            bgm.volume, saveMng.GetAdCount(), Advertisement.FShownCount);
        // "(board off)" is added only while the fade image is disabled.
        text.AppendFormat("fade: alpha {0:F2}{1}  answer picture: {2}\n", fadeImage.color.a, fadeImage.enabled ? "" : " (board off)", answerImageCenter.sprite.name);
        text.AppendFormat("debug: {0} | {1} | {2} | {3}\n", fpsText.text, screenSizeText.text, touchPosText.text, adCountText.text);
        return text.ToString();
    }
}
