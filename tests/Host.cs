using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with nothing saved and no key held.
public abstract class Host
{
    protected Host()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        foreach (var axis in new[] { "Horizontal", "Vertical", "Jump" }) Input.SetAxis(axis, 0);
        Engine.Step(0.02f);
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Inactive objects are left out, so a switched-off object counts as gone.
    /// </summary>
    protected static GameObject[] Tagged(string tag) => Engine.Objects.Where(o => o.tag == tag && o.activeSelf).ToArray();

    /// <summary>
    /// Alive means still in the engine's object list: destroyed, not merely hidden.
    /// </summary>
    protected static bool Alive(GameObject obj) => Engine.Objects.Contains(obj);
}
