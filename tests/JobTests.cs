/*
 * Drives the example scene by hand, with one Engine.Frame per step and chosen seconds and keys.
 * Checks the rig's turn and the camera's place, which objects are shown and at what size, the
 * tracking switches, and where CopyCube and New Text sit. The engine's clock is the sum of those
 * seconds, so each test decides when delayed hiding comes due.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.XR;
using Xunit;

// One class, since the scene is shared: each test lays it out anew, as the example does.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this rebuilds the shared static scene before
    /// every test and clears the clock, the waiting coroutines and the tracking switches.
    /// </summary>
    public JobTests() => Example.LayOut();

    static Transform Find(string name) => GameObject.Find(name).transform;

    static bool Shown(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;

    static float Size(string name) => Find(name).localScale.x;

    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3, $"expected {expected}, got {actual}");

    [Fact]
    public void FTurnsTheRigHalfATurnAndTwoPressesRestoreIt()
    {
        Engine.Frame(0.1f, KeyCode.F);
        // A half turn about y of a rig at the origin takes the camera's local (0.5, 1.7, -1) to
        // (-0.5, 1.7, 1).
        Near(new Vector3(0, 180, 0), Find("MainCameraParent").rotation.eulerAngles);
        Near(new Vector3(-0.5f, 1.7f, 1), Find("Main Camera").position);
        Engine.Frame(0.1f, KeyCode.F);
        Near(new Vector3(0.5f, 1.7f, -1), Find("Main Camera").position);
    }

    [Fact]
    public void TabPutsTheCameraAtTheOriginAfterAFlip()
    {
        Engine.Frame(0.1f, KeyCode.F);
        Engine.Frame(0.1f, KeyCode.Tab);
        Near(Vector3.zero, Find("Main Camera").position);
    }

    [Fact]
    public void SHidesRedAtOnceAndTheBlueBallsAfterTwoSecondsWhileSizesFollowTheDistance()
    {
        Engine.Frame(1);
        Assert.Equal(0.5f, Size("Blue_one"), 3);
        Assert.Equal(0.98f, Size("Blue_two"), 3);
        // S comes at clock 2. At clock 3 Blue_one is still shown; at clock 4, two seconds after S,
        // both blue balls are hidden.
        Engine.Frame(1, KeyCode.S);
        Assert.False(Shown("Red"));
        Engine.Frame(1);
        Assert.True(Shown("Blue_one"));
        Engine.Frame(1);
        Assert.False(Shown("Blue_one") || Shown("Blue_two"));
    }

    [Fact]
    public void ASecondSWithinTheDelayDecidesTheBlueBallsAndSizingStopsWhileOff()
    {
        Engine.Frame(1);
        Engine.Frame(1, KeyCode.S);
        // Blue_two is moved to Blue_one's distance while sizing is off. Its size is still 0.98 at
        // clock 2.5, so no resize happened.
        Find("Blue_two").position = new Vector3(0.5f, 1.7f, 1);
        Engine.Frame(0.5f);
        Assert.Equal(0.98f, Size("Blue_two"), 3);
        Engine.Frame(0.5f, KeyCode.S);
        // The second S at clock 3 falls within the delay. The frame to clock 4 passes the time set
        // by the first S, yet all three objects stay shown.
        Engine.Frame(1);
        Assert.True(Shown("Red") && Shown("Blue_one") && Shown("Blue_two"));
        Assert.Equal(0.46f, Size("Blue_two"), 3);
    }

    [Fact]
    public void PAndRSwitchTheirTrackingSettingsOffAndOn()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        var camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Engine.Frame(0.1f, KeyCode.P, KeyCode.R);
        Assert.Contains("HIT1", output.ToString());
        Assert.True(InputTracking.disablePositionalTracking && XRDevice.autoTrackingOff.Contains(camera));
        Engine.Frame(0.1f, KeyCode.P, KeyCode.R);
        Assert.False(InputTracking.disablePositionalTracking || XRDevice.autoTrackingOff.Contains(camera));
    }

    [Fact]
    public void MSwitchesCopyCubeBetweenFollowingAndTheMirroredPointAndBack()
    {
        var camera = Find("Main Camera");
        var text = Find("New Text").position;
        camera.rotation = Quaternion.Euler(10, 30, 20);
        Engine.Frame(1);
        Near(camera.position + new Vector3(0, 0, 3), Find("CopyCube").position);
        Near(new Vector3(10, 30, 20), Find("CopyCube").rotation.eulerAngles);
        Engine.Frame(1, KeyCode.M);
        // With t = 2.5, going from the camera at (0.5, 1.7, -1) toward EndWall at (0, 1.5, 5)
        // gives (-0.75, 1.2, 14).
        Near(Vector3.LerpUnclamped(camera.position, Find("EndWall").position, 2.5f), Find("CopyCube").position);
        // The x and z angles of (10, 30, 20) are negated, which gives 350 and 340 in the 0..360
        // range.
        Near(new Vector3(350, 30, 340), Find("CopyCube").rotation.eulerAngles);
        Near(text - new Vector3(0, 0, 1.2f), Find("New Text").position);
        Engine.Frame(1, KeyCode.M);
        Near(text, Find("New Text").position);
        Near(camera.position + new Vector3(0, 0, 3), Find("CopyCube").position);
    }
}
