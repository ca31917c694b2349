using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's world is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset world, its own PlayerPrefs file and the player's Title scene.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        World.reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Scenes.register();
        open("Title");
    }

    // Loads the scene at the end of a frame, then runs the frame that starts it.
    protected static void open(string scene)
    {
        SceneManager.LoadScene(scene);
        World.frame();
        World.frame();
    }

    // The game started again: the saved PlayerPrefs are read anew.
    protected static void restart()
    {
        World.reset();
        open("Title");
    }

    protected static void play(params string[] commands)
    {
        foreach (string command in commands) Player.command(command);
    }

    // The object at a path, as the player's commands find it.
    protected static GameObject find(string path) { return Player.find(path); }

    protected static string text(string path) { return find(path).GetComponent<Text>().text; }

    protected static string state(string path) { return find(path).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).name; }
}

/// <summary>
/// Stands where the game's messages land, and counts them.
/// </summary>
public class Probe : MonoBehaviour
{
    public int dies;
    public float pushed;

    void die() { dies++; }

    void getBack(float val) { pushed = val; }

    public static Probe at(Vector3 position)
    {
        GameObject go = new GameObject("probe");
        go.transform.position = position;
        return go.AddComponent<Probe>();
    }
}
