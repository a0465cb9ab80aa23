/*
 * Fills a dropdown with one entry per prefab, named after that prefab, so each dropdown index
 * matches an array index. Each selection pushes the chosen prefab to the launcher, the trajectory
 * line and the live readout, so all three refer to the same projectile type.
 */
using UnityEngine;
using TMPro;

public class ProjectileManager : MonoBehaviour
{
    public ProjectileController[] projectilePrefabs;
    public TMP_Dropdown projectileDropdown;
    public LauncherController launcherController;
    public TrajectoryVisualizer trajectoryVisualizer;
    public RealTimeData realTimeData;

    void Start()
    {
        // Configurar as opções do dropdown baseadas em seus nomes
        projectileDropdown.options.Clear();
        foreach (ProjectileController projectile in projectilePrefabs)
        {
            projectileDropdown.options.Add(new TMP_Dropdown.OptionData(projectile.name));
        }
        projectileDropdown.onValueChanged.AddListener(OnProjectileTypeChanged);
        // Selects the first prefab at startup without waiting for user input. If the array is
        // empty, index 0 is out of range.
        OnProjectileTypeChanged(0);  // Para garantir que um projétil seja selecionado inicialmente
    }

    void OnProjectileTypeChanged(int index)
    {
        ProjectileController selectedProjectile = projectilePrefabs[index];
        launcherController.projectilePrefab = selectedProjectile;
        // Redraws the line from the prefab's own position and fields, not from a launched
        // instance.
        trajectoryVisualizer.SetProjectilePrefab(selectedProjectile);
        realTimeData.projectilePrefab = selectedProjectile;
    }
}
