/*
 * Flies a bomb straight up at speed 3. Once it has risen 3 units above its spawn height, it stops
 * and is replaced by the explosion prefab one physics step later.
 */
using UnityEngine;

public class BombMove : MonoBehaviour
{
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;

    private int select_chara;

    public GameObject bomb_explPrefab;

    private Rigidbody2D rb;

    private float angle;

    private float start_y, len;

    private int damage;

    private float speed = 3;

    private int bomb_state;

    public AudioClip bomb_se;

    private float now_time;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        damage = Pd.pd_power + Pd.pd_power_up[Pd.pd_power_lv];

        angle = 90;

        len = 3;
        start_y = transform.position.y;

        bomb_state = 0;

        if (Gd.gd_se_flag == 1)
        {
            AudioSource.PlayClipAtPoint(bomb_se, new Vector3(0, 0, -10));
        }
    }

    
    void FixedUpdate()
    {
        GeneralTool.SetMove(rb, angle, speed);

        // The step that crosses the threshold only sets state 1 and returns. On the next step
        // SetMove applies speed 0, then the explosion spawns. Example: a bomb spawned at y = -2
        // triggers once y >= 1.
        if (transform.position.y >= start_y + len && bomb_state == 0)
        {
            bomb_state = 1;

            speed = 0;

            now_time = Time.timeSinceLevelLoad;

            return;
        }

        if (bomb_state == 1)
        {
            Instantiate(bomb_explPrefab, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }

    }

    
}
