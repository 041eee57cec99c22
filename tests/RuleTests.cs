/*
 * Tests the infection, number-helper and music-switch rules through the game's own classes.
 * Fncs.rand is shared static state, so each test that draws sets a Draw first to fix the outcome.
 * The music test registers a scene builder, loads that scene and runs two frames before calling
 * SwitchAudio.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// A fixed draw in place of Fncs.rand.
/// </summary>
public class Draw : Random
{
    private readonly int value;

    public Draw(int value)
    {
        this.value = value;
    }

    /// <summary>
    /// Ignores maxValue and always returns the fixed value.
    /// </summary>
    public override int Next(int maxValue) => value;
}

/// <summary>
/// The rules the jobs rest on, through the game's own classes.
/// </summary>
public class RuleTests
{
    [Fact]
    public void PersonCatchesByABallHitOrAnItemsChanceButNotOnAntibiotics()
    {
        Fncs.rand = new Draw(0);
        Person hit = new GameObject("Hit").AddComponent<Person>();
        // A collision with an untagged object must not count as a hit.
        hit.Collision(new Collision(new GameObject("Wall")));
        Assert.False(hit.CalculateInfected());
        hit.Collision(new Collision(new GameObject("Ball") { tag = "sneeze_ball" }));
        Assert.True(hit.CalculateInfected());
        Person medicated = new GameObject("Medicated").AddComponent<Person>();
        medicated.onAntiBiotics = true;
        medicated.AddInfectionProbability(50);
        Assert.False(medicated.CalculateInfected());
        Person item = new GameObject("Item").AddComponent<Person>();
        item.AddInfectionProbability(50);
        // With a chance of 50, a draw of 25 misses and 24 catches, so the cut-off lies between
        // them.
        Fncs.rand = new Draw(25);
        Assert.False(item.CalculateInfected());
        Fncs.rand = new Draw(24);
        Assert.True(item.CalculateInfected());
    }

    [Fact]
    public void FncsPadsRoundsHalvesToEvenAndDrawsBelowTheNumber()
    {
        Assert.Equal("03", 3.PadNumber(2));
        Assert.Equal("123", 123.PadNumber(2));
        // Halves round to the even neighbour: 2.5 gives 2 and 3.5 gives 4.
        Assert.Equal(2, 2.5f.RoundFloat());
        Assert.Equal(4, 3.5f.RoundFloat());
        Fncs.rand = new Draw(25);
        // A draw counts only when strictly below the number: 25 fails against 25, and 25.5 passes.
        Assert.False(Fncs.InRange(25, 100));
        Assert.True(Fncs.InRange(25.5f, 100));
    }

    [Fact]
    public void MusicSwitchPlaysRegisteredNamesOnly()
    {
        MusicChangeScript paired = null, unpaired = null;
        Engine.scenes["Music"] = () =>
        {
            paired = Switch(new[] { "Spooky", "Epic" }, "Spooky", "Epic");
            // Registers one name against two clips.
            unpaired = Switch(new[] { "Spooky" }, "Spooky", "Epic");
        };
        SceneManager.LoadScene("Music");
        Engine.Frame();
        Engine.Frame();
        paired.SwitchAudio("Epic");
        // An unregistered name must leave the Epic clip in place.
        paired.SwitchAudio("Whoosh");
        unpaired.SwitchAudio("Spooky");
        Assert.Equal("Epic", paired.GetComponent<AudioSource>().clip.name);
        // The test expects no clip to be set when names and clips differ in count.
        Assert.Null(unpaired.GetComponent<AudioSource>().clip);
    }

    private static MusicChangeScript Switch(string[] names, params string[] clips)
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        MusicChangeScript script = music.AddComponent<MusicChangeScript>();
        script.names = names;
        // Empty clips carry only a name to match on.
        script.clips = Array.ConvertAll(clips, clip => new AudioClip { name = clip });
        return script;
    }
}
