using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, in its order.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void CraftPlayShufflesAndTheOppositeSwipeSolvesIt()
    {
        scene.puzzleMng.FShuffleCount = 1;
        Do("craft", "play");
        Assert.NotEqual(InOrder(3), scene.BoardText());
        // One of the two undoes the shuffle's slide; the other has no piece to slide.
        Do("swipe left", "swipe up");
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.True(scene.puzzleMng.FIsEndGame);
        string output = FOutput.ToString();
        Assert.Contains("[sound] se2 on Piece", output);
        Assert.Contains("[particles] PuzzleBase", output);
        Assert.Contains("[log] Clear", output);
        Assert.True(scene.hubLowerPlayObj.activeSelf);
        Assert.False(scene.hubLower.FIsOut || scene.hubLowerPauseObj.activeSelf || scene.hubLowerRetryObj.activeSelf);
    }

    [Fact]
    public void BestTimeAndAdCountSurviveARestart()
    {
        Do("challenge");
        PlayChallengeRun();
        Do("debug ad");
        SaveManager saved = scene.saveMng;
        Start();
        Assert.Equal(saved.FHiScoreTime, scene.saveMng.FHiScoreTime);
        Assert.Equal(saved.FHiScoreText, scene.highScoreText.text);
        Assert.Equal(0, scene.saveMng.GetAdCount());
    }
}
