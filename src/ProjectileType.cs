/*
 * Editor-creatable asset that stores a projectile kind's mass, drag and sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ProjectileType", menuName = "ScriptableObjects/ProjectileType", order = 1)]
public class ProjectileType : ScriptableObject
{
    public float mass;
    public float drag;
    public Sprite sprite;
}
