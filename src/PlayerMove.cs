/*
 * Moves the player each physics step from the input axes, scaled by the character's speed plus
 * level bonus and by 0.1, then clamps the position to a fixed rectangle.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private float sensitivity = 0.1f;
  private int select_chara;
  private int speed;
  public Animator anime_icon;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];

    anime_icon.SetInteger("Select", select_chara);

    speed = Pd.pd_speed + Pd.pd_speed_up[Pd.pd_speed_lv];

  }

  void FixedUpdate() {
    float x = Input.GetAxis("Horizontal");
    float y = Input.GetAxis("Vertical");
    // Inside FixedUpdate, Time.deltaTime is the fixed step. So speed 50, full right input and a
    // 0.02 step move the player 50 × 0.02 × 0.1 = 0.1 units.
    transform.position = new Vector3(
        Mathf.Clamp(transform.position.x + x * speed * Time.deltaTime * sensitivity, -2.47922F, 2.47922F),
        Mathf.Clamp(transform.position.y + y * speed * Time.deltaTime * sensitivity, -4.66672F, 4.66672F),
        transform.position.z);
  }
}
