/*
 * Runs a stage-select screen: left and right switch between stage 0 and stage 1, and up and down
 * move a cursor over difficulty rows. The chosen stage and row go into the shared GeneralData.
 * Each frame Update reads input, and PushUp or PushDown changes icon_pos and sets move_flag to 1
 * (up) or 2 (down). MoveChara then shifts the icon one row. ResetDifficultyColor plus per-stage
 * checks gray out locked difficulties, and HiScore shows the saved score for the current
 * character, stage and row.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageSelectScript : MonoBehaviour
{
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;

    //セレクトしたキャラクター
    private int select_chara;

    //左矢印
    public GameObject LeftArrow;
    //右矢印
    public GameObject RightArrow;
    //アイコン
    public GameObject select_icon;
    //選択したキャラクターのアイコン
    public Animator anime_icon;
    //移動中フラグ
    private int move_flag;
    //スタート時の時間
    private float start_time;
    //アイコンの位置
    private int icon_pos;
    //カーソル
    private float y;

    //難易度テキスト
    public Text normal;
    public Text hard;
    public Text ahohard;

    //スコア
    public Text stage_score;

    //ステージイメージ
    public Image boss01;
    public Image boss02;
    //ステージ画像
    public Image boss_img;

    //音源
    public AudioSource source;
    //楽曲
    public AudioClip bgm;

    // Start is called before the first frame update
    void Start()
    {
        // The character index from GeneralData picks the PlayerData entry and the animator's
        // Select value, and later chooses which score arrays HiScore reads.
        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];

        anime_icon.SetInteger("Select", select_chara);

        // Every visit opens on stage 0; Update's right branch is the only way to reach stage 1.
        Gd.gd_select_stage = 0;

        LeftArrow.SetActive(false);
        boss_img.sprite = boss01.sprite;

        move_flag = 0;

        start_time = Time.timeSinceLevelLoad;

        // In demo mode ResetDifficultyColor already grays hard and ahohard, and the checks below
        // only add gray, so only normal depends on the stage's max here.
        ResetDifficultyColor();

        if (Gd.gd_stage01_difficulty_max < 1 && Gd.gd_demo_flag == 1) normal.color = Color.gray;

        if (Gd.gd_stage01_difficulty_max < 2 && Gd.gd_demo_flag == 1) hard.color = Color.gray;

        if (Gd.gd_stage01_difficulty_max < 3 && Gd.gd_demo_flag == 1) ahohard.color = Color.gray;

        HiScore();

        if (Gd.gd_bgm_flag == 1) source.PlayOneShot(bgm);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Kept in a field because MoveChara reads this same frame's vertical value to decide when
        // a move ends.
        y = Input.GetAxis("Vertical");
        float horizontal = Input.GetAxis("Horizontal");

        // Horizontal is tested before vertical in this chain, so a diagonal press switches stage
        // and ignores up/down that frame. Switching happens only while the cursor is idle.
        if (horizontal > 0.25f && move_flag == 0 && Gd.gd_select_stage == 0)
        {
            // Row index and icon are reset together, so HiScore and the visible cursor both point
            // at row 0 of the new stage.
            icon_pos = 0;

            ResetIconPos();

            move_flag = 0;
            LeftArrow.SetActive(true);
            RightArrow.SetActive(false);
            boss_img.sprite = boss02.sprite;
            boss_img.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);

            Gd.gd_select_stage = 1;

            ResetDifficultyColor();

            if (Gd.gd_stage02_difficulty_max < 1 && Gd.gd_demo_flag == 1) normal.color = Color.gray;

            if (Gd.gd_stage02_difficulty_max < 2 && Gd.gd_demo_flag == 1) hard.color = Color.gray;

            if (Gd.gd_stage02_difficulty_max < 3 && Gd.gd_demo_flag == 1) ahohard.color = Color.gray;
        }
        else if (horizontal < -0.25f && move_flag == 0 && Gd.gd_select_stage == 1)
        {
            icon_pos = 0;

            ResetIconPos();

            move_flag = 0;
            LeftArrow.SetActive(false);
            RightArrow.SetActive(true);
            boss_img.sprite = boss01.sprite;
            boss_img.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            Gd.gd_select_stage = 0;

            ResetDifficultyColor();

            if (Gd.gd_stage01_difficulty_max < 1 && Gd.gd_demo_flag == 1) normal.color = Color.gray;

            if (Gd.gd_stage01_difficulty_max < 2 && Gd.gd_demo_flag == 1) hard.color = Color.gray;

            if (Gd.gd_stage01_difficulty_max < 3 && Gd.gd_demo_flag == 1) ahohard.color = Color.gray;
        }
        else if (y > 0.25f && move_flag == 0)
        {
            PushUp();
        }
        else if (y < -0.25f && move_flag == 0)
        {
            PushDown();
        }

        // Runs each frame until MoveChara clears move_flag; until then, up/down and stage
        // switching are blocked.
        if (move_flag != 0)
        {
            MoveChara();
        }

        // icon_pos changes in PushUp or PushDown before the icon moves, so the score follows the
        // new row at once.
        HiScore();

        // Confirm stores the row as the difficulty; the stage was already stored when it was
        // switched. It is accepted even while the cursor is moving.
        if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3"))
        {
            Gd.gd_select_difficulty = icon_pos;

            GeneralTool.MoveScene(6);
        }

        if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2"))
        {
            GeneralTool.MoveScene(1);
        }
    }

    void PushUp()
    {

        // At row 0 the press is swallowed and move_flag stays 0, so the icon does not move.
        icon_pos -= 1;
        if (icon_pos < 0)
        {
            icon_pos = 0;
            return;
        }

        move_flag = 1;

    }

    void PushDown()
    {
        // Each cap undoes the increment and returns without setting move_flag. In demo mode the
        // cursor stops at the stage's max when that max is 1 or less, and never passes row 1.
        icon_pos += 1;
        if (Gd.gd_demo_flag == 1)
        {
            // Example: demo mode, stage 0 max 0, icon_pos goes 0 to 1, 1 > 0, so it returns to 0.
            // With max 3 this check is skipped and the icon_pos == 2 check returns it to 1.
            if (Gd.gd_select_stage == 0 && icon_pos > Gd.gd_stage01_difficulty_max && Gd.gd_stage01_difficulty_max <= 1)
            {
                icon_pos = Gd.gd_stage01_difficulty_max;
                return;
            }

            if (Gd.gd_select_stage == 1 && icon_pos > Gd.gd_stage02_difficulty_max && Gd.gd_stage02_difficulty_max <= 1)
            {
                icon_pos = Gd.gd_stage02_difficulty_max;
                return;
            }

            if (icon_pos == 2)
            {
                icon_pos -= 1;
                return;
            }

        }
        else
        {
            // Outside demo mode a max up to 3 stops the cursor at that row, for example max 2 at
            // row 2, and icon_pos == 4 caps everything at row 3.
            if (Gd.gd_select_stage == 0 && icon_pos > Gd.gd_stage01_difficulty_max && Gd.gd_stage01_difficulty_max <= 3)
            {
                icon_pos = Gd.gd_stage01_difficulty_max;
                return;
            }

            if (Gd.gd_select_stage == 1 && icon_pos > Gd.gd_stage02_difficulty_max && Gd.gd_stage02_difficulty_max <= 3)
            {
                icon_pos = Gd.gd_stage02_difficulty_max;
                return;
            }

            if (icon_pos == 4)
            {
                icon_pos -= 1;
                return;
            }
        }

        move_flag = 2;
    }

    //カーソル移動
    void MoveChara()
    {
        //位置を取得する変数
        Vector3 pos = select_icon.transform.localPosition;
        // One step is 100 units along y, one difficulty row.
        pos.x = 0;
        pos.y = 100;
        pos.z = 0;
        if (move_flag == 1)
        {
            // The step is kept only on the frame the vertical axis reads exactly 0. While the
            // stick is held it is added and removed within the frame, so the icon jumps one row on
            // release. After ResetIconPos, row n sits at y = -100 - 100n, for example row 2 at
            // -300.
            select_icon.transform.localPosition += pos;
            if (y == 0)
            {
                move_flag = 0;
            }
            else
            {
                select_icon.transform.localPosition -= pos;
            }
        }
        else if (move_flag == 2)
        {
            select_icon.transform.localPosition -= pos;
            if (y == 0)
            {
                move_flag = 0;
            }
            else
            {
                select_icon.transform.localPosition += pos;
            }
        }
    }

    //色をリセット
    void ResetDifficultyColor()
    {
        // Callers follow this with per-stage checks that can only add gray, so this sets the
        // starting colors.
        normal.color = Color.white;
        if (Gd.gd_demo_flag == 0)
        {
            hard.color = Color.white;
            ahohard.color = Color.white;
        }
        else
        {
            hard.color = Color.gray;
            ahohard.color = Color.gray;
        }
    }

    //カーソルをリセット
    void ResetIconPos()
    {
        Vector3 pos = select_icon.transform.localPosition;
        // Top-row position; callers set icon_pos to 0 together with this.
        pos.x = -194;
        pos.y = -100;
        pos.z = 0;
        select_icon.transform.localPosition = pos;
    }

    //ハイスコア
    void HiScore()
    {
        // Chooses score and clear arrays by stage and by character 0 to 3, and indexes both with
        // icon_pos. Any other character leaves the text unchanged. A clear value of 1 shows
        // yellow, anything else white.
        if (Gd.gd_select_stage == 0)
        {
            if (select_chara == 0)
            {
                stage_score.text = Gd.gd_stage01_rex_score[icon_pos].ToString();

                if (Gd.gd_stage01_rex_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 1)
            {
                stage_score.text = Gd.gd_stage01_ray_score[icon_pos].ToString();

                if (Gd.gd_stage01_ray_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 2)
            {
                stage_score.text = Gd.gd_stage01_mona_score[icon_pos].ToString();

                if (Gd.gd_stage01_mona_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 3)
            {
                stage_score.text = Gd.gd_stage01_ichien_score[icon_pos].ToString();

                if (Gd.gd_stage01_ichien_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
        }
        else
        {
            if (select_chara == 0)
            {
                stage_score.text = Gd.gd_stage02_rex_score[icon_pos].ToString();

                if (Gd.gd_stage02_rex_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 1)
            {
                stage_score.text = Gd.gd_stage02_ray_score[icon_pos].ToString();

                if (Gd.gd_stage02_ray_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 2)
            {
                stage_score.text = Gd.gd_stage02_mona_score[icon_pos].ToString();

                if (Gd.gd_stage02_mona_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
            else if (select_chara == 3)
            {
                stage_score.text = Gd.gd_stage02_ichien_score[icon_pos].ToString();

                if (Gd.gd_stage02_ichien_clear[icon_pos] == 1)
                {
                    stage_score.color = Color.yellow;
                }
                else
                {
                    stage_score.color = Color.white;
                }
            }
        }
        
    }
}
