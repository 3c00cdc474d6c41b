/*
 * Runs a title menu: up and down move a cursor over entries 1 to 4, and confirm passes the entry
 * to GeneralTool.MoveScene. Start saves through GeneralTool.SaveData. Update reads the vertical
 * axis, and PushUp or PushDown changes icon_pos and sets move_flag. MoveChara then slides the icon
 * in 5-unit steps until it rests on a multiple of 125.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScript : MonoBehaviour
{
    public PlayerDataBase Pdb;
    private PlayerData Pd;

    public GeneralData Gd;
    //セレクトしたキャラクター
    private int select_chara;
    //選択したキャラクターのアイコン
    public Animator anime_icon;

    //アイコン
    public GameObject select_icon;

    /// <summary>
    /// Clamped to 1..4 by PushUp and PushDown; the value itself is the scene number requested on
    /// confirm.
    /// </summary>
    private int icon_pos = 1;
    //カーソルのy軸
    private float y;
    //移動中フラグ
    private int move_flag;
    //経過時間
    private float start_time;

    //音源
    public AudioSource source;
    //楽曲
    public AudioClip bgm;

    // Start is called before the first frame update
    void Start()
    {
        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];

        anime_icon.SetInteger("Select", select_chara);

        move_flag = 0;

        start_time = Time.timeSinceLevelLoad;

        GeneralTool.SaveData(Gd, Pdb);

        if (Gd.gd_bgm_flag == 1) source.PlayOneShot(bgm);
    }

    // Update is called once per frame
    void Update()
    {
        y = Input.GetAxis("Vertical");


        // Any nonzero vertical input starts a move, but only when no move is in progress.
        if (y > 0 && move_flag == 0)
        {
            PushUp();
        }
        else if (y < 0 && move_flag == 0)
        {
            PushDown();
        }

        if(move_flag != 0)
        {
            MoveChara();
        }

        if(Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3"))
        {
            // Confirm is ignored while the cursor slides. Entry 1 goes to scene 9 instead while
            // gd_how_to_flag is 0.
            if (move_flag == 0)
            {
                if (icon_pos == 1 && Gd.gd_how_to_flag == 0)
                {
                    GeneralTool.MoveScene(9);
                }
                else
                {
                    GeneralTool.MoveScene(icon_pos);
                }
            }
        }
    }

    //カーソル移動を管理
    void PushUp()
    {
        icon_pos -= 1;
        if (icon_pos < 1)
        {
            icon_pos = 1;
            return;
        }

        move_flag = 1;
    }

    void PushDown()
    {
        icon_pos += 1;
        if (icon_pos > 4)
        {
            icon_pos = 4;
            return;
        }

        move_flag = 2;
    }

    //カーソル移動
    void MoveChara()
    {
        //位置を取得する変数
        Vector3 pos = select_icon.transform.localPosition;
        pos.x = 0;
        pos.y = 5;
        pos.z = 0;
        if(move_flag == 1)
        {
            select_icon.transform.localPosition += pos;
            // Steps continue each frame until the truncated y is a multiple of 125. There, if the
            // stick is still held, the step is undone so the icon waits until the axis reads 0.
            // Example: starting at y 0 and moving up, 25 steps of 5 reach 125.
            if((int)select_icon.transform.localPosition.y % 125 != 0)
            {

            }
            else
            {
                if (y == 0)
                {
                    move_flag = 0;
                }
                else
                {
                    select_icon.transform.localPosition -= pos;
                }
            }
        }
        else if (move_flag == 2)
        {
            select_icon.transform.localPosition -= pos;
            if ((int)select_icon.transform.localPosition.y % 125 != 0)
            {

            }
            else
            {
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
    }
}
