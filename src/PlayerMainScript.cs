/*
 * Sets the player's HP from the selected character's base value plus level bonus and mirrors it
 * into Gd.gd_hp and the HP text. Enemy weapons lower it through EnemyWeponDamage, which clamps it
 * at 0 and calls GameStatus.GameOver once it gets there. Only character index 3 keeps its two
 * option objects active.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMainScript : MonoBehaviour, IEnemyWeponDamage {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;
  private int player_hp;
  AudioClip hit_se;
  AudioClip start_se;
  public Text hp_text;
  public GameObject LeftOption;
  public GameObject RightOption;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];

    player_hp = Pd.pd_hp + Pd.pd_hp_up[Pd.pd_hp_lv];
    Gd.gd_hp = player_hp;
    hp_text.text = player_hp.ToString();
    hit_se = Pd.hit_se;
    start_se = Pd.start_se;

    if (Gd.gd_se_flag == 1) {
      AudioSource.PlayClipAtPoint(start_se, new Vector3(0, 0, -10));
    }

    if (select_chara != 3) {
      LeftOption.SetActive(false);
      RightOption.SetActive(false);
    }
  }

  public void EnemyWeponDamage(int damage) {
    player_hp -= damage;

    if (player_hp <= 0) {
      player_hp = 0;
    }

    Gd.gd_hp = player_hp;
    hp_text.text = player_hp.ToString();

    if (Gd.gd_se_flag == 1) {
      AudioSource.PlayClipAtPoint(hit_se, new Vector3(0, 0, -10));
    }

    if (player_hp <= 0) {
      GameStatus.GameOver();
    }
  }
}
