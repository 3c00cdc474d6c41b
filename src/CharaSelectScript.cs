/*
 * Runs the character pick screen. Horizontal input starts a slide of all four character models by
 * 10 units per frame, and MoveChara keeps sliding until the newly chosen one reaches x 0. Only
 * then does CharaInfo refresh the stat texts and play the character's sound. move_flag is the
 * shared lock: 0 accepts input, 1 slides the models right, 2 slides them left. Confirm stores the
 * index in Gd and loads scene 5 if that character is active, and cancel loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaSelectScript : MonoBehaviour {
  public PlayerDataBase Pdb;
  private PlayerData Pd;
  public GeneralData Gd;
  /// <summary>
  /// Kept within 0..3 by the push methods; it indexes the PlayerDataBase list, so that list needs
  /// at least four entries.
  /// </summary>
  private int select_chara;
  private int move_flag;
  public GameObject LeftArrow;
  public GameObject RightArrow;
  public GameObject chara01;
  public GameObject chara02;
  public GameObject chara03;
  public GameObject chara04;
  [SerializeField] private Animator animator01;
  [SerializeField] private Animator animator02;
  [SerializeField] private Animator animator03;
  [SerializeField] private Animator animator04;
  public Text charaname;
  public Text shotType;
  public Text power;
  public Text hp;
  public Text speed;
  public Text coinType;
  /// <summary>
  /// Filled from the shown character's data in CharaInfo rather than set in the Inspector.
  /// </summary>
  AudioClip select_se;
  public AudioClip ng_se;
  public AudioSource source;
  public AudioClip bgm;

  void Start() {
    select_chara = 0;
    CharaInfo();
    LeftArrow.SetActive(false);
    move_flag = 0;
    if (Gd.gd_bgm_flag == 1) {
      source.PlayOneShot(bgm);
    }
  }

  void Update() {
    float x = Input.GetAxis("Horizontal");
    // A negative axis steps to the lower index through PushRight and a positive one to the higher
    // index through PushLeft. While the stick stays held, a new slide starts on the first frame
    // after the previous one stops.
    if (x < 0 && move_flag == 0) {
      PushRight();
    } else if (x > 0 && move_flag == 0) {
      PushLeft();
    }

    if (move_flag != 0) {
      MoveChara();
    }

    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
      // Pd is refreshed only when a slide finishes, so the lock is read for select_chara itself.
      if (Pdb.GetPlayerDataLists()[select_chara].pd_active == 1) {
        Gd.gd_select = select_chara;
        GeneralTool.MoveScene(5);
      } else {
        if (Gd.gd_se_flag == 1) {
          AudioSource.PlayClipAtPoint(ng_se, new Vector3(0, 0, -10));
        }
      }
    }

    if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2")) {
      GeneralTool.MoveScene(0);
    }
  }

  /// <summary>
  /// At index 3 the increment is clamped back and move_flag stays 0, so no slide begins.
  /// </summary>
  private void PushLeft() {
    LeftArrow.SetActive(true);
    select_chara += 1;
    if (select_chara > 3) {
      select_chara = 3;
    } else {
      move_flag = 2;
      RightArrow.SetActive(true);
    }
  }

  private void PushRight() {
    RightArrow.SetActive(true);
    select_chara -= 1;
    if (select_chara < 0) {
      select_chara = 0;
    } else {
      move_flag = 1;
      LeftArrow.SetActive(true);
    }
  }

  /// <summary>
  /// Each frame shifts all four models by 10 and tests only the one matching select_chara; arrival
  /// means its x floors to 0, that is, lies in [0, 1). Starting offsets must reach that range in
  /// steps of 10: a model at x -300 arrives after 30 frames, while one at -305 would step from -5
  /// to 5 and never match.
  /// </summary>
  private void MoveChara() {
    if (move_flag == 1) {
      Vector3 v = Vector3.zero;
      v.x = 10;
      v.y = 0;
      v.z = 0;
      chara01.transform.localPosition += v;
      chara02.transform.localPosition += v;
      chara03.transform.localPosition += v;
      chara04.transform.localPosition += v;

      // The facing flags are set again on every frame of the slide and cleared only by CharaFront
      // on arrival.
      CharaRight();
      if ((Mathf.FloorToInt(chara01.transform.localPosition.x) == 0)
          && (select_chara == 0)) {
        move_flag = 0;
        // Index 0 is the lowest entry, so the left arrow is hidden there.
        LeftArrow.SetActive(false);
        CharaFront();
        CharaInfo();
      } else if ((Mathf.FloorToInt(chara02.transform.localPosition.x) == 0)
          && (select_chara == 1)) {
        move_flag = 0;
        CharaFront();
        CharaInfo();
      } else if ((Mathf.FloorToInt(chara03.transform.localPosition.x) == 0)
          && (select_chara == 2)) {
        move_flag = 0;
        CharaFront();
        CharaInfo();
      }
    } else if (move_flag == 2) {
      Vector3 v = Vector3.zero;
      v.x = 10;
      v.y = 0;
      v.z = 0;
      chara01.transform.localPosition -= v;
      chara02.transform.localPosition -= v;
      chara03.transform.localPosition -= v;
      chara04.transform.localPosition -= v;

      CharaLeft();
      if ((Mathf.FloorToInt(chara04.transform.localPosition.x) == 0)
          && (select_chara == 3)) {
        move_flag = 0;
        // Index 3 is the highest entry, so the right arrow is hidden there.
        RightArrow.SetActive(false);
        CharaFront();
        CharaInfo();
      } else if ((Mathf.FloorToInt(chara03.transform.localPosition.x) == 0)
          && (select_chara == 2)) {
        move_flag = 0;
        CharaFront();
        CharaInfo();
      } else if ((Mathf.FloorToInt(chara02.transform.localPosition.x) == 0)
          && (select_chara == 1)) {
        move_flag = 0;
        CharaFront();
        CharaInfo();
      }
    }
  }

  /// <summary>
  /// Reloads Pd for the current index and plays its select sound. A character with pd_active 0
  /// shows its name in red with every stat field masked by the same fixed string; an active one
  /// shows white text and its own stat strings.
  /// </summary>
  private void CharaInfo() {
    Pd = Pdb.GetPlayerDataLists()[select_chara];
    if (Pd.pd_active == 0) {
      charaname.text = Pd.pd_charaname; charaname.color = Color.red;
      shotType.text = "？？？？？";
      power.text = "？？？？？";
      hp.text = "？？？？？";
      speed.text = "？？？？？";
      coinType.text = "？？？？？";
      select_se = Pd.select_se;
      if (Gd.gd_se_flag == 1) {
        AudioSource.PlayClipAtPoint(select_se, new Vector3(0, 0, -10));
      }
    } else {
      charaname.text = Pd.pd_charaname; charaname.color = Color.white;
      shotType.text = Pd.pd_shottype_text;
      power.text = Pd.pd_power_text;
      hp.text = Pd.pd_hp_text;
      speed.text = Pd.pd_speed_text;
      coinType.text = Pd.pd_coincollect_text;
      select_se = Pd.select_se;
      if (Gd.gd_se_flag == 1) {
        AudioSource.PlayClipAtPoint(select_se, new Vector3(0, 0, -10));
      }
    }
  }

  /// <summary>
  /// Clears both facing bools on all four animators so each returns to its front pose; every
  /// animator uses its own parameter names.
  /// </summary>
  private void CharaFront() {
    animator01.SetBool("REX_Left", false);
    animator02.SetBool("RAY_Left", false);
    animator03.SetBool("MONA_Left", false);
    animator04.SetBool("ICHIEN_Left", false);
    animator01.SetBool("REX_Right", false);
    animator02.SetBool("RAY_Right", false);
    animator03.SetBool("MONA_Right", false);
    animator04.SetBool("ICHIEN_Right", false);
  }

  private void CharaLeft() {
    animator01.SetBool("REX_Left", true);
    animator02.SetBool("RAY_Left", true);
    animator03.SetBool("MONA_Left", true);
    animator04.SetBool("ICHIEN_Left", true);
  }

  private void CharaRight() {
    animator01.SetBool("REX_Right", true);
    animator02.SetBool("RAY_Right", true);
    animator03.SetBool("MONA_Right", true);
    animator04.SetBool("ICHIEN_Right", true);
  }
}
