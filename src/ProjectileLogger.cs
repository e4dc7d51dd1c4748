using System.Collections.Generic;

/// <summary>
/// Projectiles in flight by grenade id and throw serial, so that the server's explosion report
/// reaches the one it is about.
/// </summary>
public static class ProjectileLogger
{
    private static readonly Dictionary<long, AProjectile> projectiles = new Dictionary<long, AProjectile>();

    private static long Key(int id, int serial)
    {
        return ((long)id << 32) | (uint)serial;
    }

    public static void Push(AProjectile projectile)
    {
        projectiles[Key(projectile.id, projectile.serial)] = projectile;
    }

    public static void Remove(AProjectile projectile)
    {
        AProjectile logged;
        long key = Key(projectile.id, projectile.serial);
        if (projectiles.TryGetValue(key, out logged) && logged == projectile)
        {
            projectiles.Remove(key);
        }
    }

    /// <summary>
    /// The projectile, or null when it is gone or was never thrown here.
    /// </summary>
    public static AProjectile Get(int id, int serial)
    {
        AProjectile projectile;
        projectiles.TryGetValue(Key(id, serial), out projectile);
        return projectile;
    }
}
