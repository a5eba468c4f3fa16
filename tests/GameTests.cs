/*
 * Drives the whole game through text commands sent to the scene, then checks its panels, board
 * text, sounds, saved values and printed lines. Each test begins where the base class leaves it: a
 * fresh scene on an empty prefs file, on Android, half a second in. Commands run in the order
 * given, and each must be accepted. Boards are compared as text against InOrder, the solved layout
 * for a side length.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test for each thing the game does, from the title screen on.
/// </summary>
public class GameTests : SceneTest
{
    [Fact]
    public void TitleScreenFadesInOverTheStoredTypeInOrder()
    {
        // Half a second in, the title and mode panels are on screen, while the hub, play button
        // and answer panels are still out.
        Assert.False(scene.topTitle.FIsOut || scene.modeSelect.FIsOut);
        Assert.True(scene.hubUpper.FIsOut && scene.hubLower.FIsOut && scene.playButton.FIsOut && scene.answer.FIsOut);
        Assert.False(scene.cameraAnim.cameraAnim.GetBool("IsCameraUP"));
        // The board is the solved 3-by-3 layout: InOrder(3) is "  1  2  3\n  4  5  6\n  7  8
        // .\n", with the blank last.
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.Equal("bgm0", scene.BGMPlayer.m_BGMAudioSource.clip.name);
        Assert.True(scene.BGMPlayer.m_BGMAudioSource.isPlaying);
        Assert.Equal("--:--:--", scene.highScoreText.text);
        // The fade-in is partway through after the first half second and is switched off within
        // one more second.
        Assert.InRange(scene.fadeImage.color.a, 0.02f, 0.5f);
        scene.Run(1f);
        Assert.False(scene.fadeImage.enabled);
    }

    [Fact]
    public void CraftSelectionStepsThroughTheSixTypesWrapping()
    {
        Do("craft");
        Assert.True(scene.cameraAnim.cameraAnim.GetBool("IsCameraUP"));
        Assert.True(scene.topTitle.FIsOut);
        Assert.False(scene.playButton.FIsOut || scene.leftButton.FIsOut || scene.rightButton.FIsOut || scene.answer.FIsOut);
        Assert.False(scene.hubUpperTimerObj.activeSelf || scene.hubUpperCountObj.activeSelf);
        // Left from type 0 wraps round to type 5, whose board is 5 by 5; right from type 5 then
        // wraps back to type 0.
        Do("left");
        Assert.Equal(5, scene.puzzleData.FPuzzleType);
        Assert.Equal(InOrder(5), scene.BoardText());
        Assert.Equal("answer5", scene.answerImageCenter.sprite.name);
        Assert.Contains("[sound] se2 on 2D", FOutput.ToString());
        Do("right");
        Assert.Equal(0, scene.puzzleData.FPuzzleType);
        Assert.Equal("answer0", scene.answerImageCenter.sprite.name);
    }

    [Fact]
    public void CraftPlayShufflesAndTheOppositeSwipeSolvesIt()
    {
        // One shuffle step leaves the board a single slide from solved.
        scene.puzzleMng.FShuffleCount = 1;
        Do("craft", "play");
        Assert.NotEqual(InOrder(3), scene.BoardText());
        // One of the two undoes the shuffle's slide; the other has no piece to slide.
        Do("swipe left", "swipe up");
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.True(scene.puzzleMng.FIsEndGame);
        // Solving the board ends the game, which plays the piece sound, plays the base's particles
        // and logs Clear.
        string output = FOutput.ToString();
        Assert.Contains("[sound] se2 on Piece", output);
        Assert.Contains("[particles] PuzzleBase", output);
        Assert.Contains("[log] Clear", output);
        Assert.True(scene.hubLowerPlayObj.activeSelf);
        Assert.False(scene.hubLower.FIsOut || scene.hubLowerPauseObj.activeSelf || scene.hubLowerRetryObj.activeSelf);
    }

    [Fact]
    public void CraftClearMenuNextAndBackEachCountOneClear()
    {
        // debug clear solves the board at once, and next moves on to type 1 with a new shuffle.
        Do("craft", "play", "debug clear", "next");
        Assert.Equal(1, scene.puzzleData.FPuzzleType);
        // The answer panel moves right to the next type, as the right button does.
        Assert.Equal("answer1", scene.answerImageRight.sprite?.name);
        Assert.NotEqual(InOrder(3), scene.BoardText());
        Assert.True(scene.hubLowerPauseObj.activeSelf);
        // Each clear takes one off the ad count: this one leaves 4, and the second one below
        // leaves 3.
        Assert.Equal(4, scene.saveMng.GetAdCount());
        Do("debug clear", "back");
        Assert.False(scene.topTitle.FIsOut);
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.Equal(3, scene.saveMng.GetAdCount());
    }

    [Fact]
    public void PauseStopsSwipesChallengeResumesAndCraftStartsAfresh()
    {
        // wait 1 lets the challenge timer run for a second before the pause.
        Do("challenge", "play", "wait 1", "pause");
        string board = scene.BoardText();
        float time = scene.scoreTimer.FGameTime;
        Assert.False(scene.playButton.FIsOut);
        // The blank always has a piece above or below it.
        Do("swipe up", "swipe down");
        Assert.Equal(board, scene.BoardText());
        // While paused, swipes move nothing and the timer stands still; play then resumes the same
        // board with the timer running on.
        Assert.Equal(time, scene.scoreTimer.FGameTime);
        Do("play");
        Assert.Equal(board, scene.BoardText());
        Assert.True(scene.scoreTimer.FGameTime > time);

        // In craft, play after a pause shuffles again rather than resuming, so the board differs.
        Do("back", "craft", "play", "pause");
        board = scene.BoardText();
        Do("play");
        Assert.NotEqual(board, scene.BoardText());
    }

    [Fact]
    public void RetryShufflesTheSameTypeInCraftAndDropsTheRunInChallenge()
    {
        // right picks type 1; retry keeps that type, shuffles again and brings the pause item
        // back.
        Do("craft", "right", "play", "retry");
        Assert.Equal(1, scene.puzzleData.FPuzzleType);
        Assert.NotEqual(InOrder(3), scene.BoardText());
        Assert.True(scene.hubLowerPauseObj.activeSelf);

        // In challenge, retry after a clear drops the run: the timer and count go back to zero,
        // the cleared list is gone, and the board is solved at the current type's side length.
        Do("back", "challenge", "play", "debug clear", "retry");
        Assert.Equal("00:00:00", scene.timerText.text);
        Assert.Equal("0", scene.countImage.sprite.name);
        Assert.Null(scene.challengeModeMng.FClearPuzzleNumArray);
        Assert.Equal(InOrder(scene.puzzleData.FPuzzleSize[scene.puzzleData.FPuzzleType]), scene.BoardText());
        Assert.False(scene.playButton.FIsOut);
    }

    [Fact]
    public void ChallengeRunClearsAllSixTypesThenStopsTheTimer()
    {
        // In challenge mode the arrows are out, so left leaves type 0, and the timer and count
        // items show.
        Do("challenge", "left");
        Assert.True(scene.leftButton.FIsOut && scene.rightButton.FIsOut);
        Assert.True(scene.hubUpperTimerObj.activeSelf && scene.hubUpperCountObj.activeSelf);
        Assert.Equal(0, scene.puzzleData.FPuzzleType);
        Do("play");
        HashSet<int> played = new HashSet<int>();
        // Each debug clear moves the count image up by one and moves on to another type; six
        // clears visit six different types.
        for (int count = 1; count <= 6; count++)
        {
            played.Add(scene.puzzleData.FPuzzleType);
            Do("debug clear");
            Assert.Equal(count.ToString(), scene.countImage.sprite.name);
        }
        Assert.Equal(6, played.Count);
        string time = scene.timerText.text;
        // After the sixth clear the timer text no longer changes.
        Do("wait 1");
        Assert.Equal(time, scene.timerText.text);
        Assert.True(scene.hubLowerPlayObj.activeSelf);
        Assert.False(scene.hubLowerPauseObj.activeSelf);

        // next starts a new run, with the count back at 0 and the cleared list gone.
        Do("next");
        Assert.Equal("0", scene.countImage.sprite.name);
        Assert.Null(scene.challengeModeMng.FClearPuzzleNumArray);
        Assert.False(scene.playButton.FIsOut);
    }

    [Fact]
    public void EveryRecordIsSavedAndBlinksWhileASlowerRunKeepsIt()
    {
        Do("challenge");
        // The second run takes the same time, and an equal time is a record too.
        for (int run = 1; run <= 2; run++)
        {
            // Each run ends on its sixth clear; the record board then comes on nine times, and
            // back shows the run's time as the best.
            PlayChallengeRun();
            string time = scene.timerText.text;
            Assert.Equal(9, Blinks());
            Do("back");
            Assert.Equal(time, scene.highScoreText.text);
            Do("challenge");
        }
        string output = FOutput.ToString();
        // Splitting on a line and subtracting one counts its occurrences: two occurrences give
        // three pieces, so 2, one se0 sound and one record particle burst per record.
        Assert.Equal(2, output.Split("[sound] se0 on PuzzleBase").Length - 1);
        Assert.Equal(2, output.Split("[particles] NewRecord").Length - 1);

        string best = scene.highScoreText.text;
        // wait 1 after play makes this run a second slower than the record, so the board never
        // blinks and the best is kept.
        Do("play", "wait 1");
        PlayChallengeRun();
        Assert.Equal(0, Blinks());
        Do("back");
        Assert.Equal(best, scene.highScoreText.text);
    }

    // How often the new-record board comes on over the next three seconds.
    int Blinks()
    {
        // Counts off-to-on changes frame by frame; since shown starts false, a board that is
        // already on at the first frame counts once.
        int blinks = 0;
        bool shown = false;
        for (int frame = 0; frame < 180; frame++)
        {
            Host.Frame();
            blinks += !shown && scene.newBoardObj.activeSelf ? 1 : 0;
            shown = scene.newBoardObj.activeSelf;
        }
        return blinks;
    }

    [Fact]
    public void AnAdShowsWhenTheCountRunsOutOnPhonesOnly()
    {
        // After a run's six clears, back and three seconds, one ad has shown and the count is 5.
        Do("challenge");
        PlayChallengeRun();
        Do("back", "wait 3");
        Assert.Equal(1, Advertisement.FShownCount);
        Assert.Equal(5, scene.saveMng.GetAdCount());

        // On the Linux player, with the count emptied by debug ad, the same steps show no ad yet
        // still bring the count back to 5.
        Start(RuntimePlatform.LinuxPlayer);
        Do("debug ad", "craft", "play", "debug clear", "back", "wait 3");
        Assert.Equal(0, Advertisement.FShownCount);
        Assert.Equal(5, scene.saveMng.GetAdCount());
    }

    [Fact]
    public void BestTimeAndAdCountSurviveARestart()
    {
        Do("challenge");
        PlayChallengeRun();
        Do("debug ad");
        SaveManager saved = scene.saveMng;
        // Start builds a new scene on the same prefs file, so the best time, its text and the
        // emptied ad count are read back from it.
        Start();
        Assert.Equal(saved.FHiScoreTime, scene.saveMng.FHiScoreTime);
        Assert.Equal(saved.FHiScoreText, scene.highScoreText.text);
        Assert.Equal(0, scene.saveMng.GetAdCount());
    }

    [Fact]
    public void DragsGiveDirectionsFromTouchOnPhonesAndTheMouseElsewhere()
    {
        // Each swipe is reported by both the touch drag manager and the input manager, with the
        // same direction name.
        foreach (string direction in new[] { "UP", "DOWN", "LEFT", "RIGHT" })
        {
            Do("swipe " + direction.ToLower());
            Assert.Contains("[drag] InputTouchDragManager " + direction + ", InputManager " + direction, FOutput.ToString());
        }
        // A touch that the system cancels is let go as one that ends.
        Input.FIsTouchCanceled = true;
        Do("swipe up");
        // After the canceled touch, touching is off and the direction reads NONE.
        Assert.False(scene.inputTouchDragMng.FIsTouching);
        Assert.Equal("NONE", scene.inputTouchDragMng.FinputDirString);
        Input.FIsTouchCanceled = false;
        Start(RuntimePlatform.LinuxPlayer);
        // Clearing the captured output keeps the Android swipes' lines out of the next check.
        FOutput.GetStringBuilder().Clear();
        // On Linux the back key does not quit; on Android, after a restart, it does.
        Do("swipe right", "key back");
        Assert.Contains("[drag] InputTouchDragManager RIGHT", FOutput.ToString());
        Assert.False(Application.FIsQuit);

        Start();
        Do("key back");
        Assert.True(Application.FIsQuit);
    }

    [Fact]
    public void BgmChangeFadesOutSwitchesAndFadesInAndSoundsGoToTheirChannels()
    {
        AudioSource bgm = scene.BGMPlayer.m_BGMAudioSource;
        // Volume steps by half: down gives 0.5, and up returns it to 1.
        Do("volume down");
        Assert.Equal(0.5f, bgm.volume);
        Do("volume up");
        Assert.Equal(1f, bgm.volume);

        // Play starts a music change: the old clip fades out, is switched within 1.5 seconds and
        // fades in, reaching full volume two seconds later.
        Do("craft", "play");
        Assert.Equal("bgm0", bgm.clip.name);
        Assert.InRange(bgm.volume, 0.1f, 0.9f);
        Do("wait 1.5");
        Assert.NotEqual("bgm0", bgm.clip.name);
        Assert.InRange(bgm.volume, 0.1f, 0.9f);
        Do("wait 2");
        Assert.Equal(1f, bgm.volume);

        // Of the two swipes, one slides a piece; the 2D source plays se3 and the piece plays se2.
        Do("swipe up", "swipe down");
        string output = FOutput.ToString();
        Assert.Contains("[sound] se3 on 2D", output);
        Assert.Contains("[sound] se2 on Piece", output);
    }

    [Fact]
    public void DebugPanelFollowsTheGameAndItsButtonsRestartSolveAndEmptyTheAdCount()
    {
        // The first one-second window also counts the frame of Start.
        scene.Run(2f);
        // After two seconds the debug panel shows 60 frames per second, a 1080 by 1920 screen and
        // no touch down.
        Assert.Equal("FPS : 60", scene.fpsText.text);
        Assert.Equal("Res:Wide= 1080, Height = 1920", scene.screenSizeText.text);
        Assert.Contains("IsTouch]False", scene.touchPosText.text);
        Do("debug ad");
        Assert.Equal("AD Count:0", scene.adCountText.text);

        Do("craft", "play");
        string board = scene.BoardText();
        // debug reset shuffles afresh and leaves the game running; debug clear then solves it and
        // logs Clear.
        Do("debug reset");
        Assert.NotEqual(board, scene.BoardText());
        Assert.False(scene.puzzleMng.FIsEndGame);
        Do("debug clear");
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.Contains("[log] Clear", FOutput.ToString());
    }
}
