/*
 * Runs the game through Host.Step and checks the returned state lines and captured console output.
 * Each test's constructor points Console at a fresh writer and calls Host.Start. Start rebuilds
 * the scene objects but leaves static values such as Time, Screen and Application.quit as earlier
 * tests set them.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly StringWriter log = new();

    public GameTests()
    {
        System.Console.SetOut(log);
        Host.Start();
    }

    /// <summary>
    /// Only the last command's state is returned; earlier ones are discarded.
    /// </summary>
    static string Play(params string[] lines) => lines.Aggregate("", (screen, line) => Host.Step(line));

    static object Spawner(string field) => typeof(FruitSpawner).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)
        .GetValue(GameObject.Find("Spawner").GetComponent<FruitSpawner>());

    /// <summary>
    /// Kind 0 is the apple prefab and 1 the bomb, as Host.Gameplay fills the spawner; the copy
    /// enters the scene directly.
    /// </summary>
    static GameObject Drop(int kind, float x, float y) => Object.Instantiate(((GameObject[])Spawner("fruits"))[kind], new Vector3(x, y), Quaternion.identity);

    [Fact]
    public void StartUpFixesTheScreenAndSignsIn()
    {
        Assert.Contains("Login Sucess", log.ToString());
        Assert.Equal((0.6f, SleepTimeout.NeverSleep, ScreenOrientation.Portrait), (Camera.main.aspect, Screen.sleepTimeout, Screen.orientation));
    }

    [Fact]
    public void StartOpensTheGame() => Assert.StartsWith("gameplay", Play("StartGame"));

    [Fact]
    public void HighscoreShowsTheLeaderboard() => Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: best", Play("HighscoreMenu") + log);

    [Fact]
    public void QuitEndsTheProgram() => Assert.Equal(("MainMenu", true), (Play("QuitGame"), Application.quit));

    [Fact]
    public void TiltMovesAndTurnsThePlayer()
    {
        Assert.Contains("x 0.10 right walking", Play("StartGame", "tilt 0.5", "0.02"));
        Assert.Contains("x 0.00 left walking", Play("tilt -0.5", "0.02"));
        Assert.Contains("left |", Play("tilt 0", "0.02"));
    }

    [Fact]
    public void ScreenEdgesHoldThePlayer()
    {
        // One second is 50 frames, enough to reach the edge at 2.50 either way.
        Assert.Contains("x 2.50 ", Play("StartGame", "tilt 1", "1"));
        Assert.Contains("x -2.50 ", Play("tilt -1", "1", "tilt 0"));
    }

    [Fact]
    public void DropsComeFasterPastTheThreshold()
    {
        Play("StartGame", "0.1");
        PlayerScore.score = 11;
        Assert.Contains("drops 1", Play("1"));
        Assert.Equal((1 / 1.3f, 2 / 1.3f, 31), (Spawner("minDelay"), Spawner("maxDelay"), Spawner("valorbase")));
    }

    [Fact]
    public void CatchingFruitScores()
    {
        Play("StartGame");
        // The apple starts 1 above the player at x 0. The boxes touch once the gap falls under
        // 0.5, after about 0.32 s of fall, well inside 25 frames.
        Drop(0, 0, -3);
        Assert.Contains("sound: eat", Play("0.5") + log);
        Assert.Contains("score 1 |", Play("0"));
    }

    [Fact]
    public void CollectorTakesMissedDropsOnly()
    {
        Play("StartGame");
        // The collector's 20-wide box at y -7 overlaps all three on the first frame, so only the
        // tags decide.
        GameObject fruit = Drop(0, 2, -7), bomb = Drop(1, -2, -7), other = Drop(0, 0, -7);
        other.tag = "Untagged";
        Play("0.02");
        Assert.Equal((false, false, true), (fruit.activeSelf, bomb.activeSelf, other.activeSelf));
    }

    [Fact]
    public void BombEndsTheGameAndReportsTheScore()
    {
        Play("StartGame");
        // Falling together, the apple closes its 0.3 gap in about 0.25 s and the bomb its 1.5 gap
        // in about 0.55 s, so one point is scored before the bomb.
        Drop(0, 0, -3.2f);
        Drop(1, 0, -2);
        Assert.Contains("game over 1", Play("1"));
        Assert.Contains("sound: bomb\nUpdate Score Success\nleaderboard YOUR_LEADERBOARD_ID: best 1", Play("OnShowLeaderBoard") + log);
        Assert.Equal("gameplay | score 0 | x 0.00 right | drops 0", Play("3"));
    }

    [Fact]
    public void PauseStopsTheDropsUntilResumed()
    {
        Play("StartGame", "PauseTheGame");
        var drop = Drop(0, 0, 0).transform;
        Assert.Contains("drops 1 | paused", Play("3"));
        // Positions only change in Move, which Frame skips while Time.timeScale is 0.
        Assert.Equal(0, drop.position.y);
        Assert.DoesNotContain("paused", Play("ResumeTheGame", "0.2"));
        Assert.True(drop.position.y < 0);
    }

    [Fact]
    public void BackToTheMenuWithTimeRunning()
    {
        Assert.Equal("MainMenu", Play("StartGame", "PauseTheGame", "QuitTheGame"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MainMenu", Play("StartGame", "GoBackToMainMenu"));
    }

    [Fact]
    public void NoScoreIsReportedAfterLogOut()
    {
        Play("StartGame", "0.1", "OnLogOut");
        Drop(1, 0, -3.2f);
        Assert.DoesNotContain("Update Score", Play("0.5") + log);
        Assert.EndsWith("game over 0", Play("0"));
    }
}
