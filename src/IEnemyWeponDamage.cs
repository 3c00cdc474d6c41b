/*
 * Declares one method, EnemyWeponDamage, that receives an integer damage value.
 */
using UnityEngine;

public interface IEnemyWeponDamage
{
    void EnemyWeponDamage(int damage);
}
