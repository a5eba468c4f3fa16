/*
 * Holds the current mode string FGameMode, which ButtonManager switches on, and starts a mode from
 * the title. StartGame hides the title UI, records the mode, enables that mode's manager and
 * disables the other, queues PuzzleSelection and moves the camera up. The mode managers call
 * BackToTitleMenu on entering TopMenu, which shows the title and moves the camera down. An unknown
 * mode name hides the title but leaves FGameMode unchanged.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public string FGameMode;

    public ChallengeModeManager callengeModeMng; 
    public CraftModeManager craftModeMng;

    public UIController topTitle;
    public UIController modeSelectButton;
    public CameraAnim cameraAnim;

    void StartGame(string modeName)
    {
        modeSelectButton.HideImage();
        topTitle.HideImage();

        switch (modeName)
        {
            case "GAME_MODE_CRAFT":
                FGameMode = modeName;
                StartCraftMode();
                break;
            case "GAME_MODE_CHALLENGE":
                FGameMode = modeName;
                StartChallengeMode();
                break;
            default:
                break;
        }
    }

    void StartCraftMode()
    {
        craftModeMng.FNextState = CraftModeManager.GameState.PuzzleSelection;
        // Disabling the other manager stops its Update, so only one state machine reacts to the
        // puzzle.
        callengeModeMng.enabled = false;
        craftModeMng.enabled = true;
        modeSelectButton.HideImage();
        topTitle.HideImage();
        cameraAnim.CameraMoveToUP();
    }

    void StartChallengeMode()
    {
        callengeModeMng.FNextState = ChallengeModeManager.GameState.PuzzleSelection;
        modeSelectButton.HideImage();
        topTitle.HideImage();
        callengeModeMng.enabled = true;
        craftModeMng.enabled = false;
        cameraAnim.CameraMoveToUP();
    }

    public void BackToTitleMenu()
    {
        modeSelectButton.ShowImage();
        topTitle.ShowImage();

        cameraAnim.CameraMoveToDown();
    }

    public void OnClickCraftMode()
    {
        StartGame("GAME_MODE_CRAFT");
    }

    public void OnClickChallengeMode()
    {
        StartGame("GAME_MODE_CHALLENGE");
    }
}
