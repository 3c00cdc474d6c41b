/*
 * Per-enemy settings asset. Most lists hold one entry per difficulty and are indexed with
 * Gd.gd_select_difficulty by the movement, shooting and spawning scripts.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class EnemyData : ScriptableObject
{
    public GameObject ed_front;
    public GameObject ed_back;
    public GameObject ed_left;
    public GameObject ed_right;

    public List<int> ed_hp;
    public List<float> ed_speed;
    public float ed_init_angle;

    public AudioClip hit_se;

    /// <summary>
    /// Slot index into the stage arrays, and the value EnemyMove switches its behavior on.
    /// </summary>
    public int ed_chara_type;


    public List<int> ed_num_max;
    public List<int> ed_score;

    public List<int> ed_shot_interval;
    public List<float> ed_shot_speed;
    public List<int> ed_shot_per;
    public List<int> ed_shot_num;
    public List<int> ed_shot_type;
    public List<int> ed_shot_power;

    public List<int> ed_coin_rank;
    public List<int> ed_coin_num;

}
