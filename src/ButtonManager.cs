/*
 * Receives UI button presses and passes each one to the craft or challenge manager, chosen by the
 * string in gameMng.FGameMode, which GameManager sets when a mode starts. Any other value,
 * including an unset mode, makes the forwarding methods do nothing. Left and right presses play a
 * sound effect before forwarding, whatever the mode. The two ButtonDown methods only play sounds.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    /// <summary>
    /// Header only groups the fields in the Inspector. The four references below must all be
    /// assigned, because every handler uses them directly.
    /// </summary>
    [SerializeField]
    [Header("Reference Class")]
    public GameManager gameMng;
    public CraftModeManager craftModeMng;
    public ChallengeModeManager challengeModeMng;
    public SEPlayer SEPlayer;
    
    
    public void PushCraftModeButton()
    {
        gameMng.OnClickCraftMode();
    }

    public void PushChallengeModeButton()
    {
        gameMng.OnClickChallengeMode();
    }

    public void PushPlayButton()
    {
        // The case strings must match exactly the ones GameManager passes to StartGame, or the
        // press is dropped.
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushPlayButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushPlayButton();
                break;
            default:
                break;
        }
    }

    public void PushRightButton()
    {
        this.SEPlayer.PlaySoundOneShot(0,2);
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushRightButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushRightButton();
                break;
            default:
                break;
        }
    }

    public void PushLeftButton()
    {
        this.SEPlayer.PlaySoundOneShot(0, 2);
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushLeftButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushLeftButton();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The cancel button maps to each manager's PushBackButton, which queues a return to the top
    /// menu.
    /// </summary>
    public void PushCancelButton()
    {
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushBackButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushBackButton();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Retry maps to PushResetPuzzle. In craft mode that rebuilds and restarts the same puzzle. In
    /// challenge mode it also throws away the run's progress and returns to puzzle selection.
    /// </summary>
    public void PushRetryButton()
    {
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushResetPuzzle();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushResetPuzzle();
                break;
            default:
                break;
        }
    }

    public void PushPauseButton()
    {
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushPauseButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushPauseButton();
                break;
            default:
                break;
        }
    }

    public void PushNextButton()
    {
        switch (gameMng.FGameMode)
        {
            case "GAME_MODE_CRAFT":
                craftModeMng.PushNextButton();
                break;
            case "GAME_MODE_CHALLENGE":
                challengeModeMng.PushNextButton();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// These press-down handlers only play sounds and are separate from the click handlers, so one
    /// button can be wired to both.
    /// </summary>
    public void NormalButtonDown()
    {
        this.SEPlayer.PlaySoundOneShot(0, 1);
    }
    public void PlayButtonDown()
    {
        this.SEPlayer.PlaySoundOneShot(0, 3);
    }
}
