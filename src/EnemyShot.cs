/*
 * Gives an enemy aimed volleys. It counts frames to shot_interval, then fires through IEnemyBullet
 * with a one-in-shot_per chance, otherwise waiting another interval. An interval of 60 with
 * shot_per 3 means a one-in-three try every 60 frames.
 */
using UnityEngine;

public class EnemyShot : MonoBehaviour
{
    private int shot_interval;
    private int shot_per;
    private int shot_cnt = 0;
    public GeneralData Gd;
    public EnemyData Ene;

    private float angle;

    void Start()
    {

        shot_interval = Ene.ed_shot_interval[Gd.gd_select_difficulty];
        shot_per = Ene.ed_shot_per[Gd.gd_select_difficulty];
    }

    void Update()
    {
        //発射タイミング取得
        shot_cnt++;
        if (shot_cnt >= shot_interval && Random.Range(0, shot_per) == 0)
        {
            // Without an IEnemyBullet component the counter still resets, so nothing fires.
            var effect = GetComponent<IEnemyBullet>();
            if (effect != null)
            {
                int num = Ene.ed_shot_num[Gd.gd_select_difficulty];
                int power = Ene.ed_shot_power[Gd.gd_select_difficulty];
                float speed = Ene.ed_shot_speed[Gd.gd_select_difficulty];
                int type = Ene.ed_shot_type[Gd.gd_select_difficulty];
                effect.MakeBullet(num, power, speed, type);
            }
            shot_cnt = 0;
            return;
        }
        else if (shot_cnt >= shot_interval)
        {
            shot_cnt = 0;
        }
    }
}
