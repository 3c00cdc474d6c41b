/*
 * Fires the selected character's weapon while Jump or Fire3 is held, once shot_cnt has counted
 * physics steps up to the interval. The shot type picks a straight bullet, a three-way spread, a
 * growing laser or a bomb.
 */
using UnityEngine;

public class PlayerShot : MonoBehaviour {
  int shot_interval;
  int shot_cnt;
  public GameObject bulletPrefab;
  public GameObject laserPrefab;
  public GameObject bombPrefab;
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];

    // The level bonus shortens the interval: 20 - 5 = 15 steps between shots.
    shot_interval = Pd.pd_interval - Pd.pd_interval_up[Pd.pd_interval_lv];
    shot_cnt = 0;
  }

  void FixedUpdate() {
    // The counter keeps rising while the buttons are up, so the first press after a pause fires at
    // once.
    shot_cnt += 1;
    if (shot_cnt >= shot_interval) {
      if (Input.GetButton("Jump") || Input.GetButton ("Fire3")) {
        if (Pd.pd_shottype <= 1) {
          GameObject bullet = Instantiate(bulletPrefab,
              transform.position, Quaternion.identity);
          bullet.GetComponent<BulletController>().InitAngle(90.0f);
          // Type 1 adds two bullets, 10 degrees to either side of the straight one.
          if (Pd.pd_shottype == 1) {
            GameObject bulletLeft = Instantiate(bulletPrefab,
                transform.position, Quaternion.identity);
            bulletLeft.GetComponent<BulletController>().InitAngle(80.0f);
            GameObject bulletRight = Instantiate(bulletPrefab,
                transform.position, Quaternion.identity);
            bulletRight.GetComponent<BulletController>().InitAngle(100.0f);
          }
          shot_cnt = 0;
        } else if (Pd.pd_shottype == 2) {
          GameObject bullet = Instantiate(laserPrefab,
              transform.position, Quaternion.identity);
          bullet.GetComponent<LaserController>().InitAngle(90.0f);
          if (bullet.GetComponent<LaserController>().GetLongFlag() == false) {
            shot_cnt = 0;
          }
        } else {
          Instantiate(bombPrefab, transform.position, Quaternion.identity);
          shot_cnt = 0;
        }
      }
    }
  }
}
