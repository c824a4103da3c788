using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps static state: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected StringWriter log = new StringWriter();

    protected Scene()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        LoadingTimer.iterator = 0;
        Console.SetOut(log);
    }

    protected static GameObject Make(string name, float x = 0, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, 0);
        made.transform.parent = parent;
        return made;
    }
}
