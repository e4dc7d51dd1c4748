/*
 * Melee weapon whose Attack only starts a coroutine that waits one fireInterval and then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Knife : Weapon {

    public float heartRange;
    public override void Attack()
    {
        StartCoroutine(AttackTask());
    }

    IEnumerator AttackTask()
    {
        yield return new WaitForSeconds(fireInterval);
    }
}
