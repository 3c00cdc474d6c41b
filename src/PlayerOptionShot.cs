/*
 * Fires option bullets while Fire3 is held, at a third of the main shot interval, tilted by the
 * horizontal axis.
 */
using UnityEngine;

public class PlayerOptionShot : MonoBehaviour {
  int shot_interval;
  int shot_cnt;
  public GameObject bulletPrefab;
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];

    shot_interval = Pd.pd_interval - Pd.pd_interval_up[Pd.pd_interval_lv];
    shot_cnt = 0;
  }

  void FixedUpdate() {
    shot_cnt += 1;
    // Integer division: an interval of 15 gives 5 steps and 14 gives 4. Anything below 3 gives 0,
    // which fires every step.
    if (shot_cnt >= (shot_interval / 3)) {
      if (Input.GetButton ("Fire3")) {
        GameObject bullet = Instantiate(bulletPrefab,
            transform.position, Quaternion.identity);
        float x = Input.GetAxis("Horizontal");
        bullet.GetComponent<BulletOptionController>()
            .InitAngle(90.0f - (x * 20.0f));
        shot_cnt = 0;
      }
    }
  }
}
