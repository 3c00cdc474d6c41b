/*
 * Spawns waves of one enemy type and drives that type's slot in the shared stage arrays: status 1
 * means producing, 0 means done, and 2 means waiting to refill. After the stage start delay it
 * creates one enemy every 20 physics steps, up to the per-difficulty maximum. EnemyMove's
 * EnemyDell counts removals in stage_enemy_num. When a wave is gone, status 2 starts a 50-step
 * countdown, after which a fresh wave begins.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    public GeneralData Gd;
    public EnemyData Ene;
    public StageDataBase Sdb;
    private StageData Sd;

    private int enemy_type;
    private int make_cnt = 0;
    private int remake_interval_cnt = 0;
    private int make_interval = 20;
    private int remake_interval = 50;
    private int enemy_max;
    private int enemy_cnt;

    private float start_time;

    void Start()
    {
        Sd = Sdb.GetStageDataLists()[Gd.gd_select_stage];

        enemy_max = Ene.ed_num_max[Gd.gd_select_difficulty];

        enemy_type = Ene.ed_chara_type;
        Sd.stage_enemy_num[enemy_type] = 0;
        Sd.stage_enemy_status[enemy_type] = 1;

        start_time = Time.timeSinceLevelLoad;
    }


    void FixedUpdate()
    {
        if( (Time.timeSinceLevelLoad - start_time) < Sd.stage_enemy_start[enemy_type])
        {
            return;
        }
        //敵の生産
        make_cnt++;
        if (make_cnt >= make_interval && Sd.stage_enemy_status[enemy_type] == 1)
        {
            if(enemy_max > enemy_cnt)
            {
                Instantiate(Sd.enemyPrefab[enemy_type], transform.position, Quaternion.identity);
                make_cnt = 0;
                enemy_cnt++;

                if(enemy_max == enemy_cnt)
                {
                    // Removals so far have already lowered the count, so adding the wave size
                    // leaves the number still alive: max 3 with two removed gives -2 + 3 = 1. If
                    // none remain, status 2 is set here, since EnemyDell will not run again.
                    Sd.stage_enemy_num[enemy_type] += enemy_cnt;
                    if (Sd.stage_enemy_num[enemy_type] <= 0)
                    {
                        Sd.stage_enemy_status[enemy_type] = 2;
                    }

                }
                
            }
            else
            {
                //指定した敵が全部出た場合（停止状態ではない場合デフォルトに戻す）
                if(Sd.stage_enemy_status[enemy_type] != 2)
                {
                    Sd.stage_enemy_status[enemy_type] = 0;
                }
            }
            
        }

        //次に敵を作るまでの間隔
        if (Sd.stage_enemy_status[enemy_type] == 2)
        {
            remake_interval_cnt++;
            if(remake_interval_cnt >= remake_interval)
            {
                Sd.stage_enemy_status[enemy_type] = 1;
                Sd.stage_enemy_num[enemy_type] = 0;
                remake_interval_cnt = 0;
                enemy_cnt = 0;
            }
        }
    }
}
