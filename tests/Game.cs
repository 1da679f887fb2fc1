using UnityEngine;
using UnityEngine.UI;

// The engine stand-in is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example host's scenes from a reset engine with the host's own commands.</summary>
static class Game
{
    public static void Play(string scene, params string[] commands)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }
}
