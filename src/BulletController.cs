/*
 * Moves a bullet each physics step at speed 10 along the angle set by InitAngle. It destroys the
 * bullet past y 5.2 or outside x -3 to 3. On its first trigger contact with an IWeponDamage, the
 * bullet deals the selected character's damage and destroys itself.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;

    private int select_chara;

    private float angle;

    private int damage;

    private Rigidbody2D rb;

    private float speed = 10;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        damage = Pd.pd_power + Pd.pd_power_up[Pd.pd_power_lv];
    }

    
    void FixedUpdate()
    {
        GeneralTool.SetMove(rb, angle, speed);

        if (transform.position.y > 5.2)
        {
            Destroy(this.gameObject);
        }

        if (transform.position.x > 3)
        {
            Destroy(this.gameObject);
        }

        if (transform.position.x < -3)
        {
            Destroy(this.gameObject);
        }

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        IWeponDamage wd = coll.gameObject.GetComponent<IWeponDamage>();
        if (wd != null)
        {
            wd.WeponDamage(damage);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Start never sets the angle, so a bullet that is never given one keeps 0 and travels along
    /// +x.
    /// </summary>
    public void InitAngle(float new_angle)
    {
        angle = new_angle;
    }

}
