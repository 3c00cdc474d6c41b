/*
 * Drives a character-select score screen. Horizontal input steps a character index between 0 and
 * 3, and the four character objects then slide sideways 10 local units per frame until the chosen
 * one sits at local x 0. On arrival the screen shows that character's name and eight best scores.
 * select_chara and move_flag are the shared state: the Push methods set the target index and a
 * direction flag, MoveChara runs every frame while the flag is non-zero and clears it on arrival,
 * and HiScore reads select_chara to pick which score arrays of Gd to print. Any of four action
 * buttons leaves the screen through GeneralTool.MoveScene(0).
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start, Update and every helper use all the inspector references below without null checks, so
/// each one must be assigned in the scene.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    /// <summary>
    /// Indexed by select_chara, so the list must hold at least four entries, for indices 0 to 3.
    /// </summary>
    public PlayerDataBase Pdb;              // リストされているプレイヤーデータを引っ張る
    /// <summary>
    /// Refreshed in Start and at the end of each slide; only its pd_charaname is read here.
    /// </summary>
    private PlayerData Pd;                  // リストされている要素を引っ張る

    /// <summary>
    /// Supplies the coin count, the music flag and the per-character score and clear arrays, each
    /// of which is read at indices 0 to 3.
    /// </summary>
    public GeneralData Gd;                  // 全体管理

    /// <summary>
    /// Clamped to 0..3 by PushLeft and PushRight. During a slide it already holds the destination
    /// index, not the character still centred on screen.
    /// </summary>
    private int select_chara;               // 選択中のキャライド
    /// <summary>
    /// 0 means idle, 1 means the row slides toward +x with the index going down, and 2 means it
    /// slides toward -x with the index going up. Any non-zero value blocks new horizontal input.
    /// </summary>
    private int move_flag;                  // キャラクター移動フラグ

    /// <summary>
    /// LeftArrow is hidden at index 0 and RightArrow at index 3; each is shown again when the index
    /// moves away from that end.
    /// </summary>
    public GameObject LeftArrow;            // 左矢印
    public GameObject RightArrow;           // 右矢印
    /// <summary>
    /// All four move together on every slide frame, so their spacing is kept. The one whose index
    /// equals select_chara ends the slide.
    /// </summary>
    public GameObject chara01;              // キャラクター01
    public GameObject chara02;              // キャラクター02
    public GameObject chara03;              // キャラクター03
    public GameObject chara04;              // キャラクター04
    
    /// <summary>
    /// Animators 01 to 04 pair with chara01 to chara04 and use bool parameters prefixed REX, RAY,
    /// MONA and ICHIEN, in that order.
    /// </summary>
    [SerializeField]                        // シリアライズ化する
    private Animator animator01;            // アニメーター01
    [SerializeField]                        // シリアライズ化する
    private Animator animator02;            // アニメーター02
    [SerializeField]                        // シリアライズ化する
    private Animator animator03;            // アニメーター03
    [SerializeField]                        // シリアライズ化する
    private Animator animator04;            // アニメーター04

    /// <summary>
    /// Set in Start and on arrival only, so it keeps the old name while a slide is running.
    /// </summary>
    public Text charaname;                  // キャラクター名テオキスト

    /// テキスト入力の変数 ///
    public Text stage01_easy_score;
    /// <summary>
    /// With stage01_easy_score above, these eight labels each show one stage and difficulty.
    /// Indices 0 to 3 of each score array feed easy, normal, hard and ahohard, in that order.
    /// </summary>
    public Text stage01_normal_score;
    public Text stage01_hard_score;
    public Text stage01_ahohard_score;
    public Text stage02_easy_score;
    public Text stage02_normal_score;
    public Text stage02_hard_score;
    public Text stage02_ahohard_score;
    public Text have_coin_text;             // 保有コインテキスト
    /// <summary>
    /// Copied from Gd.gd_now_coin once in Start and written to have_coin_text there; nothing in
    /// this class changes it later.
    /// </summary>
    private int have_coin;                  // 保有コイン

    /// <summary>
    /// Plays bgm through PlayOneShot once in Start, so this call does not loop the clip.
    /// </summary>
    public AudioSource source;              // 音源データ再生コンポーネント
    public AudioClip bgm;                   // AudioCilp型にリソース内のファイルを参照

    // Start is called before the first frame update
    void Start()
    {
        // The screen always opens on index 0, the left end. That is why LeftArrow is hidden and
        // the first entry's name and scores are shown.
        select_chara = 0;                   // 初期値は0で
        Pd = Pdb.GetPlayerDataLists()[select_chara];    // プレイヤーデータのキャラクター名を代入する
        charaname.text = Pd.pd_charaname;                      // キャラクター名をテキストに

        // Nothing lies to the left of index 0. RightArrow keeps whatever state the scene gives it.
        LeftArrow.SetActive(false);         // とりま左を消しておく

        move_flag = 0;                      // フラグ設定

        have_coin = Gd.gd_now_coin;                     // 今持ってるコインいただきです
        have_coin_text.text = have_coin.ToString();     // 保有コインを随時テキストに出力する

        ResetHiScore();                     // リセットしてからさっそく見てみる
        // Fills the eight labels for index 0 before the first Update runs.
        HiScore();                          // スコア確認だオラ〜

        // Music plays only when gd_bgm_flag is exactly 1; any other value leaves the screen
        // silent.
        if (Gd.gd_bgm_flag == 1)				                                // 自分のフラグが1だったら
        {
            source.PlayOneShot(bgm);				                            // サウンド鳴らしてー
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While the axis stays non-zero, a new step starts on the first idle frame after each
        // slide. Holding a direction therefore walks through the characters one after another.
        float x = Input.GetAxis("Horizontal");                                  // 入力を文字
        // Negative x calls PushRight, which lowers the index; positive x calls PushLeft, which
        // raises it. Both wait for move_flag 0.
        if (x < 0 && move_flag == 0)                                            // 文字にマイナス入力されて
        {
            PushRight();
        }
        else if (x > 0 && move_flag == 0)                                       // 文字にプラス入力されて
        {
            PushLeft();
        }
        // Checked on every frame, even in the middle of a slide, so any of these four buttons
        // leaves at once through GeneralTool.MoveScene(0).
        if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) { GeneralTool.MoveScene(0); }

        // 移動フラグが変わっていたら移動する
        if (move_flag != 0)
        {
            // Runs one slide step per frame. When idle, the else branch redraws the scores from Gd
            // on every frame.
            MoveChara();
        }
        else HiScore();                                                 // スコア確認
    }
    /// <summary>
    /// Raises the target index and starts a slide toward -x. At index 3 the increment is undone and
    /// the method returns with move_flag still 0, so no slide starts and the held input is simply
    /// repeated each frame. Example: from index 1 the index becomes 2, move_flag becomes 2 and
    /// RightArrow is shown.
    /// </summary>
    private void PushLeft()             // Leftボタンが押された場合
    {
        LeftArrow.SetActive(true);      // とりまLeftArrowを使用可能に
        select_chara++;                 // またからか

        if (select_chara > 3)           // 端っこに行ったらストップする
        {
            select_chara = 3;
            return;
        }

        move_flag = 2;                  // 移動フラグを切り替える
        RightArrow.SetActive(true);     // とりまRightArrowを使用可能に
    }
    /// <summary>
    /// Mirrors PushLeft: it lowers the index and sets move_flag to 1. At index 0 it clamps back and
    /// returns without starting a slide.
    /// </summary>
    private void PushRight()            // Rightボタンが押された場合
    {
        RightArrow.SetActive(true);     // とりまRightArrowを使用可能に
        select_chara--;                 // トリマワカラヘン
        
        if (select_chara < 0)           // 端っこに行ったらストップする
        {
            select_chara = 0;
            return;
        }

        move_flag = 1;                  // 移動フラグを切り替える
        LeftArrow.SetActive(true);      // とりまLeftArrowを使用可能に
    }

    /// <summary>
    /// Moves all four characters 10 local units per frame in the flag's direction, not scaled by
    /// frame time. The slide ends when the target's local x floors to 0, that is, when it lies in
    /// [0, 1). This happens only if the target starts a whole multiple of 10 from 0. Example: a
    /// target at -30 with flag 1 goes to -20, then -10, then 0, and stops on the third frame.
    /// </summary>
    private void MoveChara()                                        // キャラの移動だオラ~
    {
        if (move_flag == 1)                                         // 左矢印だったら
        {
            Vector3 xPosition = Vector3.zero;                       // 移動量は0で
            // The vector is +10 on x in both branches; the direction comes from += here and -= in
            // the flag 2 branch.
            xPosition.x = 10;                                       // 右にキャラ達を移動させる
            xPosition.y = 0;
            xPosition.z = 0;
            chara01.transform.localPosition += xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara02.transform.localPosition += xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara03.transform.localPosition += xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara04.transform.localPosition += xPosition;           // 子オブジェクトを一緒にキャラ達を動かす

            // Set on every frame of the slide and cleared by CharaFront on arrival. Input waits
            // for move_flag 0, so these methods never raise a Left and a Right bool together.
            CharaRight();                                           // キャラをみぎいてにしちゃうぞ

            // 0を表示させる処理
            if (Mathf.FloorToInt(chara01.transform.localPosition.x) == 0 && select_chara == 0)
            {
                // Arrival at index 0, the left end, so LeftArrow is hidden. Flag 1 only lowers the
                // index, so index 3 is never the target here and has no branch.
                move_flag = 0;
                LeftArrow.SetActive(false);
                CharaFront();
                // The name and scores change only here, on arrival. During the slide, HiScore is
                // not called and both still show the character that was centred before.
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }
            else if (Mathf.FloorToInt(chara02.transform.localPosition.x) == 0 && select_chara == 1)
            {
                move_flag = 0;
                // Index 1 has a character to its left, so LeftArrow stays visible.
                LeftArrow.SetActive(true);
                CharaFront();
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }
            else if (Mathf.FloorToInt(chara03.transform.localPosition.x) == 0 && select_chara == 2)
            {
                // Index 2 has characters on both sides, so neither arrow changes.
                move_flag = 0;
                CharaFront();
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }
        }
        else if (move_flag == 2)                                    // 右矢印だったら
        {
            // Mirrors flag 1: the row moves toward -x. The arrival checks cover indices 3, 2 and
            // 1, because raising the index never targets 0.
            Vector3 xPosition = Vector3.zero;                       // 移動量は0で
            xPosition.x = 10;                                       // 左にキャラ達を移動させる
            xPosition.y = 0;
            xPosition.z = 0;
            chara01.transform.localPosition -= xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara02.transform.localPosition -= xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara03.transform.localPosition -= xPosition;           // 子オブジェクトを一緒にキャラ達を動かす
            chara04.transform.localPosition -= xPosition;           // 子オブジェクトを一緒にキャラ達を動かす

            CharaLeft();                                            // キャラをひだりいてにしちゃうぞ

            // 0を表示させる処理
            if (Mathf.FloorToInt(chara04.transform.localPosition.x) == 0 && select_chara == 3)
            {
                move_flag = 0;
                // Index 3 is the right end, so RightArrow is hidden until PushRight shows it
                // again.
                RightArrow.SetActive(false);
                CharaFront();
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }
            else if (Mathf.FloorToInt(chara03.transform.localPosition.x) == 0 && select_chara == 2)
            {
                move_flag = 0;
                CharaFront();
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }
            else if (Mathf.FloorToInt(chara02.transform.localPosition.x) == 0 && select_chara == 1)
            {
                move_flag = 0;
                CharaFront();
                Pd = Pdb.GetPlayerDataLists()[select_chara];            // プレイヤーデータのキャラクター名を代入する
                charaname.text = Pd.pd_charaname;                       // キャラクター名をテキストに
                HiScore();                                              // ここでもすこあ
            }

        }
    }
    /// <summary>
    /// Clears both direction bools on all four animators. It runs only on arrival and is what ends
    /// the Left or Right state raised during the slide.
    /// </summary>
    private void CharaFront()                       // キャラクターアニメーション関数
    {
        animator01.SetBool("REX_Left", false);      // 向きを戻す
        animator02.SetBool("RAY_Left", false);      // 向きを戻す
        animator03.SetBool("MONA_Left", false);     // 向きを戻す
        animator04.SetBool("ICHIEN_Left", false);   // 向きを戻す
        animator01.SetBool("REX_Right", false);     // 向きを戻す
        animator02.SetBool("RAY_Right", false);     // 向きを戻す
        animator03.SetBool("MONA_Right", false);    // 向きを戻す
        animator04.SetBool("ICHIEN_Right", false);  // 向きを戻す
    }
    /// <summary>
    /// Raises only the Left bools and leaves the Right ones as they are. It is set on every frame
    /// of a flag 2 slide.
    /// </summary>
    private void CharaLeft()                        // キャラクターアニメーション関数
    {
        animator01.SetBool("REX_Left", true);       // 向きをかえる
        animator02.SetBool("RAY_Left", true);       // 向きをかえる
        animator03.SetBool("MONA_Left", true);      // 向きをかえる
        animator04.SetBool("ICHIEN_Left", true);    // 向きをかえる
    }
    /// <summary>
    /// Raises only the Right bools and is set on every frame of a flag 1 slide. The Left bools were
    /// already cleared by the last arrival.
    /// </summary>
    private void CharaRight()                       // キャラクターアニメーション関数
    {
        animator01.SetBool("REX_Right", true);      // 向きをかえる
        animator02.SetBool("RAY_Right", true);      // 向きをかえる
        animator03.SetBool("MONA_Right", true);     // 向きをかえる
        animator04.SetBool("ICHIEN_Right", true);   // 向きをかえる
    }

    /// <summary>
    /// Rewrites the eight labels from the Gd arrays for select_chara and turns a label yellow where
    /// the matching clear flag is exactly 1. It begins with ResetHiScore; without that, a stage
    /// cleared by one character would stay yellow for the next. Each score and clear array must
    /// have at least four elements. An index outside 0..3 would leave the text unchanged and every
    /// label white.
    /// </summary>
    private void HiScore()              // スコアを振り分けていく関数だオラ〜
    {
        ResetHiScore();                 // とりまリセット

        // Every branch reads the same layout: [0] easy, [1] normal, [2] hard and [3] ahohard, for
        // stage01 and then stage02.
        if (select_chara == 0)
        {
            // Text形式の変数を変更 //
            stage01_easy_score.text = Gd.gd_stage01_rex_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_normal_score.text = Gd.gd_stage01_rex_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_hard_score.text = Gd.gd_stage01_rex_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_ahohard_score.text = Gd.gd_stage01_rex_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_easy_score.text = Gd.gd_stage02_rex_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_normal_score.text = Gd.gd_stage02_rex_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_hard_score.text = Gd.gd_stage02_rex_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_ahohard_score.text = Gd.gd_stage02_rex_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン

            // Only the value 1 marks a clear; 0 or any other value keeps the white set by the
            // reset above.
            if (Gd.gd_stage01_rex_clear[0] == 1) { stage01_easy_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_rex_clear[1] == 1) { stage01_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_rex_clear[2] == 1) { stage01_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_rex_clear[3] == 1) { stage01_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_rex_clear[0] == 1) { stage02_easy_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_rex_clear[1] == 1) { stage02_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_rex_clear[2] == 1) { stage02_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_rex_clear[3] == 1) { stage02_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
        }
        else if (select_chara == 1)
        {
            // Text形式の変数を変更 //
            stage01_easy_score.text = Gd.gd_stage01_ray_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_normal_score.text = Gd.gd_stage01_ray_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_hard_score.text = Gd.gd_stage01_ray_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_ahohard_score.text = Gd.gd_stage01_ray_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_easy_score.text = Gd.gd_stage02_ray_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_normal_score.text = Gd.gd_stage02_ray_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_hard_score.text = Gd.gd_stage02_ray_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_ahohard_score.text = Gd.gd_stage02_ray_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン

            // Same clear test as the first branch, applied to the ray arrays.
            if (Gd.gd_stage01_ray_clear[0] == 1) { stage01_easy_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ray_clear[1] == 1) { stage01_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ray_clear[2] == 1) { stage01_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ray_clear[3] == 1) { stage01_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ray_clear[0] == 1) { stage02_easy_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ray_clear[1] == 1) { stage02_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ray_clear[2] == 1) { stage02_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ray_clear[3] == 1) { stage02_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
        }
        else if (select_chara == 2)
        {
            // Text形式の変数を変更 //
            stage01_easy_score.text = Gd.gd_stage01_mona_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_normal_score.text = Gd.gd_stage01_mona_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_hard_score.text = Gd.gd_stage01_mona_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_ahohard_score.text = Gd.gd_stage01_mona_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_easy_score.text = Gd.gd_stage02_mona_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_normal_score.text = Gd.gd_stage02_mona_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_hard_score.text = Gd.gd_stage02_mona_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_ahohard_score.text = Gd.gd_stage02_mona_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン

            // Same clear test, applied to the mona arrays.
            if (Gd.gd_stage01_mona_clear[0] == 1) { stage01_easy_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_mona_clear[1] == 1) { stage01_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_mona_clear[2] == 1) { stage01_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_mona_clear[3] == 1) { stage01_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_mona_clear[0] == 1) { stage02_easy_score.color = Color.yellow;; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_mona_clear[1] == 1) { stage02_normal_score.color = Color.yellow; }                 // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_mona_clear[2] == 1) { stage02_hard_score.color = Color.yellow; }                   // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_mona_clear[3] == 1) { stage02_ahohard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
        }
        else if (select_chara == 3)
        {
            // Text形式の変数を変更 //
            stage01_easy_score.text = Gd.gd_stage01_ichien_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_normal_score.text = Gd.gd_stage01_ichien_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_hard_score.text = Gd.gd_stage01_ichien_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage01_ahohard_score.text = Gd.gd_stage01_ichien_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_easy_score.text = Gd.gd_stage02_ichien_score[0].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_normal_score.text = Gd.gd_stage02_ichien_score[1].ToString();      // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_hard_score.text = Gd.gd_stage02_ichien_score[2].ToString();        // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン
            stage02_ahohard_score.text = Gd.gd_stage02_ichien_score[3].ToString();     // ※注意　int型の変数はToString関数でいじってやる必要があるのだューン

            // Same clear test, applied to the ichien arrays.
            if (Gd.gd_stage01_ichien_clear[0] == 1) { stage01_easy_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ichien_clear[1] == 1) { stage01_normal_score.color = Color.yellow; }              // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ichien_clear[2] == 1) { stage01_hard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage01_ichien_clear[3] == 1) { stage01_ahohard_score.color = Color.yellow; }             // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ichien_clear[0] == 1) { stage02_easy_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ichien_clear[1] == 1) { stage02_normal_score.color = Color.yellow; }              // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ichien_clear[2] == 1) { stage02_hard_score.color = Color.yellow; }                // ※クリアしていたら、文字の色を変える
            if (Gd.gd_stage02_ichien_clear[3] == 1) { stage02_ahohard_score.color = Color.yellow; }             // ※クリアしていたら、文字の色を変える
        }
    }
    /// <summary>
    /// Sets all eight labels to white, the not-cleared colour that HiScore then overrides with
    /// yellow. The label text is left as it is.
    /// </summary>
    private void ResetHiScore()         // すこあリセットするやっちゃうじゃあ〜ん
    {
        stage01_easy_score.color = Color.white;                 // 黄色はイヤなので白でリセットします、それでもイヤになったら変えて
        stage01_normal_score.color = Color.white;               // 黄色はイヤなので白でリセットしします、それでもイヤになったら変えて
        stage01_hard_score.color = Color.white;                 // 黄色はイヤなので白でリセットしてみます、それでもイヤになったら変えて
        stage01_ahohard_score.color = Color.white;              // 黄色はイヤなので白でリセットしいきまーす、それでもイヤになったら変えて
        stage02_easy_score.color = Color.white;                 // 黄色はイヤなので白でリセットしますねー、それでもイヤになったら変えて
        stage02_normal_score.color = Color.white;               // 黄色はイヤなので白でリセットしいくんですー、それでもイヤになったら変えて
        stage02_hard_score.color = Color.white;                 // 黄色はイヤなので白でリセットするよー、それでもイヤになったら変えて
        stage02_ahohard_score.color = Color.white;              // 黄色はイヤなので白でリセットしますのだー、それでもイヤになったら変えて
    }
}
