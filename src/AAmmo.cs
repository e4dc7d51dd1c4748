/*
 * Resolves one shot by raycasting from the origin along the direction up to the given distance. A
 * bullet hole and impact particle appear when the hero fired or the hit lies near the hero. For
 * non-hero shots, a tracer also flies from the fire point. The shop flag swaps in different tracer
 * and particle prefabs.
 */
using UnityEngine;

public static class AAmmo
{
    public static void Trigger(float distance, Vector3 org, Vector3 dir, Vector3 firePoint, bool isHero, bool shop)
    {
        RaycastHit hit;
        bool hited = Physics.Raycast(org, dir, out hit, distance, 1048577);
        if (hited)
        {
            // InHeroVision compares a squared distance against 80, so other shooters leave marks
            // only within about 8.9 units of the hero.
            if (isHero || InHeroVision(80, hit.point))
            {
                AAmmo.SpawnBulletHole(hit, dir, shop);
            }
        }

        // 主角不生成弹道
        if (!isHero)
        {
            // With no usable hit, the tracer runs a fixed 25 units along the shot direction.
            Vector3 trailEnd = org + dir * 25;

            if (hited)
            {
                float d = Vector3.Angle(dir, hit.point - firePoint);
                // Only when the hit lies more than 90 degrees off the shot direction, as seen from
                // the fire point, does the tracer end at the hit point.
                if (d > 90)
                {
                    trailEnd = hit.point;
                }
            }

            string path = !shop ? "Ballistic_1" : "Ballistic_3";
            GameObject prototype = ACache.GetPrototype(path);
            if (prototype == null)
            {
                // A missing tracer prefab just skips the tracer; the hole has already been
                // spawned.
                return;
            }

            GameObject ball = Spawner.Create(prototype, false, true);
            var trail = ball.GetComponent<AAmmoTrail>();
            trail.Trigger(firePoint, trailEnd);
        }
    }

    //某点是否在主角视野内
    private static bool InHeroVision(float sqrDistance, Vector3 hitPoint)
    {
        Warrior warrior = ClientManager.GetUser();
        if (warrior == null)
        {
            // With no current user, hits from other shooters leave no marks.
            return false;
        }

        Transform heroTransform = warrior.trans;

        return (heroTransform.position - hitPoint).sqrMagnitude <= sqrDistance;
    }

	private static void SpawnBulletHole(RaycastHit hitInfo, Vector3 dir, bool shop)
    {
        GameObject holeProtype = ACache.GetPrototype("BulletHole");
        GameObject holeObject = Spawner.Create(holeProtype, false, true);
        Transform holeTrans = holeObject.transform;
        holeTrans.localPosition = hitInfo.point;
        // 子弹孔
        holeTrans.localRotation = Quaternion.LookRotation(-hitInfo.normal);

        GameObject smokeProtype = ACache.GetPrototype(!shop ? "particle_metal" : "jizhongjingshu02");
        GameObject smokeObject = Spawner.Create(smokeProtype, false, true);
        Transform smokeTrans = smokeObject.transform;
        smokeTrans.localPosition = hitInfo.point;
        // 烟尘
        smokeTrans.localRotation = Quaternion.LookRotation(dir);
    }
}
