/*
 * Runs the result screen after a stage. On Start it reads the run's figures from the shared
 * GeneralData (Gd) and the chosen character's PlayerData. It records clear flags and a
 * per-character high score, turns the adjusted score into coins and saves through
 * GeneralTool.SaveData. Update then reveals seven result texts one at a time through DrowResult,
 * each after a one-second wait or a button press. After all are shown, a clear at the stage's
 * highest unlocked difficulty opens a dialog that raises that cap. The player can then slide an
 * icon between two choices and confirm to load scene 6 or scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScript : MonoBehaviour {
    public PlayerDataBase Pdb;
    /// <summary>
    /// Picked in Start from Pdb's list by the selected character index; supplies pd_hp for the HP
    /// ratio and the clear and end sound clips.
    /// </summary>
    private PlayerData Pd;
    public GeneralData Gd;
    /// <summary>
    /// Index 0 to 3 into Pdb's list and into the per-character score and clear arrays; any other
    /// value makes CheckHiScore and CheckClear do nothing.
    /// </summary>
    int select_chara;
    public GameObject select_icon;
    int total_time;
    public Text time_text;
    public Text hp_text;
    public Text enemy_kill_text;
    public Text score_text;
    public Text coin_text;
    public Text difficulty_text;
    public Text total_coin_text;
    public Animator anime_icon;

    /// <summary>
    /// Either 0 or 1, clamped by PushLeft and PushRight; confirming at 0 loads scene 6 and at 1
    /// loads scene 0.
    /// </summary>
    int icon_pos;
    /// <summary>
    /// Time of Start or of the latest reveal; Update waits one second past it before showing the
    /// next row.
    /// </summary>
    float start_time;
    /// <summary>
    /// Number of result rows already shown, from 0 to 7; at 7 the unlock check and the two-choice
    /// menu become active.
    /// </summary>
    int view_cnt;
    public AudioSource source;
    public AudioClip bgm;
    public AudioClip don_se;
    public AudioClip dodon_se;
    AudioClip end_se;
    AudioClip clear_se;

    /// <summary>
    /// 0 when idle, 1 while sliding left, 2 while sliding right; new left or right input is ignored
    /// until MoveChara sets it back to 0.
    /// </summary>
    int move_flag;
    int bgm_flag;

    int total_score;
    int total_coin;

    public GameObject dialogPrefab;
    /// <summary>
    /// Unlock dialog created by the NextStage methods; while it exists, left and right input is
    /// ignored and a confirm press closes it if DialogFlag reports it open.
    /// </summary>
    GameObject dialog;

    int x;

    // Start is called before the first frame update
    void Start() {
        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];

        anime_icon.SetInteger("Select", select_chara);

        start_time = Time.timeSinceLevelLoad;

        // Display value only: with gd_time 15 the time text shows 45.
        total_time = 60 - Gd.gd_time;
        time_text.text = total_time.ToString();
        time_text.enabled = false;

        // Clamped before CalculationScore runs, so both the HP text and the HP ratio never go
        // below zero.
        if (Gd.gd_hp < 0) {
            Gd.gd_hp = 0;
        }

        hp_text.text = Gd.gd_hp.ToString();
        hp_text.enabled = false;

        enemy_kill_text.text = Gd.gd_enemy_kill.ToString();
        enemy_kill_text.enabled = false;

        score_text.enabled = false;

        coin_text.text = Gd.gd_coin_collect.ToString();
        coin_text.enabled = false;

        // The same correction factor, indexed by the selected difficulty, multiplies the coin
        // total in CalculationCoin.
        difficulty_text.text = "×" + Gd.gd_difficulty_correction[Gd.gd_select_difficulty];
        difficulty_text.enabled = false;

        total_coin_text.enabled = false;

        select_icon.SetActive(false);

        move_flag = 0;
        bgm_flag = 0;

        view_cnt = 0;

        total_score = Gd.gd_enemy_score;
        total_coin = (int)Gd.gd_coin_exp;

        // A gd_time of 0 counts as a clear: the clear sound plays and the clear flag is set. Any
        // other value plays the end sound. Sounds play only when gd_se_flag is 1.
        if (Gd.gd_time == 0) {
            clear_se = Pd.clear_se;
            if (Gd.gd_se_flag == 1) {
                AudioSource.PlayClipAtPoint(clear_se, new Vector3(0.0f, 0.0f, -10));
            }
            CheckClear();
        }
        else {
            end_se = Pd.end_se;
            if (Gd.gd_se_flag == 1) {
                AudioSource.PlayClipAtPoint(end_se, new Vector3(0.0f, 0.0f, -10));
            }
        }

        // CheckClear runs first, then CalculationScore records the high score and adds coins, so
        // all three changes are written by SaveData.
        CalculationScore();
        GeneralTool.SaveData(Gd, Pdb);
    }

    // Update is called once per frame
    void Update() {
        float hor = Input.GetAxis("Horizontal");

        // Advances the reveal after one second, or at once on a Jump or Fire3 press.
        if (Time.timeSinceLevelLoad - start_time >= 1.0f || Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
            if(view_cnt < 7) {
                DrowResult();
                // Returning here stops the same button press that revealed a row from also
                // confirming a menu choice.
                return;
            }
        }
        
        if(view_cnt >= 7) {
            // Fires when a run was cleared at the highest unlocked difficulty of the stage. The
            // branches that raise the difficulty cap make this false on the next frame, so the
            // dialog is created once.
            if(Gd.gd_select_stage == 0) {
                if(Gd.gd_stage01_difficulty_max == Gd.gd_select_difficulty && Gd.gd_time == 0) {
                    if (Gd.gd_demo_flag == 0) {
                        NextStage01();
                    }
                    else {
                        NextStage01Demo();
                    }
                    return;
                }
            }
            else if (Gd.gd_select_stage == 1) {
                if (Gd.gd_stage02_difficulty_max == Gd.gd_select_difficulty && Gd.gd_time == 0) {
                    if (Gd.gd_demo_flag == 0) {
                        NextStage02();
                    }
                    else {
                        NextStage02Demo();
                    }
                    return;
                }
            }

            // Starts a slide only when no slide is running and no dialog exists.
            if (hor < 0 && move_flag == 0 && dialog == null) {
                PushLeft();
            }
            else if (hor > 0 && move_flag == 0 && dialog == null) {
                PushRight();
            }

            if (move_flag != 0) {
                MoveChara();
            }

            // Confirm at icon_pos 0: first closes an open dialog; otherwise loads scene 6.
            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
                if (icon_pos == 0) {
                    if (dialog != null && dialog.GetComponent<DialogWindow>().DialogFlag()) {
                        dialog.GetComponent<DialogWindow>().DialogOff();
                        dialog.GetComponent<DialogWindow>().DialogClose();
                    }
                    else {
                        GeneralTool.MoveScene(6);
                    }
                }
            }
            // Same pattern for icon_pos 1, which loads scene 0 when no dialog is open.
            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
                if (icon_pos == 1) {
                    if (dialog != null && dialog.GetComponent<DialogWindow>().DialogFlag()) {
                        dialog.GetComponent<DialogWindow>().DialogOff();
                        dialog.GetComponent<DialogWindow>().DialogClose();
                    }
                    else {
                        GeneralTool.MoveScene(0);
                    }
                }
            }

            // bgm_flag makes the music start once, on the first frame the menu is active, rather
            // than every frame.
            if (bgm_flag == 0) {
                if (Gd.gd_bgm_flag == 1) {
                    source.PlayOneShot(bgm);
                }
                bgm_flag = 1;
            }

            anime_icon.SetInteger("Select", select_chara);

            select_icon.SetActive(true);
        }
    }

    void PushLeft() {
        // Moving past the left end leaves icon_pos at 0 and starts no slide; only a real change
        // sets move_flag.
        icon_pos--;
        if (icon_pos < 0) {
            icon_pos = 0;
        }
        else {
            move_flag = 1;
        }
    }

    void PushRight() {
        icon_pos++;
        if (icon_pos > 1) {
            icon_pos = 1;
        }
        else {
            move_flag = 2;
        }
    }

    void MoveChara() {
        // The whole 260-unit step is applied in one frame; only x is used.
        Vector3 vec = select_icon.transform.localPosition;
        vec.x = 260.0f;
        vec.y = 0;
        vec.z = 0;

        if (move_flag == 1) {
            select_icon.transform.localPosition -= vec;
            // The two stops are 260 apart, at -230 (icon_pos 0) and 30 (icon_pos 1). The exact
            // float comparison assumes the icon starts at x = -230. Example: from 30, subtracting
            // 260 gives -230 and the slide ends.
            if (select_icon.transform.localPosition.x == -230.0f) {
                move_flag = 0;
            }
        }
        else if (move_flag == 2) {
            select_icon.transform.localPosition += vec;
            if (select_icon.transform.localPosition.x == 30.0f) {
                move_flag = 0;
            }
        }

    }

    void CalculationScore() {
        int score = 0;

        // Scales from 1.0 when gd_time is 0 down to 0 when gd_time is 120.
        float time_per = (120.0f - Gd.gd_time) / 120.0f;
        float hp_per = Gd.gd_hp / Pd.pd_hp;
        // Floored at 0.01 so an HP of zero still keeps a small part of the score rather than
        // wiping it out.
        if(hp_per < 0.01f) {
            hp_per = 0.01f;
        }
        int all_enemy = Gd.gd_enemy_kill + Gd.gd_enemy_lost;
        // Share of enemies killed out of killed plus lost; with no enemies it is 0, which makes
        // the final score 0.
        float kill_per = all_enemy > 0 ? (float)Gd.gd_enemy_kill / all_enemy : 0f;

        score = Gd.gd_enemy_score;

        // The high score and the score text use the raw enemy score, before any ratio is applied.
        CheckHiScore(score);

        score_text.text = score.ToString();

        // Each multiply truncates to int. Example: 5000 at time_per 0.75 gives 3750, at hp_per 0.5
        // gives 1875, and at 8 of 10 kills gives 1500.
        score = (int)(score * time_per);
        score = (int)(score * hp_per);
        score = (int)(score * kill_per);

        CalculationCoin(score);
    }

    void CalculationCoin(int score) {
        int coin = 0;

        // Integer division drops the remainder. Continuing the example: 1500 gives 15, plus
        // gd_coin_exp 20 gives 35, and a correction of 1.5 gives 52 coins.
        int convert_score = score / 100;
        float coin_base = convert_score + Gd.gd_coin_exp;

        float f_convert_diff = Gd.gd_difficulty_correction[Gd.gd_select_difficulty];

        coin = (int)(coin_base * f_convert_diff);

        total_coin_text.text = coin.ToString();

        // Adds the coins to the saved total, which is held below 100000 by setting it to 99999.
        Gd.gd_now_coin += coin;

        if (Gd.gd_now_coin >= 100000) {
            Gd.gd_now_coin = 99999;
        }
    }

    void DrowResult() {
        // Each call shows the row for the current view_cnt: time, HP, kills, score, coins,
        // difficulty, then total coins. The first six play don_se and the last plays dodon_se.
        // Update never calls this once view_cnt reaches 7.
        switch (view_cnt) {
            case 0:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                time_text.enabled = true;
                break;
            case 1:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                hp_text.enabled = true;
                break;
            case 2:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                enemy_kill_text.enabled = true;
                break;
            case 3:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                score_text.enabled = true;
                break;
            case 4:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                coin_text.enabled = true;
                break;
            case 5:
                if(Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(don_se, new Vector3(0.0f, 0.0f, -10));
                }
                difficulty_text.enabled = true;
                break;
            case 6:
                if (Gd.gd_se_flag == 1) {
                    AudioSource.PlayClipAtPoint(dodon_se, new Vector3(0.0f, 0.0f, -10));
                }
                total_coin_text.enabled = true;
                break;
            default:
                Debug.Log("はいっちゃった！");
                break;
        }

        // Resetting the timer makes the next row wait a full second, even when this row was
        // skipped in by a button press.
        start_time = Time.timeSinceLevelLoad;

        view_cnt++;
    }

    void CheckHiScore(int score) {
        // Keeps the best raw score for each stage (0 or 1), character (0 to 3) and difficulty. A
        // score replaces the stored one only if strictly higher.
        if(Gd.gd_select_stage == 0) {
            if (select_chara == 0) {
                if (Gd.gd_stage01_rex_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage01_rex_score[Gd.gd_select_difficulty] = score;
                }
            }
            else if (select_chara == 1) {
                if (Gd.gd_stage01_ray_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage01_ray_score[Gd.gd_select_difficulty] = score;
                }

            }
            else if (select_chara == 2) {
                if (Gd.gd_stage01_mona_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage01_mona_score[Gd.gd_select_difficulty] = score;
                }
            }
            else if (select_chara == 3) {
                if (Gd.gd_stage01_ichien_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage01_ichien_score[Gd.gd_select_difficulty] = score;
                }
            }
        }
        else if(Gd.gd_select_stage == 1) {
            if (select_chara == 0) {
                if (Gd.gd_stage02_rex_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage02_rex_score[Gd.gd_select_difficulty] = score;
                }
            }
            else if (select_chara == 1) {
                if (Gd.gd_stage02_ray_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage02_ray_score[Gd.gd_select_difficulty] = score;
                }
            }
            else if (select_chara == 2) {
                if (Gd.gd_stage02_mona_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage02_mona_score[Gd.gd_select_difficulty] = score;
                }
            }
            else if (select_chara == 3) {
                if (Gd.gd_stage02_ichien_score[Gd.gd_select_difficulty] < score) {
                    Gd.gd_stage02_ichien_score[Gd.gd_select_difficulty] = score;
                }
            }
        }
    }

    void CheckClear() {
        // Marks the selected difficulty as cleared for the stage and character, using the same
        // stage and character layout as CheckHiScore.
        if(Gd.gd_select_stage == 0) {
            if(select_chara == 0) {
                Gd.gd_stage01_rex_clear[Gd.gd_select_difficulty] = 1;
            }
            else if(select_chara == 1) {
                Gd.gd_stage01_ray_clear[Gd.gd_select_difficulty] = 1;
            }
            else if(select_chara == 2) {
                Gd.gd_stage01_mona_clear[Gd.gd_select_difficulty] = 1;
            }
            else if(select_chara == 3) {
                Gd.gd_stage01_ichien_clear[Gd.gd_select_difficulty] = 1;
            }
        }
        else if(Gd.gd_select_stage == 1) {
            if (select_chara == 0) {
                Gd.gd_stage02_rex_clear[Gd.gd_select_difficulty] = 1;
            }
            else if (select_chara == 1) {
                Gd.gd_stage02_ray_clear[Gd.gd_select_difficulty] = 1;
            }
            else if (select_chara == 2) {
                Gd.gd_stage02_mona_clear[Gd.gd_select_difficulty] = 1;
            }
            else if (select_chara == 3) {
                Gd.gd_stage02_ichien_clear[Gd.gd_select_difficulty] = 1;
            }
        }        
    }

    void NextStage01() {
        // The dialog is spawned at this object's position. Every branch raises
        // gd_stage01_difficulty_max by one, and the message depends on the difficulty just
        // cleared.
        dialog = Instantiate(dialogPrefab, transform.position, Quaternion.identity);

        if(Gd.gd_select_difficulty == 0) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「ふつう」が\n開放されました！");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }
        else if(Gd.gd_select_difficulty == 1) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「むずかしい」が\n開放されました！");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }
        else if(Gd.gd_select_difficulty == 2) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「あほむずかしい」が\n開放されました！");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }
        else {
            dialog.GetComponent<DialogWindow>().DialogText("\n降参(´･ω･`)");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }

        dialog.GetComponent<DialogWindow>().DialogOn();
    }

    void NextStage01Demo() {
        // Same as NextStage01, but only difficulties 0 and 1 are handled, and difficulty 1 shows a
        // different message.
        dialog = Instantiate(dialogPrefab, transform.position, Quaternion.identity);

        if (Gd.gd_select_difficulty == 0) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「ふつう」が\n開放されました！");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }
        else if (Gd.gd_select_difficulty == 1) {
            dialog.GetComponent<DialogWindow>().DialogText("\n体験版はここまで");
            Gd.gd_stage01_difficulty_max = Gd.gd_stage01_difficulty_max + 1;
        }

        dialog.GetComponent<DialogWindow>().DialogOn();
    }

    void NextStage02() {
        // Mirrors NextStage01 for stage 1, raising gd_stage02_difficulty_max instead.
        dialog = Instantiate(dialogPrefab, transform.position, Quaternion.identity);

        if (Gd.gd_select_difficulty == 0) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「ふつう」が\n開放されました！");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }
        else if (Gd.gd_select_difficulty == 1) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「むずかしい」が\n開放されました！");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }
        else if (Gd.gd_select_difficulty == 2) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「あほむずかしい」が\n開放されました！");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }
        else {
            dialog.GetComponent<DialogWindow>().DialogText("\n降参(´･ω･`)");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }

        dialog.GetComponent<DialogWindow>().DialogOn();
    }

    void NextStage02Demo() {
        // Mirrors NextStage01Demo for stage 1.
        dialog = Instantiate(dialogPrefab, transform.position, Quaternion.identity);

        if (Gd.gd_select_difficulty == 0) {
            dialog.GetComponent<DialogWindow>().DialogText("難易度\n「ふつう」が\n開放されました！");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }
        else if (Gd.gd_select_difficulty == 1) {
            dialog.GetComponent<DialogWindow>().DialogText("\n体験版はここまで");
            Gd.gd_stage02_difficulty_max = Gd.gd_stage02_difficulty_max + 1;
        }

        dialog.GetComponent<DialogWindow>().DialogOn();
    }
}
