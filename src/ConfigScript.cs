/*
 * Runs the settings screen: a cursor over four rows, where vertical input moves it one row and
 * horizontal input switches BGM on row 0 or sound effects on row 1. Choices are written straight
 * into Gd's flags, and the BGM source is stopped or restarted at once. Confirm on row 2 opens an
 * external page, and confirm on row 3 returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigScript : MonoBehaviour {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  private int select_chara;
  public GameObject select_icon;
  public Animator anime_icon;
  private int icon_pos;
  /// <summary>
  /// Vertical axis of the current frame, kept in a field so MoveChara can tell whether the stick is
  /// still held.
  /// </summary>
  float y;
  private int move_flag;

  public Text bgm_on_text;
  public Text bgm_off_text;
  public Text se_on_text;
  public Text se_off_text;

  public AudioSource source;
  public AudioClip bgm;

  void Start() {
    select_chara = Gd.gd_select;
    Pd = Pdb.GetPlayerDataLists()[select_chara];

    anime_icon.SetInteger("Select", select_chara);
    icon_pos = 0;

    if (Gd.gd_bgm_flag == 0) {
      bgm_on_text.color = Color.gray;
      bgm_off_text.color = Color.red;
    } else {
      bgm_on_text.color = Color.red;
      bgm_off_text.color = Color.gray;
    }

    if (Gd.gd_se_flag == 0) {
      se_on_text.color = Color.gray;
      se_off_text.color = Color.red;
    } else {
      se_on_text.color = Color.red;
      se_off_text.color = Color.gray;
    }

    if (Gd.gd_bgm_flag == 1) {
      source.PlayOneShot(bgm);
    } else {
      source.Stop();
    }
  }

  void Update() {
    float x = Input.GetAxis("Horizontal");
    y = Input.GetAxis("Vertical");
    // Horizontal input takes priority in this chain, so the cursor moves only while x is exactly
    // 0.
    if (x < 0 && move_flag == 0) {
      PushRight();
    } else if (x > 0 && move_flag == 0) {
      PushLeft();
    } else if (y > 0 && move_flag == 0) {
      PushUp();
    } else if (y < 0 && move_flag == 0) {
      PushDown();
    }

    if (move_flag != 0) {
      MoveChara();
    }

    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
      if (icon_pos == 2) {
        Application.OpenURL("http://homepage.example/");
      } else if (icon_pos == 3) {
        GeneralTool.MoveScene(0);
      }
    }
  }

  /// <summary>
  /// Positive x switches the current row off. Because the current flag is checked first, holding
  /// the stick changes nothing after the first frame.
  /// </summary>
  private void PushLeft() {
    if (icon_pos == 0 && Gd.gd_bgm_flag == 1) {
      bgm_on_text.color = Color.gray;
      bgm_off_text.color = Color.red;
      Gd.gd_bgm_flag = 0;
      source.Stop();
    } else if (icon_pos == 1 && Gd.gd_se_flag == 1) {
      se_on_text.color = Color.gray;
      se_off_text.color = Color.red;
      Gd.gd_se_flag = 0;
    }
  }

  private void PushRight() {
    if (icon_pos == 0 && Gd.gd_bgm_flag == 0) {
      bgm_on_text.color = Color.red;
      bgm_off_text.color = Color.gray;
      Gd.gd_bgm_flag = 1;
      source.PlayOneShot(bgm);
    } else if (icon_pos == 1 && Gd.gd_se_flag == 0) {
      se_on_text.color = Color.red;
      se_off_text.color = Color.gray;
      Gd.gd_se_flag = 1;
    }
  }

  private void PushUp() {
    icon_pos -= 1;
    if (icon_pos < 0) {
      icon_pos = 0;
    } else {
      move_flag = 1;
    }
  }

  private void PushDown() {
    icon_pos += 1;
    if (icon_pos > 3) {
      icon_pos = 3;
    } else {
      move_flag = 2;
    }
  }

  /// <summary>
  /// v is overwritten into a pure 10-unit vertical step. Whenever the cursor's integer y is a
  /// multiple of 200, it stops there once the vertical axis is released. While the stick is still
  /// held, the step is undone each frame, so one press moves exactly one row, for example from 0 to
  /// -200 after 20 frames. This assumes the rows sit at multiples of 200.
  /// </summary>
  private void MoveChara() {
    Vector3 v = select_icon.transform.localPosition;
    v.x = 0;
    v.y = 10;
    v.z = 0;

    if (move_flag == 1) {
      select_icon.transform.localPosition += v;
      if (((int)select_icon.transform.localPosition.y % 200) == 0) {
        if (y == 0) {
          move_flag = 0;
        } else {
          select_icon.transform.localPosition -= v;
        }
      }
    } else if (move_flag == 2) {
      select_icon.transform.localPosition -= v;
      if (((int)select_icon.transform.localPosition.y % 200) == 0) {
        if (y == 0) {
          move_flag = 0;
        } else {
          select_icon.transform.localPosition += v;
        }
      }
    }
  }
}
