/*
 * Moves a dropped coin along the angle CoinMake set and turns it to angle 270 once it has risen
 * len above its start height. When the player comes within the pull range, the coin locks onto the
 * player with rising speed. Touching the Player-tagged collider adds to the shared coin count and
 * experience. The coin is removed on pickup or when it leaves the side or bottom bounds.
 */
using UnityEngine;

public class CoinMove : MonoBehaviour
{
    [SerializeField]
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;
    

    private int select_chara;
    private Rigidbody2D rb;
    private float speed = 1.0f;
    private float angle;
    private float start_y;
    private float len;

    private GameObject target;
    private float pl_disranse;

    private int collect_flag;

    public float coin_exp;

    public AudioClip coin_se;

    void Start()
    {
        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];

        // This value is compared against the squared distance below, so it acts as a squared
        // radius: 4 pulls coins in from a distance of 2.
        pl_disranse = Pd.pd_coincollect + Pd.pd_coin_up[Pd.pd_coin_lv];

        rb = GetComponent<Rigidbody2D>();
        target = GameObject.Find("Player");
        start_y = transform.position.y;
        collect_flag = 0;
    }

    void FixedUpdate()
    {
        if((transform.position - target.transform.position).sqrMagnitude < pl_disranse || collect_flag == 1)
        {
            // collect_flag never returns to 0, so a coin keeps homing after the player moves away,
            // gaining 0.1 speed per physics step.
            collect_flag = 1;
            speed += 0.1f;
            angle = GeneralTool.GetAim(transform.position, target.transform.position);
        }
        GeneralTool.SetMove(rb, angle, speed);
        if (transform.position.y < -5.2)
        {
            Destroy(gameObject);
        }

        if (transform.position.x > 3)
        {
            Destroy(gameObject);
        }
        if (transform.position.x < -3)
        {
            Destroy(gameObject);
        }
        //一定以上飛んだら地面に向かってくる
        if (transform.position.y >= (start_y + len) && collect_flag == 0)
        {
            angle = 270;
        }
        else if (transform.position.y == start_y && collect_flag == 0)
        {
            speed++;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            Gd.gd_coin_collect++;
            Gd.gd_coin_exp += coin_exp;
            if(Gd.gd_se_flag == 1)
            {
                AudioSource.PlayClipAtPoint(coin_se, new Vector3(0, 0, -10));
            }
            Destroy(gameObject);
        }
    }


    public void SetAngle(float new_angle)
    {
        angle = new_angle;

    }

    public void SetLength(float new_len)
    {
        len = new_len;
    }

}
