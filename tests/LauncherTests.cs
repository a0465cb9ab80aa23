using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene and clock are static: the tests stay in one class, which xunit runs one
// test at a time.
public class LauncherTests
{
    readonly LauncherScene scene;

    public LauncherTests()
    {
        PlayerLoop.Reset();
        scene = new LauncherScene();
        PlayerLoop.RunFrame(0.02f);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame(0.02f);
    }

    static int FramesUntilGone(ProjectileController projectile)
    {
        int frames = 0;
        for (; projectile != null && frames < 1000; frames++)
            PlayerLoop.RunFrame(0.02f);
        return frames;
    }

    [Fact]
    public void ManagerFillsTheDropdownAndHandsOnThePickedType()
    {
        ProjectileController[] prefabs = scene.manager.projectilePrefabs;
        Assert.Equal(new[] { "Ball", "Moon Ball" }, scene.manager.projectileDropdown.options.Select(option => option.text));
        Assert.Same(prefabs[0], scene.launcher.projectilePrefab);

        scene.manager.projectileDropdown.value = 1;
        Assert.Same(prefabs[1], scene.launcher.projectilePrefab);
        Assert.Same(prefabs[1], scene.readouts.projectilePrefab);
        // The preview falls from the resting prefab under the picked type's gravity.
        Assert.Equal(-0.5 * prefabs[1].gravity * 0.01, scene.visualizer.lineRenderer.GetPosition(1).y, 1e-5);
    }

    [Fact]
    public void LaunchSpawnsTheTypedProjectileAtTheLaunchPosition()
    {
        scene.launcher.launchPosition.position = new Vector3(1, 2, 0);
        ProjectileController projectile = scene.Launch("20", "45", "0.5", "-1");

        Assert.Equal((20f, 45f, new Vector2(0.5f, -1)), (projectile.initialVelocity, projectile.launchAngle, projectile.windForce));
        Assert.Equal(new Vector3(1, 2, 0), projectile.transform.position);
        Assert.Equal(new Vector3(1, 2, 0), scene.visualizer.lineRenderer.GetPosition(0));

        // An empty field fails the parse before anything is spawned.
        Assert.Throws<FormatException>(() => scene.Launch("20", "", "0", "0"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ProjectileController>());
    }

    [Fact]
    public void PreviewEndsAtTheFirstPointBelowTheLaunchHeight()
    {
        LineRenderer line = scene.visualizer.lineRenderer;
        scene.Launch("10", "45", "0", "0");
        // The path drops below its start between 1.4 s and 1.5 s.
        Assert.Equal(16, line.positionCount);
        Assert.Equal(10.607, line.GetPosition(15).x, 1e-3);

        // An upward wind stronger than gravity keeps every point above it.
        scene.Launch("10", "45", "0", "10");
        Assert.Equal(scene.visualizer.pointsCount, line.positionCount);
    }

    [Fact]
    public void ProjectileFliesTheClosedFormAndIsRemovedPastTheBottomOrRightEdge()
    {
        ProjectileController projectile = scene.Launch("10", "60", "1", "0.5");
        Frames(50);
        // At 1 s: x = 5 + 1 / 2, y = 8.660 - 9.81 / 2 + 0.5 / 2.
        Assert.Equal(5.5, projectile.transform.position.x, 1e-3);
        Assert.Equal(4.005, projectile.transform.position.y, 1e-3);

        // Without wind, it drops below y = -20 at 3.09 s, while x is 15.
        Assert.Equal(155, FramesUntilGone(scene.Launch("10", "60", "0", "0")));
        // Passes x = 30 at 0.43 s, while y is -0.9.
        Assert.Equal(22, FramesUntilGone(scene.Launch("70", "0", "0", "0")));
    }

    [Fact]
    public void ReadoutsShowTheFlightFromItsLaunchAndKeepTheLastValues()
    {
        Frames(100);
        ProjectileController projectile = scene.Launch("10", "60", "1", "0.5");
        Frames(25);
        Vector3 position = projectile.transform.position;
        Frames(1);
        // The readouts ran before the projectile moved in this frame: they show where it stood,
        // and its speed at 0.52 s of flight, wind included: (5.52, 3.82).
        Assert.Equal("Velocity: 6.71 m/s", scene.readouts.velocityText.text);
        Assert.Equal($"Height: {position.y:F2} m", scene.readouts.heightText.text);
        Assert.Equal($"Distance: {position.x:F2} m", scene.readouts.distanceText.text);

        FramesUntilGone(projectile);
        string last = scene.readouts.velocityText.text + scene.readouts.heightText.text;
        Frames(10);
        Assert.Equal(last, scene.readouts.velocityText.text + scene.readouts.heightText.text);
    }

    [Fact]
    public void ProjectileTypeIsOnTheAssetMenu()
    {
        CreateAssetMenuAttribute menu = typeof(ProjectileType).GetCustomAttribute<CreateAssetMenuAttribute>();
        Assert.Equal(("ProjectileType", "ScriptableObjects/ProjectileType"), (menu.fileName, menu.menuName));
    }
}
