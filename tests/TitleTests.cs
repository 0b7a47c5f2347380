/*
 * Tests the title scene pieces: the SoundManager singleton, the start button, blinking text, the
 * rotator and the ConsolePro logging calls. Output swaps Console.Out for a StringWriter around an
 * action and restores it in finally, so a failing assertion inside still puts the console back.
 * The assertions then search the captured text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    public TitleTests()
    {
        Host.Reset();
        Scenes.Register();
    }

    private static string Output(Action action)
    {
        var writer = new StringWriter();
        var original = Console.Out;
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(original);
        }
        return writer.ToString();
    }

    [Fact]
    public void SpacePlaysTheDecideSoundThroughTheSceneSoundManager()
    {
        // Before any scene is loaded, Instance is null and a warning is printed.
        Assert.Contains("Warning: SoundManager is not found", Output(() => Assert.True(SoundManager.Instance == null)));

        SceneManager.LoadScene("Title");
        var second = new GameObject("Second") { tag = "GameController" }.AddComponent<SoundManager>();
        Host.Step();
        // A second SoundManager tagged GameController is expected to remove itself on its first
        // step, leaving the scene's own one.
        Assert.True(second == null);

        Input.Press(KeyCode.Space);
        Assert.Contains("Play sound decide", Output(Host.Step));
        // The sound plays only on the frame Space is pressed, and Play(null) prints nothing.
        Assert.DoesNotContain("Play sound", Output(Host.Step));
        Assert.Equal("", Output(() => SoundManager.Play(null)));
    }

    [Fact]
    public void TheButtonLoadsItsScene()
    {
        SceneManager.LoadScene("Title");
        Host.Step();
        Scenes.StartButton.onClick.Invoke();
        Assert.True(Scenes.StartButton == null);
        Assert.True(Scenes.Player != null);
    }

    [Fact]
    public void TextBlinksForwardThenBackKeepingItsColour()
    {
        var text = new GameObject("Text").AddComponent<Text>();
        text.color = new Color(0.2f, 0.4f, 0.6f, 1);
        var blinker = text.gameObject.AddComponent<TextBlinker>();
        Host.Set(blinker, "_text", text);
        Host.Set(blinker, "_animationCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));

        Host.Run(0.25f);
        // With a linear curve, alpha follows time up to 1 and then runs back, so 1.25 s gives
        // about 0.75. The ranges leave room for frame steps.
        Assert.InRange(text.color.a, 0.2f, 0.25f);
        Host.Run(1);
        Assert.InRange(text.color.a, 0.75f, 0.8f);
        Assert.Equal((0.2f, 0.4f, 0.6f), (text.color.r, text.color.g, text.color.b));
    }

    [Fact]
    public void ObjectTurnsByItsSpeedEachSecond()
    {
        var rotator = new GameObject("Logo").AddComponent<ObjectRotator>();
        Host.Set(rotator, "_rotateSpeed", new Vector3(10, 90, 0));
        Host.Run(0.5f);
        Assert.Equal("(5.00, 45.00, 0.00)", rotator.transform.rotation.eulerAngles.ToString());

        var pitcher = new GameObject("Pitcher").AddComponent<ObjectRotator>();
        Host.Set(pitcher, "_rotateSpeed", new Vector3(90, 0, 0));
        Host.Run(1.5f);
        // A 135 degree pitch comes back as the equivalent triple (45, 180, 180), because the x
        // angle is reported no further than 90 from level.
        Assert.Equal("(45.00, 180.00, 180.00)", pitcher.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void ConsoleProCallsLogTheirLines()
    {
        // Clear adds nothing to the expected text, which ends after the Watch line.
        Assert.Equal("hit\nCPAPI:{\"cmd\":\"Filter\" \"name\":\"Coins\"}\ncoins : 3\nCPAPI:{\"cmd\":\"Watch\" \"name\":\"coins\"}\n", Output(() =>
        {
            ConsoleProDebug.LogToFilter("hit", "Coins");
            ConsoleProDebug.Watch("coins", "3");
            ConsoleProDebug.Clear();
        }));

        new GameObject("Server").AddComponent<TalraRex.ConsoleProRemoteServer>();
        Assert.Contains("Remote Server is disabled", Output(Host.Step));
    }
}
