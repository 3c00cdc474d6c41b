/*
 * Plays whole stages through the statically imported Run harness and checks what it reports. Feed
 * holds the listed inputs for the given number of steps, Press presses a single input, and both
 * return the output lines those steps produced. AtStage goes from the title through character
 * select into a stage, and every test starts from it. The tests then spawn their own enemies,
 * bullets or coins from the selected stage's prefabs. They check positions, object counts found by
 * name, the counters in Gd and the per-type status list in the stage data.
 */
using System.Linq;
using Play;
using UnityEngine;
using Xunit;
using static Game.Tests.Run;

namespace Game.Tests
{
    public class StageTests
    {
        /// <summary>
        /// Into the stage as the given character; quiet keeps the generators from sending waves,
        /// so that a test's own enemies are alone, and tough gives the player HP to spare.
        /// </summary>
        static Run AtStage(int chara, bool quiet, bool tough = false, params string[] saved)
        {
            // The fixed save entries come after the caller's. H2F=2 lets the first Jump go
            // straight to character select, as StartTests shows, and MOAC=1 makes character 2
            // active.
            var run = new Run(null, saved.Concat(new[] { "H2F=2", "MOAC=1", "ICAC=1" }).ToArray());
            if (quiet)
            {
                // Every stage's start list gets 23 entries, which covers the type indices 0 to 22
                // that these tests use. All of them are pushed to 999.
                foreach (var s in Host.Sdb.GetStageDataLists()) s.stage_enemy_start = Enumerable.Repeat(999f, 23).ToList();
            }
            // The HP is set before the stage is entered, so it is in place when the run begins.
            if (tough) Chara(chara).pd_hp = 10000;
            run.Press("Jump");
            // Each 40-step hold of right moves the selection one character along, so chara selects
            // by index from the first character.
            for (int i = 0; i < chara; i++) run.Feed("Horizontal=1", "40");
            run.Press("Jump");
            run.Press("Jump");
            return run;
        }

        /// <summary>
        /// Picks the data of whichever stage Gd has selected, so the spawns and statuses below
        /// follow that choice.
        /// </summary>
        static StageData Sd => Host.Sdb.GetStageDataLists()[Gd.gd_select_stage];

        static GameObject Spawn(GameObject prefab, float x, float y) =>
            Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

        /// <summary>
        /// Spawns by enemy type, which is an index into the stage's prefab list.
        /// </summary>
        static GameObject Spawn(int type, float x, float y) => Spawn(Sd.enemyPrefab[type], x, y);

        static Vector3 Pos(GameObject o) => o.transform.position;

        /// <summary>
        /// Looked up again on every use, so it reads the current player object.
        /// </summary>
        static GameObject Player => Find("Player");

        static int Count(string name) => All(name).Count();

        [Fact]
        public void TheCountdownStopsInAPauseAndItsEndClearsTheRun()
        {
            // The generators are left on here, and tough keeps enemy fire from ending the run
            // before the timer does.
            using var run = AtStage(0, false, true);
            Assert.Contains("BgmTitle: Morning Patrol (white)", run.Lines);
            var first = run.Feed("100");
            Assert.Contains("Time: 59 (white)", first);
            Assert.Contains("BgmTitle: (hidden)", first);
            Assert.Contains("Pause: PAUSE (white)", run.Press("Pause"));
            // While paused, the 200 steps produce no Time line, so the countdown has not moved.
            Assert.DoesNotContain(run.Feed("200"), l => l.StartsWith("Time"));
            Assert.Contains("Pause: (hidden)", run.Press("Pause"));
            // These 3000 steps run the clock out, which ends the stage with the clear sound.
            var rest = run.Feed("3000");
            Assert.Contains("Time: 0 (white)", rest);
            Assert.Contains("scene ResultScene", rest);
            Assert.Contains("sound rex_clear", rest);
            Assert.Equal(0, Gd.gd_time);
        }

        [Fact]
        public void ThePlayerMovesAtItsSpeedAndStaysInsideTheField()
        {
            using var run = AtStage(0, true, false, "RESP=2");
            // (40 + 5) × 0.02 × 0.1 a step.
            run.Feed("10 Horizontal=1");
            Assert.Equal(0.9f, Pos(Player).x, 3);
            // 200 steps would carry the player 18 units each way, so the result is where the field
            // edges hold it.
            run.Feed("200 Horizontal=-1 Vertical=1");
            Assert.Equal((-2.47922f, 4.66672f), (Pos(Player).x, Pos(Player).y));
            // Character 0 keeps its left option inactive.
            Assert.False(All("LeftOption").Single().activeInHierarchy);
        }

