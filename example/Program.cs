// The start: does the Unity editor's part (builds the scene) and the player's (runs frames and
// takes the user's input). Each line of input is a launch: velocity angle windX windY [type index].
using System;
using UnityEngine;

const float frameTime = 0.02f;
LauncherScene scene = new LauncherScene();
PlayerLoop.RunFrame(frameTime);

string line;
while (!string.IsNullOrEmpty(line = Console.ReadLine()))
{
    string[] words = line.Split(' ');
    ProjectileController projectile;
    try
    {
        if (words.Length > 4) scene.manager.projectileDropdown.value = int.Parse(words[4]);
        projectile = scene.Launch(words);
    }
    catch (Exception e)
    {
        // Unity's console logs what a handler throws, and the player goes on.
        Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        continue;
    }

    LineRenderer trajectory = scene.visualizer.lineRenderer;
    Vector3 last = trajectory.GetPosition(trajectory.positionCount - 1);
    Console.WriteLine($"{scene.launcher.projectilePrefab.name}: trajectory of {trajectory.positionCount} points, last ({last.x:F2}, {last.y:F2})");

    // Plays up to 10 s of flight, showing the readouts every 0.5 s and once the projectile is gone.
    for (int frame = 1; frame <= 500 && projectile != null; frame++)
    {
        PlayerLoop.RunFrame(frameTime);
        if (frame % 25 == 0 || projectile == null)
            Console.WriteLine($"  {frame * frameTime:F2} s  {scene.readouts.velocityText.text}  {scene.readouts.heightText.text}  {scene.readouts.distanceText.text}");
    }
}
