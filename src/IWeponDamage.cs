/*
 * Declares one method, WeponDamage, that receives an integer damage value.
 */
using UnityEngine;

public interface IWeponDamage
{
    void WeponDamage(int damage);
}
