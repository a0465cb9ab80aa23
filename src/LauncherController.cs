/*
 * Reads speed, angle and wind from four text fields, spawns the currently assigned projectile
 * prefab at the launch point with those values, then hands the new instance to the trajectory line
 * and the live readout. ProjectileManager sets which prefab is assigned when the dropdown changes.
 */
using UnityEngine;
using TMPro;

public class LauncherController : MonoBehaviour
{
    public ProjectileController projectilePrefab;
    public TMP_InputField velocityInput;
    public TMP_InputField angleInput;
    public TMP_InputField windXInput;
    public TMP_InputField windYInput;
    public Transform launchPosition;
    public TrajectoryVisualizer trajectoryVisualizer;
    public RealTimeData realTimeData;

    public void LaunchProjectile()
    {
        // Obter os valores dos InputFields
        float speed = float.Parse(velocityInput.text);
        // Each float.Parse throws on empty or non-numeric text, so one bad field stops the launch
        // before any projectile is spawned.
        float angle = float.Parse(angleInput.text);
        Vector2 windForce = new Vector2(float.Parse(windXInput.text), float.Parse(windYInput.text));

        // Criar o projétil
        ProjectileController projectile = Instantiate(projectilePrefab, launchPosition.position, Quaternion.identity);
        // These fields are set before the instance's Start runs, so Start sees them when it
        // derives the launch velocity.
        projectile.initialVelocity = speed;
        projectile.launchAngle = angle;
        projectile.windForce = windForce;

        // Atualizar a visualização da trajetória
        trajectoryVisualizer.SetProjectilePrefab(projectile);
        // Also restarts the readout's flight clock.
        realTimeData.SetCurrentProjectile(projectile);
    }
}
