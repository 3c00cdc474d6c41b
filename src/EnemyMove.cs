/*
 * Runs one enemy's life. Start reads per-difficulty hp and speed from its EnemyData, and Update
 * moves the enemy, steers it by enemy_type in ChangeAction, and removes it in ScreenOut once it
 * leaves by its exit edge. Player weapons call WeponDamage through IWeponDamage, which applies
 * damage, drops coins or fires bullets by type, and scores kills. Removals counted toward a wave
 * go through EnemyDell, which updates this type's slot in the stage arrays shared with
 * EnemyGenerator; types 18 to 22 also hand the release of type 22 between them through those
 * slots.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour, IWeponDamage
{
    public GeneralData Gd;
    public EnemyData Ene;

    public StageDataBase Sdb;
    private StageData Sd;

    private int enemy_type;

    public GameObject explosion;

    private int enemy_hp;
    private float enemy_speed;
    private float enemy_angle;

    public AudioClip enemy_hit;

    public AudioClip make_kabo;

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Sd = Sdb.GetStageDataLists()[Gd.gd_select_stage];

        enemy_angle = Ene.ed_init_angle;
        enemy_hp = Ene.ed_hp[Gd.gd_select_difficulty];
        enemy_speed = Ene.ed_speed[Gd.gd_select_difficulty];
        enemy_type = Ene.ed_chara_type;
    }

    void Update()
    {
        // Update runs once per rendered frame, so the one-degree turns in ChangeAction depend on
        // frame rate.
        GeneralTool.SetMove(rb, enemy_angle, enemy_speed);
        ChangeAction();
        ScreenOut();
    }

    /// <summary>
    /// Hits outside the play area (y ≥ 5 or |x| ≥ 3) are ignored, so enemies still entering from
    /// off screen cannot be damaged.
    /// </summary>
    public void WeponDamage(int damage)
    {
        //ボス戦ゲーム内での当たり判定のみ
        if (transform.position.y >= 5f)
        {
            return;
        }
        if (transform.position.x >= 3f)
        {
            return;
        }
        if (transform.position.x <= -3f)
        {
            return;
        }
        // Destroy waits for the end of the frame, so a later hit in the same frame counts nothing.
        if (enemy_hp <= 0)
        {
            return;
        }


        // For types 13 to 17 this subtraction is undone below, so each hit costs exactly 1 hp
        // whatever the damage: hp 10 with damage 3 goes to 7, then 10, then 9.
        enemy_hp -= damage;

        if (Gd.gd_se_flag == 1)
        {
            AudioSource.PlayClipAtPoint(enemy_hit, new Vector3(0, 0, -10));
        }

        //アイテム生成ができる敵キャラ
        if (enemy_type == 13 || enemy_type == 14 || enemy_type == 15)
        {
            //アイテムドロップ
            var effect = GetComponent<ICoinMake>();
            // Coins drop on every hit, not only on death; the count is 1 to ed_coin_num inclusive
            // because the int Random.Range excludes its max.
            if (effect != null)
            {
                int num = Random.Range(1, Ene.ed_coin_num[Gd.gd_select_difficulty] + 1);
                int level = Ene.ed_coin_rank[Gd.gd_select_difficulty];
                effect.MakeCoin(num, level);
            }
            enemy_hp += damage;
            enemy_hp--;

            if (enemy_hp <= 0)
            {
                Gd.gd_enemy_kill += 1;
                Gd.gd_enemy_score += Ene.ed_score[Gd.gd_select_difficulty];
                EnemyDell();
                Destroy(gameObject);
            }
        }else if(enemy_type == 16 || enemy_type == 17)
        {
            //ボスの攻撃
            var effect = GetComponent<IEnemyBullet>();
            // Each hit makes types 16 and 17 fire a volley back, using the per-difficulty bullet
            // settings.
            if (effect != null)
            {
                int num = Ene.ed_shot_num[Gd.gd_select_difficulty];
                int power = Ene.ed_shot_power[Gd.gd_select_difficulty];
                float speed = Ene.ed_shot_speed[Gd.gd_select_difficulty];
                int type = Ene.ed_shot_type[Gd.gd_select_difficulty];
                effect.MakeBullet(num,power, speed, type);
            }

            enemy_hp += damage;
            enemy_hp--;
            if (enemy_hp <= 0)
            {
                Gd.gd_enemy_kill += 1;
                Gd.gd_enemy_score += Ene.ed_score[Gd.gd_select_difficulty];
                EnemyDell();
                Destroy(gameObject);
            }
            
        }
        else
        {
            // Other types take full damage and act only when hp reaches 0: explosion, coins, kill
            // count and score, then removal.
            if (enemy_hp <= 0)
            {
                Instantiate(explosion, transform.position, transform.rotation);

                //アイテムドロップ
                var effect = GetComponent<ICoinMake>();
                if (effect != null)
                {
                    int num = Random.Range(1, Ene.ed_coin_num[Gd.gd_select_difficulty] + 1);
                    int level = Ene.ed_coin_rank[Gd.gd_select_difficulty];
                    effect.MakeCoin(num, level);
                }

                Gd.gd_enemy_kill++;
                Gd.gd_enemy_score += Ene.ed_score[Gd.gd_select_difficulty];

                // Type 22's death reopens the four types that release it.
                if(enemy_type == 22)
                {
                    DellDekakabocha();
                }
                EnemyDell();
                Destroy(gameObject);
            }
        }
    }

    //共通の判定消去処理
    private void EnemyDell()
    {
        // Every removal that counts toward a wave passes through here. Removals before the wave is
        // all out leave the count below 0, so only reaching exactly 0 sets status 2, which starts
        // EnemyGenerator's refill countdown. Type 22 has no generator, so its removal always sets
        // status 2, which lets the next type 21 release it again.
        Sd.stage_enemy_num[enemy_type]--;
        if (Sd.stage_enemy_num[enemy_type] == 0 || enemy_type == 22)
        {
            Sd.stage_enemy_status[enemy_type] = 2;
        }
    }

    //移動パターン
    private void ChangeAction()
    {
        //特殊パターン
         if (transform.position.y <= 0 && enemy_type == 0)
        {
            enemy_angle = 300;
        }
         else if (transform.position.y <= 0 && enemy_type == 1)
        {
            enemy_angle = 230;
        }
         else if (transform.position.x >= 1 && enemy_type == 2 && enemy_angle == 0)
        {
            // Requiring angle 0 (or 180 for type 3) makes the turn and sprite flip happen once,
            // since the new angle no longer matches.
            enemy_angle = 200;
            transform.Rotate(0, 180, 0);
        }
        else if (transform.position.x <= -1 && enemy_type == 3 && enemy_angle == 180)
        {
            enemy_angle = 340;
            transform.Rotate(0, 180, 0);
        }
         else if (enemy_type == 4 && enemy_angle < 270)
        {
            // Types 4 and 6 sweep their angle up to 270 at one degree per frame, then jump back to
            // 90 and repeat; types 5 and 7 sweep down to -90 the same way.
            enemy_angle += 1;
        }
         else if (enemy_type == 4 && enemy_angle >= 270)
        {
            enemy_angle = 90;
        }
         else if (enemy_type == 5 && enemy_angle > -90)
        {
            enemy_angle -= 1;
        }
         else if (enemy_type == 5 && enemy_angle <= -90)
        {
            enemy_angle = 90;
        }
         else if (enemy_type == 6 && enemy_angle < 270)
        {
            enemy_angle += 1;
        }
         else if (enemy_type == 6 && enemy_angle >= 270)
        {
            enemy_angle = 90;
        }
         else if (enemy_type == 7 && enemy_angle > -90)
        {
            enemy_angle -= 1;
        }
         else if (enemy_type == 7 && enemy_angle <= -90)
        {
            enemy_angle = 90;
        }
         else if (transform.position.x <= 1 && enemy_type == 8 && enemy_angle == 180)
        {
            // Types 8 and 9 halt at x = ±1 only while still on their entry angle, so after the
            // half-hp charge sets 270 they no longer stop.
            enemy_speed = 0f;
        }
         else if (transform.position.x >= -1 && enemy_type == 9 && enemy_angle == 0)
        {
            enemy_speed = 0f;
        }
         else if (transform.position.y <= 3f && enemy_angle == 270 && enemy_type == 10)
        {
            enemy_speed = 0f;
        }
        //ボス戦のパターン
        else if (enemy_angle <= 0 && (enemy_type == 11 || enemy_type == 12))
        {
            // Types 11 and 12 swing back and forth. From 0 the angle falls to -180, jumps to the
            // equal heading 180, rises to 360 and wraps to 0, so the heading stays within the 180
            // to 360 half. An angle strictly between 0 and 180 matches neither branch and stays
            // fixed.
            enemy_angle -= 1;
            if(enemy_angle <= -180)
            {
                enemy_angle = 180f;
            }
        }else if (enemy_angle >= 180 && (enemy_type == 11 || enemy_type == 12))
        {
            enemy_angle += 1;
            if (enemy_angle >= 360)
            {
                enemy_angle = 0;
            }
        }
        else if (transform.position.x >= 0 && (enemy_type == 18 || enemy_type == 20))
        {
            // Types 18 to 21 stop on reaching x = 0 from their side and are replaced at once by
            // MakeDekakabocha.
            enemy_speed = 0;
            MakeDekakabocha();
            
        }
        else if (transform.position.x <= 0 && (enemy_type == 19 || enemy_type == 21))
        {
            enemy_speed = 0;
            MakeDekakabocha();
        }

        //ボス戦の半分行ったら強航実施
        if (enemy_hp <= Ene.ed_hp[Gd.gd_select_difficulty] / 2)
        {
            // This is checked every frame, outside the chain above. Integer division halves the
            // max hp, so a max of 15 charges at 7 or less.
            if (enemy_type == 8 || enemy_type == 9)
            {
                enemy_speed = 4;
                enemy_angle = 270;
            }
        }
    }

    //敵が画面から出た場合の処理
    private void ScreenOut()
    {
        // Exits of types 0 to 9, 11 and 12 count as lost; exits of 13 to 17 do not. Types 10 and
        // 18 to 22 are not removed here.
        if (transform.position.y < -5.5 && 
            (enemy_type == 0 || enemy_type == 1 || enemy_type == 8 || enemy_type == 9 || enemy_type == 11 || enemy_type == 12))
        {
            EnemyDell();
            Gd.gd_enemy_lost += 1;
            Destroy(gameObject);
        }
        else if (transform.position.x < -4f && (enemy_type == 2 || enemy_type == 4 || enemy_type == 6))
        {
            EnemyDell();
            Gd.gd_enemy_lost += 1;
            Destroy(gameObject);
        }
        else if (transform.position.x > 4f && (enemy_type == 3 || enemy_type == 5 || enemy_type == 7))
        {
            EnemyDell();
            Gd.gd_enemy_lost += 1;
            Destroy(gameObject);
        }
        else if (transform.position.y < -5.5 && (enemy_type == 13 || enemy_type == 14 || enemy_type == 15))
        {
            EnemyDell();
            Destroy(gameObject);
        }else if(transform.position.y > 5.5 && (enemy_type == 16 || enemy_type == 17))
        {
            EnemyDell();
            Destroy(gameObject);
        }
    }

    //おでかけ箱を作る
    private void MakeDekakabocha()
    {
        // Status 0 on slot 22 blocks further releases until that 22 is removed and EnemyDell sets 2.
        if (enemy_type == 21 && Sd.stage_enemy_status[22] != 0)
        {
            Instantiate(Sd.enemyPrefab[22], transform.position, Quaternion.identity);
            Sd.stage_enemy_status[22] = 0;

            if (Gd.gd_se_flag == 1)
            {
                AudioSource.PlayClipAtPoint(make_kabo, new Vector3(0, 0, -10));
            }
        }

        // Moving to x = 3.5 puts the enemy behind WeponDamage's x ≥ 3 guard until the deferred
        // Destroy takes effect. This path skips EnemyDell, so stage_enemy_num is not lowered, and
        // status 0 stops this slot's generator until DellDekakabocha sets 2.
        transform.position = new Vector3(3.5f, 0, 0);
        Sd.stage_enemy_status[enemy_type] = 0;
        Destroy(gameObject);
    }

    //おでかけ箱をすべて削除
    private void DellDekakabocha()
    {
        // Status 2 on slots 18 to 21 starts each generator's refill countdown, after which it
        // resets the count and spawns again.
        Sd.stage_enemy_status[18] = 2;
        Sd.stage_enemy_status[19] = 2;
        Sd.stage_enemy_status[20] = 2;
        Sd.stage_enemy_status[21] = 2;
    }
}
