/*
 * Drives a laser in two phases. While height_flag is false, it stays attached above the object
 * named Player and grows taller each physics step; after that it detaches and flies along its
 * angle like a bullet until it leaves the bounds. It deals the selected character's full power,
 * without the division the option bullet uses. The damage lands both on entering and on leaving a
 * target's trigger, and a hit never removes the laser.
 */
using UnityEngine;

public class LaserController : MonoBehaviour {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;
  private float angle;
  private int damage;
  private float heightPos;
  private bool height_flag;
  GameObject pl;
  public AudioClip laser_se;

  float speed = 10.0f;
  Rigidbody2D rb;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];
    damage = (Pd.pd_power + Pd.pd_power_up[Pd.pd_power_lv]);
    rb = GetComponent<Rigidbody2D>();
    pl = GameObject.Find("Player");
    height_flag = false;
    heightPos = 0.0f;

    if (Gd.gd_se_flag == 1) {
      AudioSource.PlayClipAtPoint(laser_se, new Vector3(0, 0, -10));
    }
  }

  void FixedUpdate() {
    if (height_flag) {
      GeneralTool.SetMove(rb, angle, speed);
      if (transform.position.y > 5.2) {
        Destroy(gameObject);
      }
      if (transform.position.x > 3.0f) {
        Destroy(gameObject);
      }
      if (transform.position.x < -3.0f) {
        Destroy(gameObject);
      }
    } else {
      Vector3 pos = transform.position;
      pos.x = pl.transform.position.x;
      pos.y = pl.transform.position.y + 0.50f + heightPos * 0.02f;
      pos.z = pl.transform.position.z;
      transform.position = pos;

      // Width grows with damage: damage 15 gives 0.5 + 1.5 = 2.0. Height uses heightPos from
      // before this step's increment.
      transform.localScale =
          new Vector3(0.5f + (damage / 10.0f), heightPos, 1.0f);

      heightPos += 2.0f;

      // Height runs 0, 2, 4 and so on, so it first exceeds 30 at 32, on the 17th step. The laser
      // starts flying on the following step.
      if (transform.localScale.y > 30.0f) {
        height_flag = true;
      }
    }
  }

  public bool GetLongFlag() {
    return height_flag;
  }

  private void OnTriggerEnter2D(Collider2D coll) {
    IWeponDamage damageCtrl =
        coll.gameObject.GetComponent<IWeponDamage>();
    if (damageCtrl != null) {
      damageCtrl.WeponDamage(damage);
    }
  }

  private void OnTriggerExit2D(Collider2D coll) {
    IWeponDamage damageCtrl =
        coll.gameObject.GetComponent<IWeponDamage>();
    if (damageCtrl != null) {
      damageCtrl.WeponDamage(damage);
    }
  }

  public void InitAngle(float new_angle) {
    angle = new_angle;
  }
}
