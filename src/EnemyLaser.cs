/*
 * Lets an enemy fire laser bursts. After shot_interval frames it has a one-in-shot_per chance to
 * start a burst, which spawns one laser per frame at its position; a missed chance restarts the
 * wait.
 */
using UnityEngine;

public class EnemyLaser : MonoBehaviour
{
    private int shot_interval;
    private int shot_per;
    private int shot_cnt = 0;
    private int laser_cnt = 0;
    private int laser_flag = 0;
    public GeneralData Gd;
    public EnemyData Ene;

    private float angle;
    private int shot_num;

    public GameObject laserPrefab;

    private void Start()
    {
        shot_interval = Ene.ed_shot_interval[Gd.gd_select_difficulty];
        shot_per = Ene.ed_shot_per[Gd.gd_select_difficulty];
        laser_flag = 0;
        shot_num = Ene.ed_shot_num[Gd.gd_select_difficulty];
    }

    void Update()
    {
        //発射タイミング取得
        shot_cnt++;
        //発射
        if(laser_flag == 1)
        {
            Instantiate(laserPrefab, transform.position, Quaternion.identity);
            laser_cnt++;
            // The check follows the increment, so a burst spawns shot_num + 1 lasers: shot_num 2
            // stops after the third.
            if(laser_cnt > shot_num)
            {
                laser_flag = 0;
                shot_cnt = 0;
            }
            return;
        }
        //クールタイムを抜けた->設定の確率で射撃する
        else if (shot_cnt >= shot_interval && Random.Range(0, shot_per) == 0)
        {
            laser_flag = 1;
            shot_cnt = 0;
            laser_cnt = 0;
            return;
        }
        else if (shot_cnt >= shot_interval)
        {
            shot_cnt = 0;
        }
    }
}
