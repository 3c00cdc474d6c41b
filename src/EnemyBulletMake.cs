/*
 * Fires a volley from this object's position, aimed at the object named Player, mixing straight
 * and homing bullets. The shared aim plus a per-bullet angle offset makes a spread.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBulletMake : MonoBehaviour, IEnemyBullet
{
    public GeneralData Gd;

#pragma warning disable IDE0044 // 読み取り専用フィールドにする
    [SerializeField]
    public GameObject bullPrefab01;
    [SerializeField]
    public GameObject bullPrefab02;
#pragma warning restore IDE0044 // 読み取り専用フィールドにする

    public void MakeBullet(int num, int power, float speed, int type)
    {
        List<float> pattern = new List<float>();

        float angle;
        GameObject player = GameObject.Find("Player");
        angle = GeneralTool.GetAim(transform.position, player.transform.position);

        pattern.Add(0);
        pattern.Add(5);
        pattern.Add(-5);
        pattern.Add(10);
        pattern.Add(-10);

        // Bullet i takes offset pattern[i], so num can be at most five: num 3 gives offsets of 0,
        // +5 and -5 degrees.
        for (int i = 0; i < num; i++)
        {
            // The int Random.Range excludes type, so homing bullets come only from odd draws: type
            // 1 is always normal, type 2 gives half homing, and type 3 gives one in three.
            if (Random.Range(0, type) % 2 == 1)
            {
                GameObject bull = Instantiate(bullPrefab02, transform.position, Quaternion.identity);
                bull.GetComponent<EnemyBulletHoming>().SetAngle(angle + pattern[i]);
                bull.GetComponent<EnemyBulletHoming>().SetPower(power);
                bull.GetComponent<EnemyBulletHoming>().SetSpeed(speed);
            }
            else
            {
                GameObject bull = Instantiate(bullPrefab01, transform.position, Quaternion.identity);
                bull.GetComponent<EnemyBulletNormal>().SetAngle(angle + pattern[i]);
                bull.GetComponent<EnemyBulletNormal>().SetPower(power);
                bull.GetComponent<EnemyBulletNormal>().SetSpeed(speed);
            }
        }
    }
}
