/*
 * Declares one method, MakeBullet, taking num, power, speed and type.
 */
using UnityEngine;

public interface IEnemyBullet
{
    void MakeBullet(int num, int power, float speed, int type);
}
