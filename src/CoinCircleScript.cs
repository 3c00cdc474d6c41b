/*
 * On difficulty index 0 only, this object is placed on the player and scaled once from the
 * selected character's coin-collect range, then kept on the player every physics step. On other
 * difficulties it stays where it was placed and keeps its scale.
 */
using UnityEngine;

public class CoinCircleScript : MonoBehaviour
{
    [SerializeField]
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;

    private int select_chara;
#pragma warning disable IDE0044 // 読み取り専用フィールドにする
    [SerializeField]
    public GameObject pl;
#pragma warning restore IDE0044 // 読み取り専用フィールドにする

    private float range;
    private float pl_range;

    // Start is called before the first frame update
    void Start()
    {
        if(Gd.gd_select_difficulty == 0)
        {
            //プレイヤーデータ
            select_chara = Gd.gd_select;
            Pd = Pdb.GetPlayerDataLists()[select_chara];

            pl_range = Pd.pd_coincollect + Pd.pd_coin_up[Pd.pd_coin_lv];


            Vector3 circle_pos = transform.position;
            circle_pos.x = pl.transform.position.x;
            circle_pos.y = pl.transform.position.y;
            circle_pos.z = pl.transform.position.z;
            transform.position = circle_pos;
            // This is the same sum CoinMove uses as its pull threshold. The scale is multiplied,
            // not set, so it grows from the prefab's own scale: a range of 0.5 gives a factor of
            // 1.5.
            range = 1 + pl_range;
            transform.localScale *= range;
            
        }
    }

    void FixedUpdate()
    {
        if (Gd.gd_select_difficulty == 0)
        {
            Vector3 circle_pos = transform.position;
            circle_pos.x = pl.transform.position.x;
            circle_pos.y = pl.transform.position.y;
            circle_pos.z = pl.transform.position.z;
            transform.position = circle_pos;
        }
    }
}
