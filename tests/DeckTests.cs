using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine holds static state (touches, AudioListener.pause, singletons, ad events).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's own scene. Each test begins as a fresh app would: the last scene is
/// disabled, and the listener's static flag is clear.
/// </summary>
public class DeckTests {
    /// <summary>
    /// The previous test's scene. Disabling its objects sends OnDisable to its components before
    /// the new scene is built.
    /// </summary>
    static Host last;
    readonly Host host;
    readonly StringWriter output = new StringWriter();

    public DeckTests()
    {
        if (last != null)
            foreach (GameObject go in last.objects.Values)
                go.SetActive(false);
        // Clears the listener's private static flag. AdmobAdAgent.RetainGameObject deactivates any
        // object passed to it while its flag is already true.
        typeof(AdmobAdListener).GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        AudioListener.pause = false;
        // The console is redirected before the Host is built, so text printed during construction
        // is captured as well.
        Console.SetOut(output);
        host = last = new Host();
    }

    Scratch Deck => host.objects["Deck"].GetComponent<Scratch>();
    AudioSource Loop => SoundPlayer.Instance.loopSoundSource;

    /// <summary>
    /// What was printed since the last call, trimmed.
    /// </summary>
    string Said()
    {
        string said = output.ToString().Trim();
        // Clearing the buffer means the next call returns only text printed after this one.
        output.GetStringBuilder().Clear();
        return said;
    }

    string Frames(int n)
    {
        // The Status line returned by Run is dropped: only the text printed during these frames is
        // returned.
        host.Run("frames " + n);
        return Said();
    }

    [Fact]
    public void SelectScreenWrapsAtBothEndsThenOpensTheDeck()
    {
        // At start, Item0 and Select are shown. SwitchLeft from Item0 wraps to Item2, and
        // SwitchRight from Item2 wraps to Item0.
        Assert.StartsWith("item Item0 | shown Select |", host.Status());
        Assert.StartsWith("item Item2 |", host.Run("send SelectManager SwitchLeft"));
        Assert.StartsWith("item Item0 |", host.Run("send SelectManager SwitchRight"));
        Assert.StartsWith("item Item1 |", host.Run("send SelectManager SwitchRight"));
        Assert.StartsWith("item Item1 | shown Deck |", host.Run("send SelectManager CloseSelect"));
    }

    [Fact]
    public void SongButtonsStartStopAndSwitch()
    {
        // A second click on the same button stops the loop and hides the disc. A click on another
        // button switches the song without a stop in between.
        Assert.Contains("songs off0,on1,off2 | disc disc1 | loop song1 playing", host.Run("send Song1 OnClick"));
        Assert.True(host.objects["Disc"].activeSelf && Loop.loop);
        Assert.Contains("songs off0,off1,off2 | disc disc1 | loop song1 stopped", host.Run("send Song1 OnClick"));
        Assert.False(host.objects["Disc"].activeSelf);
        host.Run("send Song1 OnClick");
        Assert.Contains("songs off0,off1,on2 | disc disc2 | loop song2 playing", host.Run("send Song2 OnClick"));
        Assert.True(host.objects["Disc"].activeSelf);
    }

    [Fact]
    public void ScratchTurnsTheDeckWhileTheSongPausesAndIgnoresTwoFingers()
    {
        host.Run("send SelectManager CloseSelect");
        host.Run("touch Began 700 300 0 -10");
        // 10 px in 0.02 s gives moveSpeed 2.5, and the turn is 2 × -(1 × 100 × 2.5 × 0.02).
        Assert.Equal(-10, host.objects["Deck"].transform.angle, 3);
        Assert.True(AudioListener.pause);
        host.Run("touch Stationary 700 300 0 0");
        // A resting finger gives sign 0 and speed 0, and the pause stays on. Ending the touch
        // restores sign 1, speed 1 and sound, and a two-finger touch changes none of these.
        Assert.Equal((0, 0f, true), (Deck.sign, Deck.moveSpeed, AudioListener.pause));
        host.Run("touch Moved 700 290 0 -10");
        Assert.Equal(-20, host.objects["Deck"].transform.angle, 3);
        host.Run("touch Ended 700 300 0 0");
        Assert.Equal((1, 1f, false), (Deck.sign, Deck.moveSpeed, AudioListener.pause));
        host.Run("touch Began 100 300 0 -10 Began 100 300 0 -10");
        Assert.Equal((1, 1f, false), (Deck.sign, Deck.moveSpeed, AudioListener.pause));
    }

