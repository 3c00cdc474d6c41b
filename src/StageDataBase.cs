/*
 * ScriptableObject asset holding an inspector-filled list of StageData, returned as the same list
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StageDataBase : ScriptableObject
{
    [SerializeField]
    private List<StageData> StageDataLists = new List<StageData>();

    public List<StageData> GetStageDataLists()
    {
        return StageDataLists;
    }
}