        [Fact]
        public void RexFiresOneBulletAndRayThree()
        {
            using (var run = AtStage(0, true))
            {
                // Holding Jump for 21 steps fires twice, and each shot is a single bullet at x 0.
                run.Feed("21 Jump");
                Assert.Equal(2, Count("Bullet(Clone)"));
                Assert.True(All("Bullet(Clone)").All(b => System.Math.Abs(Pos(b).x) < 0.01f && Pos(b).y > -3.5f));
            }
            using (var run = AtStage(1, true))
            {
                // Ray's shots are checked 5 steps after Jump is released, once the three bullets
                // have spread to left, middle and right.
                run.Feed("12 Jump", "5");
                var shots = All("Bullet(Clone)").Select(b => Pos(b).x).OrderBy(x => x).ToList();
                Assert.Equal(3, shots.Count);
                Assert.True(shots[0] < -0.01f && System.Math.Abs(shots[1]) < 0.01f && shots[2] > 0.01f);
            }
        }

        [Fact]
        public void MonasLaserGrowsFromThePlayerThenFlies()
        {
            using var run = AtStage(2, true);
            Assert.Contains("sound laser_se", run.Feed("10 Jump"));
            var laser = All("Laser(Clone)").Single();
            // While the laser grows it stays on the player's x, even as the player moves.
            run.Feed("5 Horizontal=1");
            Assert.Equal(Pos(Player).x, Pos(laser).x);
            Assert.True(laser.transform.localScale.y > 0);
            // Once it flies, it climbs on its own and no longer follows the player's x.
            run.Feed("20");
            float y = Pos(laser).y;
            run.Feed("5 Horizontal=-1");
            Assert.True(Pos(laser).y > y + 0.9f);
            Assert.NotEqual(Pos(Player).x, Pos(laser).x);
        }

        [Fact]
        public void IchiensBombRisesThreeUnitsAndHurtsAllItCoversAndHerOptionsFireOnFire3()
        {
            using var run = AtStage(3, true);
            // Type 10 keeps still below y 3.
            var near = Spawn(10, 0.5f, -0.5f);
            var far = Spawn(10, 2.5f, -0.5f);
            run.Feed("40 Jump");
            var bomb = All("Bomb(Clone)").Single();
            run.Feed("45");
            // After 45 steps the bomb sits about 2.7 above the player.
            Assert.InRange(Pos(bomb).y - Pos(Player).y, 2.6f, 2.8f);
            Assert.Contains("sound bomb_expl_se", run.Feed("10"));
            // The explosion sits around the targets' row, so only the near one falls within it.
            Assert.InRange(Pos(All("BombExplosion(Clone)").Single()).y, -0.5f, -0.3f);
            run.Feed("40");
            // Unity's == on a destroyed object gives null.
            Assert.True(near == null && far != null);
            Assert.Equal(1, Gd.gd_enemy_kill);
            // Fire3 makes the options fire, one bullet each.
            run.Feed("13 Fire3");
            Assert.Equal(2, Count("OptionBullet(Clone)"));
        }

        [Fact]
        public void EnemyBulletsAndLasersLowerTheHpAndZeroEndsTheGame()
        {
            using var run = AtStage(0, true);
            var enemy = Sd.enemyPrefab[0];
            // Enemy 0's normal bullet is placed just above the bottom and sent down (270) with
            // power 5, which takes HP to 15.
            var bullet = Spawn(enemy.GetComponent<EnemyBulletMake>().bullPrefab01, 0, -2.9f);
            bullet.GetComponent<EnemyBulletNormal>().SetAngle(270);
            bullet.GetComponent<EnemyBulletNormal>().SetPower(5);
            Assert.Contains("PlayerHP: 15 (white)", run.Feed("30"));
            // An enemy laser costs a single HP, whatever the bullet before it did.
            Spawn(Sd.enemyPrefab[10].GetComponent<EnemyLaser>().laserPrefab, 0, -3f);
            Assert.Contains("PlayerHP: 14 (white)", run.Feed("30"));
            Assert.Null(All("EnemyBullet(Clone)").FirstOrDefault());
            var last = Spawn(enemy.GetComponent<EnemyBulletMake>().bullPrefab02, 0, -2.9f);
            // The homing bullet's power of 100 is more than the HP left, and the display stops at
            // 0.
            last.GetComponent<EnemyBulletHoming>().SetPower(100);
            last.GetComponent<EnemyBulletHoming>().SetAngle(270);
            var end = run.Feed("30");
            Assert.Contains("PlayerHP: 0 (white)", end);
            Assert.Contains("scene ResultScene", end);
            Assert.Contains("sound rex_end", end);
        }

