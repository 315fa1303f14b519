/*
 * Drives the example game through Host.Command as console input would, and checks what it prints
 * or leaves in Engine.live. The constructor points Console at a fresh StringWriter, empties live
 * and calls Host.Start, so each test begins in scene 0. Play returns the whole output so far, not
 * just that of its own lines. Time.time, Random and SceneManager's fields are static and are not
 * reset here.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        System.Console.SetOut(output);
        Engine.live.Clear();
        Host.Start();
    }

    string Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Command(line);
        }
        return output.ToString();
    }

    /// <summary>
    /// A prefix match on live objects, hidden ones included, so Bullet also finds Bullet(Clone).
    /// </summary>
    static GameObject Find(string name) => Engine.live.Find(g => g.name.StartsWith(name));

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void FadeClearsTheBlackImageThenDisablesIt()
    {
        Assert.Contains("Fade image alpha 0.94 shown", Play("wait 1", "show"));
        Assert.Contains("Fade image alpha -0.001 disabled", Play("wait 16", "show"));
    }

    [Fact]
    public void BackgroundScrollsWithTimeAndWrapsAtOne()
    {
        Play("wait 12");
        // Time.time carries over between tests, so the expected offset comes from the clock, not
        // the 12 s waited; % 1 is the wrap.
        Assert.Equal(Time.time * 0.1f % 1, Find("Background").GetComponent<Renderer>().sharedMaterial.offset.x, 4);
    }

    [Fact]
    public void MusicPlaysOnAcrossMenuScenesWithoutRestartingAndEndsInTheGame()
    {
        // Each click runs one frame that applies its load; one Music must survive scenes 0, 2, 3
        // and 0 with the theme started once.
        Play("wait 1", "click 2", "click 3", "click 0", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<Music>());
        Assert.Single(Regex.Matches(output.ToString(), "play Menu theme"));
        // Scene 1 builds no Music, so none may remain after the game loads.
        Play("click 1", "wait 0.1");
        Assert.Null(Find("Music"));
    }

    [Fact]
    public void ButtonLoadsTheSceneItNames()
    {
        Play("click 3");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void HandTurnsToThePointer()
    {
        // Camera and Hand sit at the origin, so the stub maps the pointer to world (100, 100), at
        // atan2(100, 100) = 45 degrees.
        Assert.Contains("Hand rotation 45", Play("click 1", "mouse 100 100", "wait 0.1", "show"));
    }

    [Fact]
    public void Fire1ShootsAFadedBulletAlongTheFirePoint()
    {
        // FirePoint's -90 plus the Hand's 45 gives -45, whose up is (0.707, 0.707); the velocity
        // shown is that times 20.
        Assert.Contains("Bullet(Clone) rotation -45 velocity (14.14, 14.14) sprite Bullet alpha 0.7",
            Play("click 1", "mouse 100 100", "wait 0.1", "fire", "show"));
    }

    [Fact]
    public void BulletSoundsAShotAndIsDestroyedByWhatItHits()
    {
        Assert.Matches("one-shot Shot [12]", Play("click 1", "fire", "wait 0.1", "hit Timer"));
        Assert.Null(Find("Bullet"));
    }

    [Fact]
    public void BoomboxWrapsFromTheFourthTrackToTheFirstAndSometimesPlaysTheSecret()
    {
        Random.InitState(25);
        Play("click 1", "fire", "hit Boombox", "fire", "hit Boombox", "fire", "hit Boombox");
        // The seeded draws fix the order; the lookbehind keeps only played clips, so pause and
        // resume lines are skipped.
        Assert.Equal("Track 4,Track 1,Secret track,Track 2", string.Join(",", Regex.Matches(output.ToString(), "(?<=play )(Track \\d|Secret track)")));
    }

    [Fact]
    public void AlarmGoesOffAfterFiveSecondsAndEndsTheGameAtZero()
    {
        // The AlarmButton prefab is not live, so before the alarm no name containing it is shown.
        Assert.DoesNotContain("AlarmButton", Play("click 1", "wait 4.9", "show"));
        string shown = Play("wait 0.2", "show");
        // Each \n demands adjacent lines: the boombox pauses right before the alarm starts
        // looping.
        Assert.Matches("pause Track \\d\nsound: play Alarm \\(loop\\)", shown);
        Assert.Contains("Alarm text \"Alarm time left: 10s\" Alarm play\nScreen (hidden)", shown);
        Assert.Contains("AlarmButton(Clone) sprite Button", shown);
        Assert.Contains("Alarm time left: 1s", Play("wait 9.5", "show"));
        Play("wait 1");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void HittingTheAlarmButtonInTimeSilencesItAndStartsTheNextWait()
    {
        Assert.Contains("AlarmButton(Clone) sprite Pressed button", Play("click 1", "wait 5.1", "fire", "hit AlarmButton", "show"));
        // The newline straight after Screen means it is no longer listed as hidden.
        Assert.Matches("resume Track \\d\nsound: stop Alarm (.|\n)*Alarm text \"\" Alarm stop\nScreen\n", Play("wait 0.6", "show"));
        Assert.Null(Find("AlarmButton"));
        Play("wait 14");
        Assert.Equal(1, Scene);
        Play("wait 0.6");
        Assert.NotNull(Find("AlarmButton"));
    }

    [Fact]
    public void RoundTimerCountsDownThenLoadsSceneThreeOnlyOnceItsImageIsOpaque()
    {
        Assert.Contains("Timer text \"Time Left: 19s\" image alpha 0 disabled", Play("click 1", "wait 1.1", "show"));
        Play("wait 4", "fire", "hit AlarmButton", "wait 16", "fire", "hit AlarmButton");
        Assert.Matches("Timer text \"Time Left: 0s\" image alpha 0.9\\d+ shown", Play("wait 15", "show"));
        Assert.Equal(1, Scene);
        Play("wait 3");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void AmongUsSurpriseCrossesLeftWhileTheBoomboxPauses()
    {
        Random.InitState(2735);
        string shown = Play("click 1", "wait 1.1", "show");
        Assert.Contains("sound: pause Track 3\nsound: one-shot Among Us", shown);
        Assert.Contains("AmongUs(Clone) velocity (-1, 0)\nVortex(Clone) velocity (-1, 0)", shown);
        Assert.EndsWith("resume Track 3\n", Play("wait 3"));
        Play("wait 3");
        Assert.Null(Find("AmongUs"));
        Assert.Null(Find("Vortex"));
    }

    [Fact]
    public void ShredderDestroysWhateverHitsIt()
    {
        Play("click 1");
        // Touch is called directly, with no bullet, so only the Shredder's collision acts; the
        // frames of wait apply the destroy.
        Engine.Touch(Find("Shredder"), Find("Screen"));
        Play("wait 0.1");
        Assert.Null(Find("Screen"));
    }
}
