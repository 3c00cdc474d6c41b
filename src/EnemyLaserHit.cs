/*
 * Deals 1 damage to the Player-tagged object on each trigger entry; the laser stays, so a later
 * entry hits again.
 */
using UnityEngine;

public class EnemyLaserHit : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag != "Player")
        {
            return;
        }

        var effect = coll.gameObject.GetComponent<IEnemyWeponDamage>();
        if (effect != null)
        {
            effect.EnemyWeponDamage(1);
        }
    }
}