        [Fact]
        public void EnemiesMoveByTheirTypesPattern()
        {
            using var run = AtStage(0, true, true);
            var falls = Spawn(0, -1.5f, 5.4f);
            var crosses = Spawn(2, -3.5f, 3f);
            var stops = Spawn(8, 3.5f, 4f);
            var hovers = Spawn(10, 0f, 5.4f);
            var weaves = Spawn(11, -1f, 5.4f);
            // A second at speed 1.5 heading 180.
            run.Feed("50");
            // Starting from x 3.5 and moving 1.5 in one second, type 8 is near x 2.
            Assert.InRange(Pos(stops).x, 1.95f, 2.05f);
            run.Feed("40");
            Assert.True(Pos(weaves).x > -1f);
            run.Feed("110");
            // 0 turns down-right once past the middle; 2 turns back at x 1; 8 and 10 stop.
            Assert.True(Pos(falls).y < 0 && Pos(falls).x > -1.5f);
            Assert.True(Pos(crosses).x < 1f && Pos(crosses).y < 3f);
            Assert.InRange(Pos(stops).x, 0.9f, 1f);
            Assert.Equal(3f, Pos(hovers).y, 1);
            // 11 swings right, then back left past where it started, on its way down.
            Assert.True(Pos(weaves).y < 3f && Pos(weaves).x < -1f);
            // 8 dives once it has lost half its HP.
            run.Feed("1");
            // The 20 steps before and after this hit give the dive time to show.
            stops.GetComponent<EnemyMove>().WeponDamage(40);
            run.Feed("20");
            Assert.True(Pos(stops).y < 3f);
            run.Feed("600");
            // The lost count of 4 takes in the type 8 enemy as well as the three that left the
            // field. The hovering one stays.
            Assert.True(falls == null && crosses == null && weaves == null && hovers != null);
            Assert.Equal(4, Gd.gd_enemy_lost);
        }

        [Fact]
        public void AWaveComesFromItsStartTimeRefillsWhenClearedAndCountsKillsAndScore()
        {
            using var run = AtStage(0, false);
            run.Feed("49");
            // Nothing is out after 49 steps, because the wave's start time has not come.
            Assert.Equal(0, Count("Enemy00(Clone)"));
            // A kill before the wave is all out leaves the rest of it coming.
            run.Feed("40");
            All("Enemy00(Clone)").Single().GetComponent<EnemyMove>().WeponDamage(1000);
            run.Feed("120");
            var wave = All("Enemy00(Clone)").ToList();
            // Five came in all: the early kill and these four, with status 0 while the wave is
            // out.
            Assert.Equal(4, wave.Count);
            Assert.Equal(0, Sd.stage_enemy_status[0]);
            foreach (var e in wave) e.GetComponent<EnemyMove>().WeponDamage(1000);
            // Each kill is worth 100, so 5 kills give 500, and clearing the wave sets status 2.
            Assert.Equal((5, 500), (Gd.gd_enemy_kill, Gd.gd_enemy_score));
            Assert.Equal(2, Sd.stage_enemy_status[0]);
            run.Feed("49");
            Assert.Equal(0, Count("Enemy00(Clone)"));
            // The refill starts within 51 steps of the clear, and status turns to 1 as it does.
            run.Feed("2");
            Assert.Equal(1, Count("Enemy00(Clone)"));
            Assert.Equal(1, Sd.stage_enemy_status[0]);
        }

