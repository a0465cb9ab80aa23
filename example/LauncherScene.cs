using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The scene that the Unity editor would hold, built in code: two projectile prefabs, the
/// trajectory line, the readouts, the launcher with its inputs and the manager with its dropdown.
/// </summary>
public class LauncherScene
{
    public ProjectileManager manager;
    public LauncherController launcher;
    public TrajectoryVisualizer visualizer;
    public RealTimeData readouts;

    public LauncherScene()
    {
        visualizer = Add<TrajectoryVisualizer>();
        visualizer.lineRenderer = visualizer.gameObject.AddComponent<LineRenderer>();
        readouts = Add<RealTimeData>();
        readouts.velocityText = Add<TMP_Text>();
        readouts.heightText = Add<TMP_Text>();
        readouts.distanceText = Add<TMP_Text>();
        launcher = Add<LauncherController>();
        launcher.velocityInput = Add<TMP_InputField>();
        launcher.angleInput = Add<TMP_InputField>();
        launcher.windXInput = Add<TMP_InputField>();
        launcher.windYInput = Add<TMP_InputField>();
        launcher.launchPosition = new GameObject("LaunchPosition").transform;
        launcher.trajectoryVisualizer = visualizer;
        launcher.realTimeData = readouts;
        manager = Add<ProjectileManager>();
        manager.projectilePrefabs = new[] { Prefab("Ball", 9.81f), Prefab("Moon Ball", 1.62f) };
        manager.projectileDropdown = Add<TMP_Dropdown>();
        manager.launcherController = launcher;
        manager.trajectoryVisualizer = visualizer;
        manager.realTimeData = readouts;
    }

    static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static ProjectileController Prefab(string name, float gravity)
    {
        ProjectileController prefab = new GameObject(name, asset: true).AddComponent<ProjectileController>();
        prefab.gravity = gravity;
        return prefab;
    }

    // Types the words into the four input fields, a missing one left empty, presses Launch as the
    // button's onClick does, and returns the projectile it spawned.
    public ProjectileController Launch(params string[] words)
    {
        TMP_InputField[] inputs = { launcher.velocityInput, launcher.angleInput, launcher.windXInput, launcher.windYInput };
        for (int i = 0; i < inputs.Length; i++)
            inputs[i].text = i < words.Length ? words[i] : "";
        launcher.LaunchProjectile();
        return Object.FindObjectsOfType<ProjectileController>().Last();
    }
}
