/*
 * Moves a projectile along a closed-form path, recomputing its position each frame from the start
 * point and the total elapsed time rather than stepping from the last frame. Wind acts as a
 * constant acceleration on both axes, and gravity pulls down on y.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour
{
    public float initialVelocity;
    public float launchAngle;
    public Vector2 windForce;
    public float gravity = 9.81f;

    private Vector2 startPosition;
    private float time;
    private Vector2 velocity;

    void Start()
    {
        startPosition = transform.position;
        // The angle is in degrees, so a speed of 10 at 30° gives a velocity of (8.66, 5).
        velocity = new Vector2(initialVelocity * Mathf.Cos(launchAngle * Mathf.Deg2Rad), initialVelocity * Mathf.Sin(launchAngle * Mathf.Deg2Rad));
        time = 0;
    }

    void Update()
    {
        time += Time.deltaTime;

        // Calcular a nova posição com o efeito do vento e gravidade
        float x = startPosition.x + velocity.x * time + windForce.x * time * time / 2;
        // With start y 0, velocity y 5 and no wind, y at t = 1 is 5 − 4.905 = 0.095.
        float y = startPosition.y + velocity.y * time - 0.5f * gravity * time * time + windForce.y * time * time / 2;

        transform.position = new Vector2(x, y);

        // Destruir o projétil fora da tela
        if (transform.position.y < -20 || transform.position.x > 30)
        {
            Destroy(gameObject);
        }
    }
}
