// The scene builders: for each scene name that GeneralTool.MoveScene and FadeController load,
// the objects its scripts use, every field they read given a real object, placed so that the
// scripts' own stops are reached. Sounds and art are blank placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class Scenes
    {
        static GeneralData Gd => Host.Gd;
        static PlayerDataBase Pdb => Host.Pdb;
        static StageDataBase Sdb => Host.Sdb;

        /// <summary>
        /// Where each enemy type's movement in EnemyMove starts it, by type: from the top for the
        /// ones that fall, from a side for the ones that cross or stop, from below for 16 and 17.
        /// </summary>
        static readonly Vector3[] EnemyStart =
        {
            new Vector3(-1.5f, 5.4f), new Vector3(1.5f, 5.4f), new Vector3(-3.5f, 3f), new Vector3(3.5f, 2f),
            new Vector3(2.5f, 1f), new Vector3(-2.5f, 1f), new Vector3(2.5f, 3f), new Vector3(-2.5f, 3f),
            new Vector3(3.5f, 4f), new Vector3(-3.5f, 4f), new Vector3(0f, 5.4f), new Vector3(-1f, 5.4f),
            new Vector3(1f, 5.4f), new Vector3(-1f, 5.4f), new Vector3(0f, 5.4f), new Vector3(1f, 5.4f),
            new Vector3(-1.5f, -5.4f), new Vector3(1.5f, -5.4f), new Vector3(-3.5f, 4.2f), new Vector3(3.5f, 2.5f),
            new Vector3(-3.5f, 1.5f), new Vector3(3.5f, 3.5f), new Vector3(0f, 3.5f),
        };

        public static void Register()
        {
            Engine.RegisterScene("LogoScene", Logo);
            Engine.RegisterScene("TitleScene", Title);
            Engine.RegisterScene("HowTo01Scene", () => Add<HowTo01Script>("HowTo01Script").Gd = Gd);
            Engine.RegisterScene("HowTo02Scene", () => Add<HowTo02Script>("HowTo02Script").Gd = Gd);
            Engine.RegisterScene("CharaSelectScene", CharaSelect);
            Engine.RegisterScene("StageSelectScene", StageSelect);
            Engine.RegisterScene("ScoreScene", Score);
            Engine.RegisterScene("ConfigScene", Config);
            Engine.RegisterScene("ShopScene", Shop);
            Engine.RegisterScene("ResultScene", Result);
            Engine.RegisterScene("StageScene", Stage);
            Engine.RegisterScene("Stage02Scene", Stage);
        }

        static GameObject Obj(string name, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            go.transform.position = new Vector3(x, y, 0);
            return go;
        }

        static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() => Obj(name, x, y).AddComponent<T>();

        static Text Label(string name, string text = "")
        {
            var t = Add<Text>(name);
            t.text = text;
            return t;
        }

        static AudioSource Music() => Add<AudioSource>("Music");

        static AudioClip Clip(string name) => new AudioClip(name);

        // For the scripts' private [SerializeField] fields, which the Unity editor fills.
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SetValue(target, value);

        static T Prefab<T>(string name, float box = 0) where T : Component, new()
        {
            var go = GameObject.Prefab(name);
            if (box > 0)
            {
                go.AddComponent<Rigidbody2D>();
                go.AddComponent<BoxCollider2D>().size = new Vector2(box, box);
            }
            return go.AddComponent<T>();
        }

        static void Logo()
        {
            var logo = Obj("Logo");
            logo.AddComponent<Image>();
            var fade = logo.AddComponent<FadeController>();
            fade.isFadeIn = true;
            fade.next_scene = "TitleScene";
            var s = Add<LogoScript>("LogoScript");
            s.Gd = Gd;
            s.Pdb = Pdb;
        }

        static void Title()
        {
            var s = Add<TitleScript>("TitleScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            s.anime_icon = Add<Animator>("CharaIcon");
            // The entries sit 125 apart from y 0 down, where the cursor's slide stops.
            s.select_icon = Obj("Cursor", -200, 0);
            s.source = Music();
            s.bgm = Clip("title_bgm");
        }

        // The four portraits 300 apart, the first at x 0, where the slides stop.
        static GameObject[] Portraits(MonoBehaviour s)
        {
            var charas = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                charas[i] = Obj(Pdb.GetPlayerDataLists()[i].pd_charaname, i * 300, 0);
                Set(s, $"chara0{i + 1}", charas[i]);
                Set(s, $"animator0{i + 1}", charas[i].AddComponent<Animator>());
            }
            Set(s, "LeftArrow", Obj("LeftArrow", -300, 0));
            Set(s, "RightArrow", Obj("RightArrow", 300, 0));
            return charas;
        }

        static void CharaSelect()
        {
            var s = Add<CharaSelectScript>("CharaSelectScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            Portraits(s);
            s.charaname = Label("CharaName");
            s.shotType = Label("ShotType");
            s.power = Label("Power");
            s.hp = Label("HP");
            s.speed = Label("Speed");
            s.coinType = Label("CoinType");
            s.ng_se = Clip("ng_se");
            s.source = Music();
            s.bgm = Clip("select_bgm");
        }

        static void StageSelect()
        {
            var s = Add<StageSelectScript>("StageSelectScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            s.LeftArrow = Obj("LeftArrow", -300, 0);
            s.RightArrow = Obj("RightArrow", 300, 0);
            // Difficulty 0's row, where ResetIconPos puts the cursor; rows are 100 apart.
            s.select_icon = Obj("Cursor", -194, -100);
            s.anime_icon = Add<Animator>("CharaIcon");
            s.normal = Label("Normal", "ふつう");
            s.hard = Label("Hard", "むずかしい");
            s.ahohard = Label("AhoHard", "あほむずかしい");
            s.stage_score = Label("StageScore");
            s.boss01 = Add<Image>("Stage01Image");
            s.boss01.sprite = new Sprite("stage01");
            s.boss02 = Add<Image>("Stage02Image");
            s.boss02.sprite = new Sprite("stage02");
            s.boss01.gameObject.SetActive(false);
            s.boss02.gameObject.SetActive(false);
            s.boss_img = Add<Image>("StageImage");
            s.source = Music();
            s.bgm = Clip("select_bgm");
        }

        static void Score()
        {
            var s = Add<ScoreScript>("ScoreScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            Portraits(s);
            s.charaname = Label("CharaName");
            s.stage01_easy_score = Label("Stage01Easy");
            s.stage01_normal_score = Label("Stage01Normal");
            s.stage01_hard_score = Label("Stage01Hard");
            s.stage01_ahohard_score = Label("Stage01AhoHard");
            s.stage02_easy_score = Label("Stage02Easy");
            s.stage02_normal_score = Label("Stage02Normal");
            s.stage02_hard_score = Label("Stage02Hard");
            s.stage02_ahohard_score = Label("Stage02AhoHard");
            s.have_coin_text = Label("HaveCoin");
            s.source = Music();
            s.bgm = Clip("score_bgm");
        }

        static void Config()
        {
            var s = Add<ConfigScript>("ConfigScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            // Rows 200 apart from y 0 down: BGM, SE, the homepage link, back.
            s.select_icon = Obj("Cursor", -300, 0);
            s.anime_icon = Add<Animator>("CharaIcon");
            s.bgm_on_text = Label("BgmOn", "ON");
            s.bgm_off_text = Label("BgmOff", "OFF");
            s.se_on_text = Label("SeOn", "ON");
            s.se_off_text = Label("SeOff", "OFF");
            s.source = Music();
            s.bgm = Clip("config_bgm");
        }

        static GameObject Dialog()
        {
            var d = Prefab<DialogWindow>("Dialog");
            d.text_message = d.gameObject.AddComponent<Text>();
            d.up_se = Clip("up_se");
            d.Gd = Gd;
            return d.gameObject;
        }

        static void Shop()
        {
            var s = Add<ShopScript>("ShopScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            Portraits(s);
            // Rows 50 apart: unlock, HP, power, interval, speed, coin range.
            s.select_icon = Obj("Cursor", -300, 100);
            Set(s, "anime_icon", Add<Animator>("MaruBatsu"));
            s.charaname = Label("CharaName");
            s.now_info = Label("NowInfo");
            s.next_info = Label("NextInfo");
            s.need_coin_text = Label("NeedCoin");
            s.have_coin_text = Label("HaveCoin");
            s.dialogPrefab = Dialog();
            s.source = Music();
            s.bgm = Clip("shop_bgm");
        }

        static void Result()
        {
            var s = Add<ResultScript>("ResultScript");
            s.Pdb = Pdb;
            s.Gd = Gd;
            // Option 0 (try again) at x -230, option 1 (title) at x 30.
            s.select_icon = Obj("Cursor", -230, -300);
            s.time_text = Label("Time");
            s.hp_text = Label("HP");
            s.enemy_kill_text = Label("EnemyKill");
            s.score_text = Label("Score");
            s.coin_text = Label("Coin");
            s.difficulty_text = Label("Difficulty");
            s.total_coin_text = Label("TotalCoin");
            s.anime_icon = Add<Animator>("CharaIcon");
            s.source = Music();
            s.bgm = Clip("result_bgm");
            s.don_se = Clip("don_se");
            s.dodon_se = Clip("dodon_se");
            s.dialogPrefab = Dialog();
        }

        static void Stage()
        {
            var s = Add<StageScript>("StageScript");
            s.Gd = Gd;
            s.Sdb = Sdb;
            s.end_time_text = Label("Time");
            s.pause = Label("Pause", "PAUSE");
            s.pause_se = Clip("pause_se");
            s.source = Music();
            // They slide in from either side, hold a second at x -10 and 10, slide on across and go
            // once past the far ±10.
            s.bgm_title = Label("BgmTitle");
            s.bgm_title.transform.position = new Vector3(-20, -1, 0);
            s.bgm_title.gameObject.AddComponent<SoundTitleMove>().move_type = 0;
            s.bgm_artist = Label("BgmArtist");
            s.bgm_artist.transform.position = new Vector3(20, -2, 0);
            s.bgm_artist.gameObject.AddComponent<SoundTitleMove>().move_type = 1;

            var player = Obj("Player", 0, -3.5f);
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            var main = player.AddComponent<PlayerMainScript>();
            main.Pdb = Pdb;
            main.Gd = Gd;
            main.hp_text = Label("PlayerHP");
            var move = player.AddComponent<PlayerMove>();
            move.Pdb = Pdb;
            move.Gd = Gd;
            move.anime_icon = player.AddComponent<Animator>();

            var bullet = Prefab<BulletController>("Bullet", 0.1f);
            bullet.Pdb = Pdb;
            bullet.Gd = Gd;
            var laser = Prefab<LaserController>("Laser", 0.2f);
            laser.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.04f);
            laser.Pdb = Pdb;
            laser.Gd = Gd;
            laser.laser_se = Clip("laser_se");
            var expl = Prefab<BombExplosion>("BombExplosion");
            expl.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
            expl.Pdb = Pdb;
            expl.Gd = Gd;
            expl.bomb_expl_se = Clip("bomb_expl_se");
            var bomb = Prefab<BombMove>("Bomb");
            bomb.gameObject.AddComponent<Rigidbody2D>();
            bomb.Pdb = Pdb;
            bomb.Gd = Gd;
            bomb.bomb_explPrefab = expl.gameObject;
            bomb.bomb_se = Clip("bomb_se");
            var shot = player.AddComponent<PlayerShot>();
            shot.Pdb = Pdb;
            shot.Gd = Gd;
            shot.bulletPrefab = bullet.gameObject;
            shot.laserPrefab = laser.gameObject;
            shot.bombPrefab = bomb.gameObject;

            var optionBullet = Prefab<BulletOptionController>("OptionBullet", 0.1f);
            optionBullet.Pdb = Pdb;
            optionBullet.Gd = Gd;
            main.LeftOption = Option("LeftOption", player, -0.5f, optionBullet.gameObject);
            main.RightOption = Option("RightOption", player, 0.5f, optionBullet.gameObject);

            var circle = Add<CoinCircleScript>("CoinCircle", 0, -3.5f);
            circle.Pdb = Pdb;
            circle.Gd = Gd;
            circle.pl = player;

            var enemies = Host.Edb.GetEnemyDataLists();
            var prefabs = new List<GameObject>();
            var parts = EnemyParts();
            foreach (var e in enemies) prefabs.Add(Enemy(e, parts));
            foreach (var stage in Sdb.GetStageDataLists()) stage.enemyPrefab = prefabs;
            for (int i = 0; i < enemies.Count; i++)
            {
                var g = Add<EnemyGenerator>($"EnemyGenerator{i:00}", EnemyStart[i].x, EnemyStart[i].y);
                g.Gd = Gd;
                g.Ene = enemies[i];
                g.Sdb = Sdb;
            }
        }

        static GameObject Option(string name, GameObject player, float x, GameObject bulletPrefab)
        {
            var o = Add<PlayerOptionShot>(name);
            o.transform.SetParent(player.transform);
            o.transform.localPosition = new Vector3(x, 0, 0);
            o.Pdb = Pdb;
            o.Gd = Gd;
            o.bulletPrefab = bulletPrefab;
            return o.gameObject;
        }

        // The prefabs that every enemy type shares: explosion, three coins, two bullets, a laser.
        static GameObject[] EnemyParts()
        {
            var coins = new GameObject[3];
            float[] value = { 1, 5, 10 };
            for (int i = 0; i < 3; i++)
            {
                var c = Prefab<CoinMove>($"Coin0{i + 1}", 0.2f);
                c.Pdb = Pdb;
                c.Gd = Gd;
                c.coin_exp = value[i];
                c.coin_se = Clip("coin_se");
                coins[i] = c.gameObject;
            }
            var normal = Prefab<EnemyBulletNormal>("EnemyBullet", 0.1f);
            normal.Gd = Gd;
            var homing = Prefab<EnemyBulletHoming>("HomingBullet", 0.1f);
            homing.Gd = Gd;
            var laser = Prefab<EnemyLaserMove>("EnemyLaser", 0.1f);
            laser.gameObject.AddComponent<EnemyLaserHit>();
            laser.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.5f);
            return new[] { Prefab<EnemyEnd>("Explosion").gameObject, coins[0], coins[1], coins[2],
                normal.gameObject, homing.gameObject, laser.gameObject };
        }

        // Type 10 stops above the player and fires lasers; the others fire bullets.
        static GameObject Enemy(EnemyData e, GameObject[] parts)
        {
            var move = Prefab<EnemyMove>($"Enemy{e.ed_chara_type:00}", e.ed_chara_type == 22 ? 1.5f : 0.5f);
            move.Gd = Gd;
            move.Ene = e;
            move.Sdb = Sdb;
            move.explosion = parts[0];
            move.enemy_hit = Clip("enemy_hit");
            move.make_kabo = Clip("make_kabo");
            var go = move.gameObject;
            var coin = go.AddComponent<CoinMake>();
            coin.Gd = Gd;
            coin.coinPrefab01 = parts[1];
            coin.coinPrefab02 = parts[2];
            coin.coinPrefab03 = parts[3];
            var bullets = go.AddComponent<EnemyBulletMake>();
            bullets.Gd = Gd;
            bullets.bullPrefab01 = parts[4];
            bullets.bullPrefab02 = parts[5];
            if (e.ed_chara_type == 10)
            {
                var laser = go.AddComponent<EnemyLaser>();
                laser.Gd = Gd;
                laser.Ene = e;
                laser.laserPrefab = parts[6];
            }
            else
            {
                var shot = go.AddComponent<EnemyShot>();
                shot.Gd = Gd;
                shot.Ene = e;
            }
            return go;
        }
    }
}
