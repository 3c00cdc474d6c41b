/*
 * ScriptableObject asset, creatable from the Unity Create menu, that holds a stage's name, music
 * clip with title and artist, and four enemy lists.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StageData : ScriptableObject
{
    //ステージ名
    public string stage_name;
    //楽曲
    public AudioClip stage_bgm;
    //楽曲のタイトル
    public string stage_bgm_title;
    //楽曲のアーティスト
    public string stage_bgm_artist;

    //敵
    public List<GameObject> enemyPrefab;
    //敵が出るタイミング
    public List<float> stage_enemy_start;
    //敵のステータス
    public List<int> stage_enemy_status;
    //敵の数
    public List<int> stage_enemy_num;
}
