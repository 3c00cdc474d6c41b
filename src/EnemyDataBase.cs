/*
 * Holds EnemyData entries; the getter returns the list itself, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class EnemyDataBase : ScriptableObject
{
    [SerializeField]
    private List<EnemyData> EnemyDataLists = new List<EnemyData>();

    public List<EnemyData> GetEnemyDataLists()
    {
        return EnemyDataLists;
    }

}
