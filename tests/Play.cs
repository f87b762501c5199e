/*
 * Gives every test a fresh player run: all writable static fields in the assemblies holding
 * GameplayScript, Engine and Player are captured once, after their static constructors run. Each
 * test's constructor writes them back, calls Engine.Reset and routes Console.Out into its own
 * buffer until Dispose. Parallel runs are off because the tests share this static state and the
 * console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the player: the static state of the game, the engine and the example as
/// the process began, an empty scene and empty prefs; the log is read from standard output.
/// </summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// Initialized once, on first use of Play, so every later test restores the values of that
    /// moment.
    /// </summary>
    static readonly List<KeyValuePair<FieldInfo, object>> initial = Snapshot();
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    static List<KeyValuePair<FieldInfo, object>> Snapshot()
    {
        var types = new[] { typeof(GameplayScript), typeof(Engine), typeof(Player) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters).ToList();
        // Runs the static constructors first so the snapshot holds initialized values, not
        // defaults.
        foreach (Type type in types) RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        // Reference-type values are kept as references, so objects changed in place are not
        // reverted.
        return types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
    }

    protected Play()
    {
        foreach (var field in initial) field.Key.SetValue(null, field.Value);
        Engine.Reset();
        Console.SetOut(log);
    }

    /// <summary>
    /// Puts back the writer that was current when this test's instance was built.
    /// </summary>
    public void Dispose() { Console.SetOut(console); }

    protected static void Start(string scene, params string[] commands)
    {
        Player.Start(scene);
        Do(commands);
    }

    protected static void Do(params string[] commands) { foreach (string command in commands) Player.Run(command); }
    protected string Log { get { return log.ToString(); } }
    protected static GameObject Obj(string name) { return Player.Named(name); }
    protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static string Scene { get { return Application.loadedLevelName; } }
}
