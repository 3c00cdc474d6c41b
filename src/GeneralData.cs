/*
 * Asset holding shared game state: sound and how-to flags, current character, stage and difficulty
 * selections, run results, coins, and per-character stage scores and clears. Components read it by
 * reference, and GeneralTool saves and loads part of it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu()]
public class GeneralData : ScriptableObject
{
    public int gd_demo_flag;

    public int gd_how_to_flag;
    public int gd_bgm_flag;
    /// <summary>
    /// BombExplosion and BombMove play their sounds only when this equals 1.
    /// </summary>
    public int gd_se_flag;

    /// <summary>
    /// Index into the PlayerDataBase list, which the weapon scripts read to compute damage.
    /// </summary>
    public int gd_select;
    public int gd_select_stage;
    public int gd_select_difficulty;

    public int gd_time;

    public float gd_hp;

    public int gd_enemy_kill;
    public int gd_enemy_lost;
    public int gd_enemy_score;
    public int gd_coin_collect;
    public float gd_coin_exp;

    public List<float> gd_difficulty_correction;

    public int gd_now_coin;
    public int gd_stage01_difficulty_max;
    public int gd_stage02_difficulty_max;
    public int gd_boss_max;
    public int gd_chara_max;

    //　ステージごとのスコアの管理　rexは0、rayは1、monaは2、ichienは3
    public List<int> gd_stage01_rex_score;
    /// <summary>
    /// SaveData and LoadData access indices 0 to 3 of each of these lists, so each list needs at
    /// least four entries.
    /// </summary>
    public List<int> gd_stage01_rex_clear;

    public List<int> gd_stage02_rex_score;
    public List<int> gd_stage02_rex_clear;

    public List<int> gd_stage01_ray_score;
    public List<int> gd_stage01_ray_clear;

    public List<int> gd_stage02_ray_score;
    public List<int> gd_stage02_ray_clear;

    public List<int> gd_stage01_mona_score;
    public List<int> gd_stage01_mona_clear;

    public List<int> gd_stage02_mona_score;
    public List<int> gd_stage02_mona_clear;

    public List<int> gd_stage01_ichien_score;
    public List<int> gd_stage01_ichien_clear;

    public List<int> gd_stage02_ichien_score;
    public List<int> gd_stage02_ichien_clear;

}
