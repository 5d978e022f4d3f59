using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a fresh run of the program on the menu, and reads what a player would see.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(output);
        Program.Start();
    }

    protected int Ads() => output.ToString().Split('\n').Count(line => line.StartsWith("ad: "));

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static bool Muted(string script) => GameObject.Find(script).GetComponent<AudioSource>().mute;
}
