/*
 * Moves a small bullet each physics step along the angle handed to InitAngle. The bullet is
 * removed once y passes 5.2 or x leaves -3 to 3. When it touches anything carrying IWeponDamage,
 * it deals a fifth of the selected character's power and removes itself.
 */
using UnityEngine;

public class BulletOptionController : MonoBehaviour {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;
  float angle;
  int damage;

  float speed = 10.0f;
  Rigidbody2D rb;

  void Start() {
    rb = GetComponent<Rigidbody2D>();
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];
    // Integer division: power 12 plus a level bonus of 3 gives 15 / 5 = 3, and any total under 5
    // deals 0.
    damage = (Pd.pd_power + Pd.pd_power_up[Pd.pd_power_lv]) / 5;
  }

  void FixedUpdate() {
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
  }

  private void OnTriggerEnter2D(Collider2D coll) {
    IWeponDamage damageCtrl =
        coll.gameObject.GetComponent<IWeponDamage>();
    if (damageCtrl != null) {
      damageCtrl.WeponDamage(damage);
      Destroy(gameObject);
    }
  }

  public void InitAngle(float new_angle) {
    angle = new_angle;
  }
}
