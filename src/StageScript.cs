/*
 * Runs a stage's 60-second time limit. Start resets the run counters in Gd and loads the selected
 * stage's data and music. Update then toggles pause or counts down, storing the remaining seconds
 * in Gd.gd_time and calling GameStatus.TimeEnd when the countdown reaches 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageScript : MonoBehaviour {

  public GeneralData Gd;
  public StageDataBase Sdb;
  StageData Sd;
  float start_time, end_time;
  public Text end_time_text;
  public Text pause;
  bool pause_flag;
  public AudioClip pause_se;
  public AudioSource source;
  AudioClip bgm;
  public Text bgm_title;
  public Text bgm_artist;

  // Start is called before the first frame update
  void Start() {
    start_time = Time.timeSinceLevelLoad;
    end_time = 60.0f;

    // コイン情報初期化
    Gd.gd_coin_collect = 0;
    Gd.gd_coin_exp = 0;
    Gd.gd_enemy_kill = 0;
    Gd.gd_enemy_lost = 0;
    Gd.gd_enemy_score = 0;

    // gd_select_stage must be a valid index into the stage list.
    Sd = Sdb.GetStageDataLists()[Gd.gd_select_stage];
    Sd.stage_enemy_status[22] = 1;    // ボスフラグを1にする
    bgm = Sd.stage_bgm;
    if (Gd.gd_bgm_flag == 1) {
      source.PlayOneShot(bgm); // BGM再生
    }
    bgm_title.text = Sd.stage_bgm_title;
    bgm_artist.text = Sd.stage_bgm_artist;
    pause.enabled = false;
    pause_flag = false;
  }

  void Update() {
    // A pause toggle returns early, so the timer is not updated on that frame.
    if(Input.GetButtonDown("Pause")) {   // ポーズボタン
      if(!pause_flag) {
        if (Gd.gd_se_flag == 1) {
          AudioSource.PlayClipAtPoint(pause_se, new Vector3(0, 0, -10)); // SE再生
        }
        pause.enabled = true;
        pause_flag = true;
        // timeScale 0 also stops timeSinceLevelLoad, so the countdown waits during a pause.
        Time.timeScale = 0;   // 時間進行を止める
        return;
      }
      else {
        pause.enabled = false;
        pause_flag = false;
        Time.timeScale = 1;   // 時間進行を戻す
        return;
      }
    }
    // 制限時間処理
    int time = (int)(end_time - Time.timeSinceLevelLoad + start_time);
    Gd.gd_time = time;    // リザルトで使用
    if (time <= 0) {
      time = 0;
      Gd.gd_time = time;
      GameStatus.TimeEnd();
    }
    end_time_text.text = time.ToString();
  }

}
