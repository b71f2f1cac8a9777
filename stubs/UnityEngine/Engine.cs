// A plain stand-in for the Unity engine, written from what the game's scripts call:
// the frame (Engine.Step), time, input and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new();
    static int frame;
    internal static bool stepping;

    // Runs a coroutine up to its next yield; null waits a frame, WaitForSeconds that much time.
    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
    }

    internal static IEnumerable<T> All<T>() =>
        GameObject.scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToList();

    public static void Step(float deltaTime)
    {
        stepping = true;
        frame++;
        Time.deltaTime = deltaTime * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var behaviour in All<MonoBehaviour>())
        {
            if (!behaviour.gameObject.active) continue;
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            behaviour.Send("Update");
        }
        foreach (var r in routines.ToList())
        {
            if (!r.owner.gameObject.active) routines.Remove(r);
            else if (r.frame < frame && r.until <= Time.time)
            {
                routines.Remove(r);
                Run(r.owner, r.routine);
            }
        }
        Physics.Step();
        Input.down.Clear();
        stepping = false;
        if (SceneManager.next != null) Load();
    }

    // Every object leaves; the active scene takes the new name.
    internal static void Load()
    {
        GameObject.scene.Clear();
        routines.Clear();
        Physics.touching.Clear();
        Physics.ignored.Clear();
        SceneManager.active = SceneManager.next;
        SceneManager.next = null;
    }
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public static class Input
{
    static Dictionary<string, float> axes = new();
    internal static HashSet<string> down = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;

    // The button is down for the next frame only.
    public static void PressButton(string buttonName) => down.Add(buttonName);
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);

    public static void LogError(object message) => Console.Error.WriteLine(message);

    // There is no renderer: nothing is drawn.
    public static void DrawRay(Vector3 start, Vector3 dir, Color color)
    {
    }
}
