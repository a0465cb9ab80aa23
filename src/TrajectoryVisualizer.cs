using UnityEngine;

public class TrajectoryVisualizer : MonoBehaviour
{
    public LineRenderer lineRenderer;
    /// <summary>
    /// With the defaults, 100 points at 0.1 s cover up to 9.9 s of flight.
    /// </summary>
    public int pointsCount = 100;  // Número de pontos para calcular a trajetória
    public float timeStep = 0.1f;  // Passo de tempo para calcular os pontos da trajetória

    private ProjectileController projectilePrefab;

    // Método para definir o projétil que será visualizado
    public void SetProjectilePrefab(ProjectileController prefab)
    {
        projectilePrefab = prefab;
        UpdateTrajectory();  // Atualiza a visualização da trajetória quando o projétil é alterado
    }

    // Calcula os pontos da trajetória
    Vector3[] CalculateTrajectory()
    {
        Vector3[] points = new Vector3[pointsCount];
        // The path starts from this object's transform position.
        Vector3 startPosition = projectilePrefab.transform.position;
        Vector2 initialVelocity = new Vector2(
            projectilePrefab.initialVelocity * Mathf.Cos(projectilePrefab.launchAngle * Mathf.Deg2Rad),
            projectilePrefab.initialVelocity * Mathf.Sin(projectilePrefab.launchAngle * Mathf.Deg2Rad)
        );
        float gravity = projectilePrefab.gravity;
        Vector2 windForce = projectilePrefab.windForce;

        // The first point is always the start position.
        points[0] = startPosition;
        int actualPoints = pointsCount;
        for (int i = 1; i < pointsCount; i++)
        {
            float t = i * timeStep;
            float x = startPosition.x + initialVelocity.x * t + 0.5f * windForce.x * t * t;
            float y = startPosition.y + initialVelocity.y * t - 0.5f * gravity * t * t + 0.5f * windForce.y * t * t;
            points[i] = new Vector3(x, y, 0);

            // Stops at the first point below the launch height and keeps that point so the line
            // reaches the ground level.
            if (y < startPosition.y)
            {
                // Example: a break at i = 12 leaves 13 points shown.
                actualPoints = i + 1;
                break;
            }
        }

        // Configurar o LineRenderer para exibir apenas pontos válidos
        lineRenderer.positionCount = actualPoints;

        return points;
    }

    // Atualiza a visualização da trajetória
    void UpdateTrajectory()
    {
        // The line's point count is set inside CalculateTrajectory before the positions are
        // assigned.
        Vector3[] trajectoryPoints = CalculateTrajectory();
        lineRenderer.SetPositions(trajectoryPoints);
        Debug.Log("Trajetória atualizada no LineRenderer.");
    }
}
