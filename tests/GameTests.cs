/*
 * Drives the game through Program.Play, one frame per call at 60 frames a second, and checks the
 * status line or positions after set frame counts.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    private static string Play(int frames, string keys = "")
    {
        string shown = "";
        // Only the last frame's line is returned; with zero frames the result is empty.
        while (frames-- > 0)
        {
            shown = Program.Play(keys);
        }
        return shown;
    }

    // Lifts the knight out of the sparks' way; no walk before S.
    private static GameManager Begin()
    {
        GameManager game = Program.Load();
        game.player.transform.position = new Vector3(0f, 20f);
        Play(3, "LeftArrow");
        Play(1, "S");
        return game;
    }

    [Fact]
    public void SStartsOneRoundThatScoresEachSecond()
    {
        Begin();
        Play(50, "S");
        // A frame with no keys releases S, so the next S counts as newly pressed.
        Play(1);
        Assert.Equal("Score: 2 | knight 0.0 right | sparks 3 | sounds 0", Play(99, "S"));
    }

    [Fact]
    public void KnightWalksFacingTheWayHeldWithinItsLimits()
    {
        Begin();
        Assert.Contains("-9.6 left walking", Play(100, "LeftArrow"));
        Assert.Contains("-9.6 left |", Play(1));
        Assert.Contains("12.6 right walking", Play(200, "RightArrow"));
    }

    [Fact]
    public void SparksFallEverFasterAndAreRemovedAboveTheirGround()
    {
        Begin();
        // This is the last scene component after Begin. Transform is a class, so this reference
        // sees the object's later moves.
        Transform first = Engine.scene[^1].transform;
        Play(60);
        Assert.InRange(first.position.y, 3f, 3.1f);
        Assert.Contains("sparks 3", Play(40));
        Assert.InRange(first.position.y, -3.3f, -3f);
    }

    [Fact]
    public void SparkOnTheKnightEndsTheRoundUntilS()
    {
        GameManager game = Begin();
        Play(70, "RightArrow");
        // The template sits at zero, so the copy lands exactly on the knight and falls within the
        // one-unit overlap on the next frame.
        Object.Instantiate(game.generator.sparks[0], game.player.transform);
        Play(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Press S to start | Score: 1 | knight 12.6 right | sparks 0 | sounds 1", Play(60, "LeftArrow"));
        Play(1, "S");
        Assert.Equal("Score: 1 | knight 0.0 right | sparks 3 | sounds 1", Play(60));
    }
}
