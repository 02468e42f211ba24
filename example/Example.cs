// Does the host's part: lays out the scene the scripts expect, then runs one frame for each line read,
// pressing the keys it names, and prints the scene after it.
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.XR;

public static class Example
{
    /// <summary>
    /// Clears the engine first, so each call rebuilds the scene from nothing and resets the
    /// tracking switches. Objects are created in this order because Engine.Frame updates scripts in
    /// the order their objects were made: the rig's three scripts run before VRMirror, which runs
    /// before GenerateStimuli.
    /// </summary>
    public static void LayOut()
    {
        Engine.Clear();
        var rig = new GameObject("MainCameraParent");
        rig.AddComponent<CameraFlipper>();
        rig.AddComponent<CameraReset>();
        rig.AddComponent<ToggleTracking>();
        var camera = new GameObject("Main Camera");
        // The rig stays at the origin and unturned, so this local position is also the camera's
        // world position until the rig moves.
        camera.transform.SetParent(rig.transform);
        camera.transform.localPosition = new Vector3(0.5f, 1.7f, -1);
        camera.AddComponent<Camera>();
        Place("Blue_one", new Vector3(0.5f, 1.7f, 1)).AddComponent<Renderer>();
        Place("Blue_two", new Vector3(0.5f, 1.7f, 4)).AddComponent<Renderer>();
        Place("Red", new Vector3(-0.5f, 1.7f, 3)).AddComponent<Renderer>();
        // EndWall and New Text get no Renderer, so the printout lists them without shown or
        // hidden.
        Place("EndWall", new Vector3(0, 1.5f, 5));
        Place("New Text", new Vector3(0, 2.5f, 4.9f));
        new GameObject("CopyCube").AddComponent<VRMirror>();
        new GameObject("Stimuli").AddComponent<GenerateStimuli>();
    }

    static GameObject Place(string name, Vector3 position)
    {
        var thing = new GameObject(name);
        thing.transform.position = position;
        return thing;
    }

    public static void Main()
    {
        LayOut();
        Console.WriteLine("One frame a line: type its keys (F Tab S P R M), then Enter.");
        var camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        var sinceLastFrame = Stopwatch.StartNew();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Split with no arguments breaks the line on whitespace. A word is a key when it
            // equals a KeyCode name, ignoring case, so "f tab x" presses F and Tab and drops x.
            var words = line.Split();
            var keys = Enum.GetValues<KeyCode>().Where(key => words.Contains(key.ToString(), StringComparer.OrdinalIgnoreCase));
            // The seconds include the time spent typing the line, so the scripts' delays pass in
            // real time between Enter presses.
            Engine.Frame((float)sinceLastFrame.Elapsed.TotalSeconds, keys.ToArray());
            sinceLastFrame.Restart();
            foreach (var thing in Engine.scene)
            {
                var renderer = thing.GetComponent<Renderer>();
                Console.WriteLine($"{thing.name}: position {thing.transform.position} rotation {thing.transform.rotation.eulerAngles} scale {thing.transform.localScale}"
                    + (renderer == null ? "" : renderer.enabled ? " shown" : " hidden"));
            }
            Console.WriteLine($"positional tracking off: {InputTracking.disablePositionalTracking}; camera's auto tracking off: {XRDevice.autoTrackingOff.Contains(camera)}");
        }
    }
}
