/*
 * Defines the per-character data asset and the asset that lists the characters. Scripts pick an
 * entry with Gd.gd_select and build live stats as a base value plus the list entry at the current
 * level, for example pd_hp + pd_hp_up[pd_hp_lv]. The interval bonus is subtracted instead, so it
 * shortens the delay between shots.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class PlayerData : ScriptableObject {
  public GameObject pd_front;
  public GameObject pd_back;
  public GameObject pd_left;
  public GameObject pd_right;
  public string pd_charaname;
  public AudioClip select_se;
  public AudioClip start_se;
  public AudioClip hit_se;
  public AudioClip end_se;
  public AudioClip clear_se;

  // player status
  public int pd_hp;
  public string pd_hp_text;
  public int pd_power;
  public string pd_power_text;
  public int pd_speed;
  public string pd_speed_text;
  public int pd_interval;
  /// <summary>
  /// PlayerShot reads 0 as a single shot, 1 as a three-way spread, 2 as a laser and any other value
  /// as a bomb.
  /// </summary>
  public int pd_shottype;
  public string pd_shottype_text;
  public float pd_coincollect;
  public string pd_coincollect_text;
  /// <summary>
  /// CharaSelectScript treats 1 as selectable and 0 as locked, with its stats masked.
  /// </summary>
  public int pd_active;
  public int pd_active_coin;
  public int pd_lv;

  // hp
  public int pd_hp_lv;
  public List<int> pd_hp_up_coin;
  public List<int> pd_hp_up;

  // power
  public int pd_power_lv;
  public List<int> pd_power_up_coin;
  public List<int> pd_power_up;

  // interval
  public int pd_interval_lv;
  public List<int> pd_interval_up_coin;
  public List<int> pd_interval_up;

  // speed
  public int pd_speed_lv;
  public List<int> pd_speed_up_coin;
  public List<int> pd_speed_up;

  // coin up
  public int pd_coin_lv;
  public List<int> pd_coin_up_coin;
  public List<float> pd_coin_up;
}

[CreateAssetMenu]
public class PlayerDataBase : ScriptableObject {
  // ここはあんまりいじっちゃだめー
  [SerializeField] private List<PlayerData>
      PlayerDataLists = new List<PlayerData>();

  /// <summary>
  /// Hands out the list object itself, so callers index straight into the asset's own data.
  /// </summary>
  public List<PlayerData> GetPlayerDataLists() {
    return PlayerDataLists;
  }
}