        [Fact]
        public void HitsFollowEachTypesDamageRule()
        {
            using var run = AtStage(0, true);
            var plain = Spawn(0, 0, 2);
            var high = Spawn(0, 1, 5.2f);
            var coins = Spawn(13, -1, 2);
            var fires = Spawn(16, -2, 0);
            run.Feed("1");
            plain.GetComponent<EnemyMove>().WeponDamage(19);
            // The enemy at y 5.2 takes even 1000 damage without dying.
            high.GetComponent<EnemyMove>().WeponDamage(1000);
            run.Feed("1");
            Assert.True(plain != null && high != null);
            // 19 damage plus 1 more kills a type 0, so it has 20 HP.
            plain.GetComponent<EnemyMove>().WeponDamage(1);
            run.Feed("1");
            Assert.True(plain == null);
            Assert.Equal(1, Count("Explosion(Clone)"));
            Assert.Equal((1, 100), (Gd.gd_enemy_kill, Gd.gd_enemy_score));
            // 13 drops its one coin on every hit and loses one HP a hit, whatever the damage.
            int dropped = All("Coin01(Clone)").Count();
            // Four hits of 1000 leave four coins and a living enemy, and the fifth hit of 1 kills
            // it.
            for (int i = 0; i < 4; i++) coins.GetComponent<EnemyMove>().WeponDamage(1000);
            run.Feed("1");
            Assert.True(coins != null && All("Coin01(Clone)").Count() == dropped + 4);
            coins.GetComponent<EnemyMove>().WeponDamage(1);
            run.Feed("1");
            Assert.True(coins == null);
            Assert.Equal(2, Gd.gd_enemy_kill);
            // 16 fires back on every hit, aimed at the player.
            fires.GetComponent<EnemyMove>().WeponDamage(1);
            var volley = All("EnemyBullet(Clone)").Concat(All("HomingBullet(Clone)")).ToList();
            Assert.Equal(3, volley.Count);
            // This distance is taken right after the volley, so the later check shows the first
            // bullet closing in.
            float before = (Pos(volley[0]) - Pos(Player)).sqrMagnitude;
            run.Feed("20");
            Assert.True((Pos(volley[0]) - Pos(Player)).sqrMagnitude < before);
        }

        [Fact]
        public void Type21ReleasesTheBigOneOnceUntilItsDefeatWhichClears18To21()
        {
            using var run = AtStage(0, true);
            Spawn(21, 0.5f, 3.5f);
            Spawn(18, -0.5f, 2f);
            run.Feed("30");
            // Within 30 steps type 21 releases the one big enemy. It removes itself and type 18,
            // and their statuses and the big one's go to 0.
            var big = All("Enemy22(Clone)").Single();
            Assert.Equal((0, 0, 0), (Sd.stage_enemy_status[22], Sd.stage_enemy_status[21], Sd.stage_enemy_status[18]));
            Assert.Equal(0, Count("Enemy21(Clone)") + Count("Enemy18(Clone)"));
            Spawn(21, 0.5f, 3.5f);
            run.Feed("30");
            // A second type 21 adds nothing while the big one lives.
            Assert.Single(All("Enemy22(Clone)"));
            big.GetComponent<EnemyMove>().WeponDamage(400);
            run.Feed("1");
            Assert.True(big == null);
            // Its defeat sets status 2 for every type from 18 to 22.
            Assert.Equal(new[] { 2, 2, 2, 2, 2 }, Sd.stage_enemy_status.Skip(18).Take(5));
            Spawn(21, 0.5f, 3.5f);
            run.Feed("30");
            // After that, a new type 21 releases a big one again.
            Assert.Single(All("Enemy22(Clone)"));
        }

        [Fact]
        public void ATryAgainCountsOnlyItsOwnLostEnemies()
        {
            using var run = AtStage(0, true);
            // Spawned below the field, the enemy is lost within 10 steps.
            Spawn(0, 0, -5.4f);
            run.Feed("10");
            Assert.Equal(1, Gd.gd_enemy_lost);
            Player.GetComponent<PlayerMainScript>().EnemyWeponDamage(1000);
            run.Feed("400");
            // Jump on the result screen starts the stage again, and the retry's lost count starts
            // back at 0.
            Assert.Contains("scene StageScene", run.Press("Jump"));
            Assert.Equal(0, Gd.gd_enemy_lost);
        }

        [Fact]
        public void ACoinHomesInWithinThePickupRangeAndIsCollected()
        {
            foreach (var (level, collected) in new[] { (1, 0), (3, 1) })
            {
                // Each level is a fresh run, so the counts start at 0.
                using var run = AtStage(0, true, false, $"RECO={level}");
                // The coin comes from enemy 0's second coin prefab, placed near the bottom and
                // sent up (90) by 0.5.
                var coin = Spawn(Sd.enemyPrefab[0].GetComponent<CoinMake>().coinPrefab02, 0.9f, -3.5f);
                coin.GetComponent<CoinMove>().SetAngle(90);
                coin.GetComponent<CoinMove>().SetLength(0.5f);
                run.Feed("150");
                // Only the level 3 range reaches the coin, and one coin is worth 5 exp.
                Assert.Equal((collected, collected * 5f), (Gd.gd_coin_collect, Gd.gd_coin_exp));
                // On difficulty 0 the pickup circle follows the player, sized by the range.
                run.Feed("10 Horizontal=1");
                Assert.Equal(Pos(Player), Pos(Find("CoinCircle")));
            }
        }
    }
}
