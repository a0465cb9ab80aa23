/*
 * Shows live speed, height and distance for the most recently launched projectile.
 * SetCurrentProjectile records the launch moment. Each frame, speed is derived from elapsed time,
 * while height and distance are read straight from the transform.
 */
using UnityEngine;
using TMPro;

public class RealTimeData : MonoBehaviour
{
    public ProjectileController projectilePrefab;
    public TMP_Text velocityText;
    public TMP_Text heightText;
    public TMP_Text distanceText;

    private ProjectileController currentProjectile;
    private float launchTime;

    void Update()
    {
        // Unity's null check becomes true once the projectile destroys itself, so the texts keep
        // their last values.
        if (currentProjectile != null)
        {
            // Calcular a velocidade total
            float flightTime = Time.time - launchTime;
            // Launch components plus wind and gravity times elapsed time. At 10 m/s and 30° with
            // no wind, after 1 s this gives (8.66, −4.81), a magnitude of 9.91.
            Vector2 totalVelocity = new Vector2(
                currentProjectile.initialVelocity * Mathf.Cos(currentProjectile.launchAngle * Mathf.Deg2Rad) + currentProjectile.windForce.x * flightTime,
                currentProjectile.initialVelocity * Mathf.Sin(currentProjectile.launchAngle * Mathf.Deg2Rad) + (currentProjectile.windForce.y - currentProjectile.gravity) * flightTime);

            // Atualizar as informações em tempo real
            velocityText.text = "Velocity: " + totalVelocity.magnitude.ToString("F2") + " m/s";
            heightText.text = "Height: " + currentProjectile.transform.position.y.ToString("F2") + " m";
            distanceText.text = "Distance: " + currentProjectile.transform.position.x.ToString("F2") + " m";
        }
    }

    public void SetCurrentProjectile(ProjectileController projectile)
    {
        currentProjectile = projectile;
        // Flight time is measured from this call.
        launchTime = Time.time;
    }
}