    [Fact]
    public void SongEffectBendsThePitchAndHoldsItUnderARestingFinger()
    {
        host.Run("send Song0 OnClick");
        host.Run("touch Began 700 300 0 -10");
        // The pitch follows the deck's speed and sign: 2.5 when dragging up, 0 at rest and -2.5
        // when dragging down.
        Assert.Equal(2.5, Loop.pitch, 3);
        host.Run("touch Stationary 700 300 0 0");
        Assert.Equal(0, Loop.pitch, 3);
        host.Run("touch Moved 700 300 0 10");
        Assert.Equal(-2.5, Loop.pitch, 3);
        host.Run("touch Ended 700 300 0 0");
        Assert.Equal((1f, 1f), (Loop.pitch, Loop.volume));
    }

    [Fact]
    public void LinkOpensTheAddress()
    {
        host.Run("send Url OnClick");
        Assert.Equal("open URL: https://example.com/deck", Said());
    }

    [Fact]
    public void ReceivedInterstitialIsLoggedAndShown()
    {
        host.Run("ad OnReceiveAdInterstitial");
        Assert.Equal("AdmobAdListener - OnReceiveAdInterstitial() Fired.\ninterstitial shown", Said());
    }

    [Fact]
    public void ScratchSoundsAReversalAtOnceAndAHeldDirectionAfterItsWait()
    {
        host.Run("send SelectManager CloseSelect");
        host.Run("touch Began 700 300 0 -10");
        // The frame counts bracket when the sound comes: none within the first 48 frames (0.96 s),
        // and one within the 3 frames after.
        Assert.Equal("", Frames(48));
        Assert.Equal("one-shot: scratch0", Frames(3));
        Assert.Equal("", Frames(12));
        Assert.Equal("one-shot: scratch0", Frames(4));
        host.Run("touch Stationary 700 300 0 0");
        Assert.Equal("", Frames(60));
        // A left-half touch reverses the direction, so scratch2 is printed during the touch's own
        // frame, before any "frames" command.
        host.Run("touch Began 100 300 0 -10");
        Assert.Equal("one-shot: scratch2", Said());
        Assert.Equal("", Frames(28));
        Assert.Equal("one-shot: scratch2", Frames(4));
    }

    /// <summary>
    /// With x either side of 400 and dy either sign, each flip of the half or of the vertical
    /// direction flips the sign.
    /// </summary>
    [Theory]
    [InlineData("700 300 0 -10", 1)]
    [InlineData("700 300 0 10", -1)]
    [InlineData("100 300 0 -10", -1)]
    [InlineData("100 300 0 10", 1)]
    public void FirstTouchSignFollowsTheHalfAndTheVerticalMove(string touch, int sign)
    {
        host.Run("send SelectManager CloseSelect");
        host.Run("touch Began " + touch);
        Assert.Equal(sign, Deck.sign);
    }

    [Fact]
    public void ListenerShowsWithDebugOffAndIsKeptOnceAndEnabledOnly()
    {
        AdmobAdListener listener = host.objects["Ads"].GetComponent<AdmobAdListener>();
        // With debug off, only the plugin's own line is printed, and no log line is.
        listener.debug = false;
        host.Run("ad OnReceiveAdInterstitial");
        Assert.Equal("interstitial shown", Said());
        listener.debug = true;
        // The second scene's Awake replaces the Instance fields, so later Status lines read its
        // sound player. The first scene's listener keeps handling the events until its object is
        // disabled.
        new Host();
        host.Run("ad OnAdShown");
        Assert.Equal("AdmobAdListener - OnAdShown() Fired.", Said());
        host.objects["Ads"].SetActive(false);
        host.Run("ad OnAdShown");
        Assert.Equal("", Said());
    }
}
