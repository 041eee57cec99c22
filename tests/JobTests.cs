/*
 * Plays the game's rules as xUnit tests through the example host. Each test feeds input lines to
 * Example.Play and then checks one of three things: the Status line, the console output caught by
 * Logged, or component fields read straight from Engine.objects. Engine, Input and Time are static
 * and every test shares them, so the assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the example's scenes and lines.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts from a freshly loaded Office
    /// Scene and a new Random. Engine.frame and the held keys carry over from earlier tests.
    /// </summary>
    public JobTests()
    {
        Fncs.rand = new Random();
        Example.Start();
    }

    private static string Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Example.Play(line);
        }
        return Example.Status();
    }

    /// <summary>
    /// A Mouse0 frame, then a line that hits the target, then a line of 60 frames, which is 1.2
    /// seconds at 0.02 seconds a frame, for what follows the hit to play out.
    /// </summary>
    private static string Sneeze(string target) => Play("Mouse0", "hit:" + target, "60");

    /// <summary>
    /// Sounds print through AudioSource.Play and logs through Debug.Log, so swapping Console.Out
    /// catches both.
    /// </summary>
    private static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        action();
        Console.SetOut(console);
        return log.ToString();
    }

    /// <summary>
    /// Reads Engine.objects directly, so unlike GameObject.Find it also finds inactive objects such
    /// as a person who is not playing.
    /// </summary>
    private static T Of<T>(string name) => Engine.objects.Find(o => o.name == name).GetComponent<T>();

    private static GameObject Ball() => GameObject.Find("SneezeBall(Clone)");

    [Fact]
    public void StartShowsDayOneTwoSneezesAndFirstPersonsView()
    {
        Assert.StartsWith("Office Scene | Day: 01 | sneezes 2 | view Alice", Example.Status());
    }

    [Fact]
    public void SneezeLaunchesBallMarksTargetAndSwitchesSound()
    {
        string log = Logged(() => Play("Mouse0"));
        Assert.Contains("view none | cursor None", Example.Status());
        Assert.Contains("ball (0.0, 2.0, -0.0) velocity (0.0, 19.8, -0.5) yaw 180.0 | crosshair (0.0, 0.0, 10.0)", Example.Status());
        Assert.Null(GameObject.Find("Crosshair"));
        Assert.Equal("One shot audio plays Sneeze\nAmbient plays Whoosh\nMusic plays Epic\n", log);
        Assert.Contains(Engine.objects, o => o.GetComponent<AudioSource>() is AudioSource a && a.isPlaying && a.clip.name == "Sneeze");
    }

    [Fact]
    public void SteeringTurnsAndThrustsAndFansAndVentsPush()
    {
        Play("Mouse0", "A");
        Assert.Equal(179.2f, Ball().transform.eulerAngles.y, 3);
        Rigidbody body = Ball().GetComponent<Rigidbody>();
        Vector3 before = body.velocity;
        Play("W");
        Assert.Equal(before.z + 0.016f, body.velocity.z, 4);
        before = body.velocity;
        Play("enter:Fan");
        // Gravity takes 9.81 × 0.02 = 0.1962 off velocity.y in each frame, so the fan's own share
        // is −10 and the vent's below is +5.
        Assert.Equal(before.y - 10 - 0.1962f, body.velocity.y, 3);
        before = body.velocity;
        Play("enter:Vent");
        Assert.Equal(before.y + 5 - 0.1962f, body.velocity.y, 3);
    }

    [Fact]
    public void SplatHidesBallShowsEffectThenReturnsControl()
    {
        Fncs.rand = new Draw(0);
        Assert.EndsWith("Epic\nSneezeBall(Clone) plays Splat1\n", Logged(() => Play("Mouse0", "hit:Wall hit:Desk")));
        Assert.False(Ball().GetComponent<Renderer>().enabled);
        // 16 frames move Time.time on by 0.32 seconds.
        Play("16");
        Assert.NotNull(GameObject.Find("SplatEffect"));
        string log = Logged(() => Play("30"));
        Assert.Null(Ball());
        Assert.Equal("Ambient plays OfficeBackground\nMusic plays Spooky\n", log);
        Assert.EndsWith("sneezes 1 | view Alice (10.0, 0.0, 0.0) | cursor Locked | points " + Fncs.POINTS, Example.Status());
        Assert.NotNull(GameObject.Find("Crosshair"));
    }

    [Fact]
    public void HitsOnPersonAndHeadScoreAndInfectAtDaysEnd()
    {
        int points = Fncs.POINTS;
        Sneeze("Carol");
        Play("Mouse0", "hit:BobHead");
        Assert.Equal(points + 20, Fncs.POINTS);
        Assert.Contains("Day: 02 | sneezes 2 | view Carol", Play("60"));
        Assert.True(Of<Person>("Bob").CalculateInfected());
    }

    [Fact]
    public void ItemHitGivesItsPersonAChanceRolledAtDaysEnd()
    {
        Sneeze("Desk");
        Play("Mouse0", "hit:Wall");
        Fncs.rand = new Draw(24);
        Assert.Contains("view Carol", Play("60"));
    }

    [Fact]
    public void LastSneezeEndsTheDayAndHandsOver()
    {
        Sneeze("Bob");
        Assert.Contains("Day: 02 | sneezes 2 | view Bob", Sneeze("Wall"));
        Assert.False(Of<ContagiousPerson>("Alice").enabled || Of<FirstPersonController>("Alice").enabled);
        Assert.True(Of<ContagiousPerson>("Bob").enabled && Of<FirstPersonController>("Bob").enabled);
    }

    [Fact]
    public void LastDayLosesToTheLoserScreenWithTheCursorFree()
    {
        // Sets the day directly on the shared DayCount before the two sneezes.
        Of<DayCount>("Main").day = 27;
        Sneeze("Wall");
        Assert.Contains("Gameover", Logged(() => Sneeze("Wall")));
        Assert.Equal("Loser | cursor None", Example.Status());
    }

    [Fact]
    public void ReachingTheBossWinsWithTheCursorFree()
    {
        Sneeze("Boss");
        Assert.Contains("WIN!", Logged(() => Sneeze("Wall")));
        Assert.Equal("Winner | cursor None", Example.Status());
    }

    [Fact]
    public void EndingButtonsPlayTheClickThenLoadAfterItsLength()
    {
        SceneManager.LoadScene("Loser");
        // An empty line plays one frame, and the pending load runs at the end of that frame.
        Play("");
        // The click lasts 0.3 seconds, which is 15 frames. After 10 frames the scene is still
        // Loser, and 10 more frames reach Office Scene.
        Assert.Equal("ButtonClickingSound plays Click\n", Logged(() => Play("ClickReplay", "10")));
        Assert.StartsWith("Loser", Example.Status());
        Assert.StartsWith("Office Scene", Play("10"));
        SceneManager.LoadScene("Winner");
        Assert.StartsWith("MainMenu", Play("", "ClickMainMenu", "20"));
    }

    [Fact]
    public void CheatNeedsCtrlAltAndInfectsTheNextHigherIndex()
    {
        Assert.Contains("Day: 01", Play("LeftAlt Mouse1"));
        // The empty line releases Mouse1, so in the next line it reads as a fresh press together
        // with both modifiers.
        Assert.Contains("Day: 02 | sneezes 2 | view Bob", Play("", "LeftControl LeftAlt Mouse1"));
    }

    [Fact]
    public void MResetsTheContagionsCamera()
    {
        Assert.Contains("view Alice (10.0, 0.0, 0.0)", Example.Status());
        Assert.Contains("view Alice (0.0, 0.0, 0.0)", Play("M"));
    }

    [Fact]
    public void MenuPivotTurnsWithWAndTheCameraEasesAfterIt()
    {
        SceneManager.LoadScene("MainMenu");
        Play("");
        Assert.Equal("MainMenu | pivot yaw 2.0 | camera yaw 0.2", Play("W"));
    }
}
