/*
 * Deals the selected character's damage (base power plus the bonus at its power level) to each
 * IWeponDamage collider it overlaps, on every physics step while they overlap. It plays a sound
 * when effects are on and destroys itself after 0.6 seconds.
 */
using UnityEngine;

public class BombExplosion : MonoBehaviour
{
    public PlayerDataBase Pdb;
    private PlayerData Pd;
    public GeneralData Gd;

    private int select_chara;

    private int damage;

    public AudioClip bomb_expl_se;

    void Start()
    {
        select_chara = Gd.gd_select;
        Pd = Pdb.GetPlayerDataLists()[select_chara];
        damage = Pd.pd_power + Pd.pd_power_up[Pd.pd_power_lv];

        if (Gd.gd_se_flag == 1)
        {
            AudioSource.PlayClipAtPoint(bomb_expl_se, new Vector3(0, 0, -10));
        }

        Destroy(this.gameObject, 0.6f);
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        IWeponDamage wd = coll.gameObject.GetComponent<IWeponDamage>();
        if (wd != null)
        {
            wd.WeponDamage(damage);
        }
    }
}
