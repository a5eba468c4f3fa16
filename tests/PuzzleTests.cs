/*
 * Checks single slides on an unshuffled board, and that swipes do nothing before play or after a
 * clear.
 */
using Xunit;

public class PuzzleTests : SceneTest
{
    [Fact]
    public void ASwipeSlidesThePieceBesideTheBlankOrNothingWhereThereIsNone()
    {
        // With no shuffle the blank starts bottom right, so left and up slide nothing; right then
        // moves 8 into the blank, and down moves 5.
        scene.puzzleMng.FShuffleCount = 0;
        Do("craft", "play", "swipe left", "swipe up");
        Assert.Equal(InOrder(3), scene.BoardText());
        Assert.DoesNotContain("on Piece", FOutput.ToString());

        Do("swipe right");
        Assert.Equal("  1  2  3\n  4  5  6\n  7  .  8\n", scene.BoardText());
        Do("swipe down");
        Assert.Equal("  1  2  3\n  4  .  6\n  7  5  8\n", scene.BoardText());
    }

    [Fact]
    public void BoardsNotStartedOrEndedIgnoreSwipes()
    {
        Do("swipe right");
        Assert.Equal(InOrder(3), scene.BoardText());
        Do("craft", "play", "debug clear", "swipe right");
        Assert.Equal(InOrder(3), scene.BoardText());
    }
}
