// Each test starts from a fresh engine and fresh assets, and plays as the host does.
using System.Collections.Generic;
using System.Reflection;
using Inventory.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Step(string line) => Program.Step(line);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static IReadOnlyList<string> Loaded => SceneManager.loadedScenes;

    protected static Vector3 PlayerAt => PlayerControl.instance.transform.position;

    // Loads MainScene and plays its intro: the player shows at 9.5 s and the UI at 10 s, and the
    // intro's calls scheduled until then have all run by 20 s.
    protected static void Level()
    {
        SceneManager.LoadScene("MainScene");
        Step("1200");
    }

    protected static T Field<T>(object target, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        return (T)(target.GetType().GetField(name, flags) ?? target.GetType().GetField($"<{name}>k__BackingField", flags)).GetValue(target);
    }

    protected static List<InventoryItem> Slots(InventorySo inventory) => Field<List<InventoryItem>>(inventory, "inventoryItems");

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, was {actual}");

    protected static Vector3 At(string name) => Find(name).transform.position;
}
