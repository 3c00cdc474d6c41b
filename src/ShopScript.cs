/*
 * Runs a shop screen where the player pages through four characters and spends coins to unlock
 * them or raise five stat levels. Update reads the axes to start a slide between characters or a
 * step of the row icon, and MoveChara plays that move over several frames. Only once move_flag is
 * back to 0 does InfoLv or InfoLvDemo redraw the selected row and set the MaruBatsu animator bool.
 * That bool doubles as the buy-allowed flag: a Jump or Fire3 press calls LevelUp, which spends the
 * need_coin priced by the last redraw and opens a dialog. Coins are kept in have_coin and written
 * to Gd only when leaving with Fire1 or Fire2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour {

  public PlayerDataBase Pdb;
  /// <summary>
  /// Data of the character at select_chara; it is reloaded from Pdb when a slide ends, and LevelUp
  /// writes upgrades straight into it.
  /// </summary>
  PlayerData Pd;
  public GeneralData Gd;

  /// <summary>
  /// Index 0 to 3 into Pdb's player list; PushLeft and PushRight change it at once, before the
  /// slide animation catches up.
  /// </summary>
  int select_chara;
  /// <summary>
  /// 0 idle, 1 slide right to the previous character, 2 slide left to the next, 3 icon up a row, 4
  /// icon down; while nonzero, movement input and panel redraws are skipped.
  /// </summary>
  int move_flag;
  public GameObject LeftArrow;
  public GameObject RightArrow;
  public GameObject chara01;
  public GameObject chara02;
  public GameObject chara03;
  public GameObject chara04;
  public GameObject select_icon;
  [SerializeField] Animator animator01, animator02, animator03, animator04;
  [SerializeField] private Animator anime_icon;
	public Text charaname;
  AudioClip select_se;
  /// <summary>
  /// Selected row, 0 to 5: 0 is unlock, then HP, power, shot interval, speed and coin range, in the
  /// order InfoLv and LevelUp test them.
  /// </summary>
  int icon_pos;
  /// <summary>
  /// Kept as a field so MoveChara can see when the vertical axis returns to 0.
  /// </summary>
  float y;
  int sl_active;
  int sl_lv;
  int sl_hp_lv, sl_power_lv, sl_interval_lv, sl_speed_lv, sl_coin_lv;
  public Text now_info;
  public Text next_info;
  public Text need_coin_text;
  public Text have_coin_text;
  /// <summary>
  /// have_coin is this screen's working balance; need_coin is the price of the selected row as set
  /// by the last InfoLv or InfoLvDemo call.
  /// </summary>
  int have_coin, need_coin;
  public GameObject dialogPrefab;
  /// <summary>
  /// Non-null while a dialog instance exists; Update blocks movement and leaving the shop until it
  /// is gone.
  /// </summary>
  GameObject dialog;
  public AudioSource source;
  public AudioClip bgm;

  // Start is called before the first frame update
  void Start() {
    select_chara = 0;
    Pd = Pdb.GetPlayerDataLists()[select_chara];
    charaname.text = Pd.pd_charaname;
    LeftArrow.SetActive(false);
    move_flag = 0;
    icon_pos = 0;
    // Starts with buying disabled until the first idle frame prices the row.
    anime_icon.SetBool("MaruBatsu", false);
    now_info.text = "";
    next_info.text = "";
    need_coin_text.text = "";
    have_coin = Gd.gd_now_coin;
    have_coin_text.text = have_coin.ToString();
    SetCharaData();
    if(Gd.gd_bgm_flag == 1) {
      source.PlayOneShot(bgm);
    }
  }

  // Update is called once per frame
  void Update() {
    float x = Input.GetAxis("Horizontal");
    y = Input.GetAxis("Vertical");

    // A negative horizontal axis goes to the previous character through PushRight and a positive
    // one to the next through PushLeft; only one direction is taken per frame, horizontal first.
    if (x < 0 && move_flag == 0 && dialog == null) {
      PushRight();
    }else if(x > 0 && move_flag == 0 && dialog == null) {
      PushLeft();
    }else if(y > 0 && move_flag == 0 && dialog == null) {
      PushUp();
    }else if(y < 0 && move_flag == 0 && dialog == null) {
      PushDown();
    }

    // A confirm press first closes an open dialog whose DialogFlag is set; otherwise it buys
    // whenever the last redraw set MaruBatsu.
    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
      if (dialog != null && dialog.GetComponent<DialogWindow>().DialogFlag()) {
        dialog.GetComponent<DialogWindow>().DialogOff();
        dialog.GetComponent<DialogWindow>().DialogClose();
      } else if(anime_icon.GetBool("MaruBatsu")) {
        LevelUp();
      }
    }

    // Leaving saves have_coin back to Gd before switching to scene 0; no other code in this class
    // writes the balance to Gd.
    if ((Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2")) && dialog == null) {
      Gd.gd_now_coin = have_coin;
      GeneralTool.MoveScene(0);
    }

    // The info panel is redrawn only when nothing is moving, so a new row shows its price only
    // after the icon step finishes.
    if (move_flag != 0) {
      MoveChara();
    } else if(Gd.gd_demo_flag == 0) {
      InfoLv();
    } else {
      InfoLvDemo();
    }
  }

  // キャラクタ移動系 ----
  void PushLeft() {
    LeftArrow.SetActive(true);
    select_chara++;
    if(select_chara <= 3) {
      move_flag = 2;
      RightArrow.SetActive(true);
    } else {
      select_chara = 3;
    }
  }

  /// <summary>
  /// Goes back to the previous character; below 0 no slide starts and the index is clamped back to
  /// 0.
  /// </summary>
  void PushRight() {
    RightArrow.SetActive(true);
    select_chara--;
    if(select_chara >= 0) {
      move_flag = 1;
      LeftArrow.SetActive(true);
    } else {
      select_chara = 0;
    }
  }

  /// <summary>
  /// icon_pos changes at once, while the icon itself moves later in MoveChara; at either end of 0
  /// to 5 it is clamped and no move starts.
  /// </summary>
  void PushUp() {
    icon_pos--;
    if(icon_pos >= 0) {
      move_flag = 3;
    } else {
      icon_pos = 0;
    }
  }

  void PushDown() {
    icon_pos++;
    if(icon_pos <= 5) {
      move_flag = 4;
    } else {
      icon_pos = 5;
    }
  }

  /// <summary>
  /// Each frame of a slide shifts all four characters 10 units along x and ends when the target's
  /// local x floors to 0, so their offsets must reach 0 in steps of 10; the end resets animations,
  /// sets the arrows and reloads Pd.
  /// </summary>
  void MoveChara() {
    if (move_flag == 1) {
      Vector3 m = Vector3.zero;
      m.x = 10;
      m.y = 0;
      m.z = 0;
      chara01.transform.localPosition += m;
      chara02.transform.localPosition += m;
      chara03.transform.localPosition += m;
      chara04.transform.localPosition += m;
      CharaRight();
      // The first character is the leftmost, so the left arrow is hidden on reaching it and shown
      // again on reaching the second.
      if (Mathf.FloorToInt(chara01.transform.localPosition.x) == 0 && select_chara == 0) {
        move_flag = 0;
        LeftArrow.SetActive(false);
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      } else if(Mathf.FloorToInt(chara02.transform.localPosition.x) == 0 && select_chara == 1) {
        move_flag = 0;
        LeftArrow.SetActive(true);
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      } else if(Mathf.FloorToInt(chara03.transform.localPosition.x) == 0 && select_chara == 2) {
        move_flag = 0;
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      }
    } else if(move_flag == 2) {
      Vector3 m = Vector3.zero;
      m.x = 10;
      m.y = 0;
      m.z = 0;
      chara01.transform.localPosition -= m;
      chara02.transform.localPosition -= m;
      chara03.transform.localPosition -= m;
      chara04.transform.localPosition -= m;
      CharaLeft();
      if (Mathf.FloorToInt(chara04.transform.localPosition.x) == 0 && select_chara == 3) {
        move_flag = 0;
        RightArrow.SetActive(false);
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      } else if(Mathf.FloorToInt(chara03.transform.localPosition.x) == 0 && select_chara == 2) {
        move_flag = 0;
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      } else if(Mathf.FloorToInt(chara02.transform.localPosition.x) == 0 && select_chara == 1) {
        move_flag = 0;
        CharaFront();
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        charaname.text = Pd.pd_charaname;
        SetCharaData();
      }
    } else if(move_flag == 3) {
      // The icon moves only on the frame the vertical axis reads 0; while the axis is held, the
      // 50-unit step is added and taken back, so one press and release makes one step.
      Vector3 m = select_icon.transform.localPosition;
      m.x = 0;
      m.y = 50;
      m.z = 0;
      select_icon.transform.localPosition += m;
      if (y == 0) {
        move_flag = 0;
      } else {
        select_icon.transform.localPosition -= m;
      }
    } else if(move_flag == 4) {
      Vector3 m = select_icon.transform.localPosition;
      m.x = 0;
      m.y = 50;
      m.z = 0;
      select_icon.transform.localPosition -= m;
      if (y == 0) {
        move_flag = 0;
      } else {
        select_icon.transform.localPosition += m;
      }
    }
  }

  /// <summary>
  /// Copies the loaded character's unlock flag and levels into the sl_ fields.
  /// </summary>
  void SetCharaData() {
    sl_active = Pd.pd_active;
    sl_lv = Pd.pd_lv;
    sl_hp_lv = Pd.pd_hp_lv;
    sl_power_lv = Pd.pd_power_lv;
    sl_interval_lv = Pd.pd_interval_lv;
    sl_speed_lv = Pd.pd_speed_lv;
    sl_coin_lv = Pd.pd_coin_lv;
  }

  /// <summary>
  /// Draws the selected row for Pd and decides, through CheckCoin or the same test inline, whether
  /// buying is allowed; a locked character can only use the unlock row.
  /// </summary>
  void InfoLv() {
    if (Pd.pd_active == 0 && icon_pos != 0) {
      now_info.text = "未解除";
      need_coin_text.text = "";
      next_info.text = "";
      anime_icon.SetBool("MaruBatsu", false);
      return;
    }
    if(icon_pos == 0) {
      if (Pd.pd_active == 1) {
        now_info.text = "解除済み";
        need_coin_text.text = "";
        anime_icon.SetBool("MaruBatsu", false);
        need_coin_text.color = Color.white;
      }
      else {
        now_info.text = "未解除";
        need_coin = Pd.pd_active_coin;
        need_coin_text.text = need_coin.ToString();
        // An affordable unlock shows the price white and sets MaruBatsu; an unaffordable one turns
        // it red and clears MaruBatsu, so it cannot be bought.
        if (need_coin <= have_coin) {
          need_coin_text.color = Color.white;
          anime_icon.SetBool("MaruBatsu", true);
        }
        else {
          need_coin_text.color = Color.red;
          anime_icon.SetBool("MaruBatsu", false);
        }
      }
      next_info.text = "";
    } else if(icon_pos == 1) {
      if(Pd.pd_hp_lv < 5) {
        now_info.text = "Lv" + Pd.pd_hp_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_hp_lv + 1).ToString();
        // Prices are indexed by the current level, e.g. HP level 2 shows Lv2 to Lv3 at
        // pd_hp_up_coin[2]; rows 2 to 5 follow the same pattern, and level 5 shows the cap
        // instead.
        need_coin = Pd.pd_hp_up_coin[Pd.pd_hp_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_hp_lv == 5) {
        DrowLvMax();
      }
    } else if(icon_pos == 2) {
      if (Pd.pd_power_lv < 5) {
        now_info.text = "Lv" + Pd.pd_power_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_power_lv + 1).ToString();
        need_coin = Pd.pd_power_up_coin[Pd.pd_power_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_power_lv == 5) {
        DrowLvMax();
      }
    } else if(icon_pos == 3) {
      if (Pd.pd_interval_lv < 5) {
        now_info.text = "Lv" + Pd.pd_interval_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_interval_lv + 1).ToString();
        need_coin = Pd.pd_interval_up_coin[Pd.pd_interval_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_interval_lv == 5) {
        DrowLvMax();
      }
    } else if(icon_pos == 4) {
      if (Pd.pd_speed_lv < 5) {
        now_info.text = "Lv" + Pd.pd_speed_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_speed_lv + 1).ToString();
        need_coin = Pd.pd_speed_up_coin[Pd.pd_speed_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_speed_lv == 5) {
        DrowLvMax();
      }
    } else if(icon_pos == 5) {
      if (Pd.pd_coin_lv < 5) {
        now_info.text = "Lv" + Pd.pd_coin_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_coin_lv + 1).ToString();
        need_coin = Pd.pd_coin_up_coin[Pd.pd_coin_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_coin_lv == 5) {
        DrowLvMax();
      }
    }
  }

  /// <summary>
  /// Same as InfoLv but with the level cap at 3 instead of 5; Update uses it whenever
  /// Gd.gd_demo_flag is nonzero.
  /// </summary>
  void InfoLvDemo() {
    if (Pd.pd_active == 0 && icon_pos != 0) {
      now_info.text = "未解除";
      need_coin_text.text = "";
      next_info.text = "";
      anime_icon.SetBool("MaruBatsu", false);
      return;
    }
    if(icon_pos == 0) {
      if (Pd.pd_active == 1) {
        now_info.text = "解除済み";
        need_coin_text.text = "";
        anime_icon.SetBool("MaruBatsu", false);
        need_coin_text.color = Color.white;
      }
      else {
        now_info.text = "未解除";
        need_coin = Pd.pd_active_coin;
        need_coin_text.text = need_coin.ToString();
        if (need_coin <= have_coin) {
          need_coin_text.color = Color.white;
          anime_icon.SetBool("MaruBatsu", true);
        }
        else {
          need_coin_text.color = Color.red;
          anime_icon.SetBool("MaruBatsu", false);
        }
      }
      next_info.text = "";
    } else if(icon_pos == 1) {
      if(Pd.pd_hp_lv < 3) {
        now_info.text = "Lv" + Pd.pd_hp_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_hp_lv + 1).ToString();
        need_coin = Pd.pd_hp_up_coin[Pd.pd_hp_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_hp_lv == 3) {
        DrowLvMax();
      }
    } else if(icon_pos == 2) {
      if (Pd.pd_power_lv < 3) {
        now_info.text = "Lv" + Pd.pd_power_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_power_lv + 1).ToString();
        need_coin = Pd.pd_power_up_coin[Pd.pd_power_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_power_lv == 3) {
        DrowLvMax();
      }
    } else if(icon_pos == 3) {
      if (Pd.pd_interval_lv < 3) {
        now_info.text = "Lv" + Pd.pd_interval_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_interval_lv + 1).ToString();
        need_coin = Pd.pd_interval_up_coin[Pd.pd_interval_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_interval_lv == 3) {
        DrowLvMax();
      }
    } else if(icon_pos == 4) {
      if (Pd.pd_speed_lv < 3) {
        now_info.text = "Lv" + Pd.pd_speed_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_speed_lv + 1).ToString();
        need_coin = Pd.pd_speed_up_coin[Pd.pd_speed_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_speed_lv == 3) {
        DrowLvMax();
      }
    } else if(icon_pos == 5) {
      if (Pd.pd_coin_lv < 3) {
        now_info.text = "Lv" + Pd.pd_coin_lv.ToString();
        next_info.text = "Lv" + (Pd.pd_coin_lv + 1).ToString();
        need_coin = Pd.pd_coin_up_coin[Pd.pd_coin_lv];
        need_coin_text.text = need_coin.ToString();
        CheckCoin();
      }else if(Pd.pd_coin_lv == 3) {
        DrowLvMax();
      }
    }
  }

  /// <summary>
  /// Spends need_coin from the last redraw, e.g. 500 held and a 200 price leaves 300, applies the
  /// row's upgrade to Pd and opens a dialog; the next idle frame redraws the row with the new level
  /// and price.
  /// </summary>
  void LevelUp() {
    have_coin -= need_coin;
    dialog = Instantiate(dialogPrefab, this.transform.position, Quaternion.identity);
    // Unlocking sets dialog text only for characters 2 and 3; for 0 and 1 no text is set before
    // the dialog opens.
    if(icon_pos == 0) {
      Pd.pd_active = 1;
      if(select_chara == 2) {
        dialog.GetComponent<DialogWindow>().DialogText("MONA参戦！");
      }
      if(select_chara == 3) {
        dialog.GetComponent<DialogWindow>().DialogText("ICHIEN参戦！");
      }
    } else if(icon_pos == 1) {
      Pd.pd_hp_lv++;
      dialog.GetComponent<DialogWindow>().DialogText("体力の上限が\n増加しました");
    } else if(icon_pos == 2) {
      Pd.pd_power_lv++;
      dialog.GetComponent<DialogWindow>().DialogText("ショットの威力が\n上がりました");
    } else if(icon_pos == 3) {
      Pd.pd_interval_lv++;
      dialog.GetComponent<DialogWindow>().DialogText("ショット発射間隔が\n短縮されました");
    } else if(icon_pos == 4) {
      Pd.pd_speed_lv++;
      dialog.GetComponent<DialogWindow>().DialogText("移動速度が\n上がりました");
    } else if(icon_pos == 5) {
      Pd.pd_coin_lv++;
      dialog.GetComponent<DialogWindow>().DialogText("コイン回収範囲が\n広がりました");
    }
    dialog.GetComponent<DialogWindow>().DialogOn();
    have_coin_text.text = have_coin.ToString();
  }

  /// <summary>
  /// Shows the level cap and clears MaruBatsu, so a maxed stat cannot be bought again.
  /// </summary>
  void DrowLvMax() {
    now_info.text = "Lv MAX";
    next_info.text = "";
    need_coin_text.text = "";
    anime_icon.SetBool("MaruBatsu", false);
  }

  /// <summary>
  /// A price equal to the balance counts as affordable, e.g. 100 against 100 turns white and allows
  /// buying.
  /// </summary>
  void CheckCoin() {
    if (need_coin <= have_coin) {
      need_coin_text.color = Color.white;
      anime_icon.SetBool("MaruBatsu", true);
    }
    else {
      need_coin_text.color = Color.red;
      anime_icon.SetBool("MaruBatsu", false);
    }
  }

  /// <summary>
  /// CharaLeft and CharaRight only set bools, so clearing both directions at the end of each slide
  /// keeps them from staying on together.
  /// </summary>
  void CharaFront() {
    animator01.SetBool("REX_Left", false);
    animator02.SetBool("RAY_Left", false);
    animator03.SetBool("MONA_Left", false);
    animator04.SetBool("ICHIEN_Left", false);
    animator01.SetBool("REX_Right", false);
    animator02.SetBool("RAY_Right", false);
    animator03.SetBool("MONA_Right", false);
    animator04.SetBool("ICHIEN_Right", false);
  }

  void CharaLeft() {
    animator01.SetBool("REX_Left", true);
    animator02.SetBool("RAY_Left", true);
    animator03.SetBool("MONA_Left", true);
    animator04.SetBool("ICHIEN_Left", true);
  }

  void CharaRight() {
    animator01.SetBool("REX_Right", true);
    animator02.SetBool("RAY_Right", true);
    animator03.SetBool("MONA_Right", true);
    animator04.SetBool("ICHIEN_Right", true);
  }

}
