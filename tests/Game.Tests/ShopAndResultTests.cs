/*
 * Tests the shop and the result screen through Run. The shop tests buy upgrades and unlocks and
 * check prices, coins, the pause while a dialog is up, and the caps in and out of the trial; one
 * then reads the save file back in a new Run. The result tests set Gd's totals, load ResultScene
 * directly, and check the payout, best scores, clear flags, unlock dialogs and the saved file.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Run;

namespace Game.Tests
{
    public class ShopAndResultTests
    {
        static Run AtShop(params string[] saved)
        {
            var run = new Run(null, saved.Append("H2F=2").ToArray());
            run.Feed("30 Vertical=-1", "1");
            run.Press("Jump");
            return run;
        }

        [Fact]
        public void ABuyPaysTheRowsPriceRaisesItsLevelToTheTrialsCapAndSurvivesARestart()
        {
            string prefs;
            using (var run = AtShop("NC=450"))
            {
                // The first row below the start is REX's HP, at level 1 with a price of 100.
                var row = run.Feed("Vertical=-1", "2");
                Assert.Contains("NowInfo: Lv1 (white)", row);
                Assert.Contains("NeedCoin: 100 (white)", row);
                var bought = run.Press("Jump");
                Assert.Contains("HaveCoin: 350 (white)", bought);
                Assert.Contains("Dialog(Clone): 体力の上限が / 増加しました (white)", bought);
                // While the dialog is up, time is paused and Fire1 does not leave the shop; the
                // Jump that hides the dialog sets timeScale back to 1.
                Assert.Equal(0f, Time.timeScale);
                Assert.DoesNotContain("scene TitleScene", run.Press("Fire1"));
                Assert.Contains("Dialog(Clone): (hidden)", run.Press("Jump"));
                Assert.Equal(1f, Time.timeScale);
                // The second buy costs 200 and reaches level 3, the trial's cap: 450 - 100 - 200
                // leaves the 150 read after the restart.
                Assert.Contains("NowInfo: Lv MAX (white)", run.Press("Jump"));
                run.Press("Jump");
                Assert.DoesNotContain(run.Press("Jump"), l => l.StartsWith("Dialog"));
                Assert.Contains("scene TitleScene", run.Press("Fire1"));
                prefs = run.Prefs;
            }
            // With no saved lines, this Run leaves the file as the shop wrote it.
            using (new Run(prefs))
            {
                Assert.Equal(3, Chara(0).pd_hp_lv);
                Assert.Equal(150, Gd.gd_now_coin);
            }
        }

        [Fact]
        public void ALockedCharacterOffersOnlyItsUnlockWithThePriceInRedWhenShort()
        {
            using var run = AtShop("NC=400");
            run.Feed("Horizontal=1", "40");
            var mona = run.Feed("Horizontal=1", "40");
            Assert.Contains("CharaName: MONA (white)", mona);
            Assert.Contains("NeedCoin: 300 (white)", mona);
            // 400 coins cover MONA's 300 unlock but not the next character's 500, which shows red
            // and cannot be bought.
            Assert.Contains("NeedCoin: 500 (red)", run.Feed("Horizontal=1", "40"));
            Assert.DoesNotContain(run.Press("Jump"), l => l.StartsWith("Dialog"));
            run.Feed("Horizontal=-1", "40");
            var unlocked = run.Press("Jump");
            Assert.Contains("Dialog(Clone): MONA参戦！ (white)", unlocked);
            Assert.Contains("HaveCoin: 100 (white)", unlocked);
            Assert.Equal(1, Chara(2).pd_active);
            run.Press("Jump");
            run.Feed("Horizontal=1", "40");
            run.Feed("Vertical=-1", "2");
            // A locked character's upgrade rows show this text with no price, and a Jump there
            // buys nothing.
            Assert.Equal("未解除", Find("NowInfo").GetComponent<Text>().text);
            Assert.Equal("", Find("NeedCoin").GetComponent<Text>().text);
            Assert.DoesNotContain(run.Press("Jump"), l => l.StartsWith("Dialog"));
        }

        [Fact]
        public void OutsideTheTrialLevelsGoOnToFive()
        {
            using var run = AtShop("NC=1000", "REHP=3", "RAHP=5");
            // Out of the trial, REHP=3 gives REX a next level of 4 for 400 coins, while RAY at
            // RAHP=5 is already at the top.
            Gd.gd_demo_flag = 0;
            var row = run.Feed("Vertical=-1", "2");
            Assert.Contains("NextInfo: Lv4 (white)", row);
            Assert.Contains("NeedCoin: 400 (white)", row);
            Assert.Contains("NowInfo: Lv MAX (white)", run.Feed("Horizontal=1", "40"));
        }

        /// <summary>
        /// Every total is reset to one fixed run, so each test names only what it changes. The
        /// payout and saves are done within the two frames, since the tests read them at once.
        /// </summary>
        static Run AtResult(Action<GeneralData> totals, params string[] saved)
        {
            var run = new Run(null, saved);
            Gd.gd_select = 0;
            Gd.gd_select_stage = 0;
            Gd.gd_select_difficulty = 0;
            Gd.gd_hp = 20;
            Gd.gd_enemy_kill = 10;
            Gd.gd_enemy_lost = 0;
            Gd.gd_enemy_score = 1000;
            Gd.gd_coin_collect = 0;
            Gd.gd_coin_exp = 0;
            totals(Gd);
            SceneManager.LoadScene("ResultScene");
            run.Feed("2");
            return run;
        }

        [Fact]
        public void TheResultShowsALineASecondAndPaysTheCoinsThatTheRunEarned()
        {
            using var run = AtResult(g =>
            {
                (g.gd_select_difficulty, g.gd_time, g.gd_hp) = (1, 30, 10);
                (g.gd_enemy_kill, g.gd_enemy_lost, g.gd_coin_collect, g.gd_coin_exp) = (8, 2, 4, 10);
            }, "NC=50", "RES1SC1=500");
            // (1000 × 0.75 × 0.5 × 0.8 / 100 + 10) × 1.5 = 19 coins; the best score is replaced.
            Assert.Equal(69, Gd.gd_now_coin);
            // The payout of 19.5 is cut to 19, and 50 + 19 = 69. The key is REX's stage 1,
            // difficulty 1, from gd_select 0, gd_select_stage 0 and gd_select_difficulty 1.
            Assert.Equal("1000", run.Saved("RES1SC1"));
            // With gd_time at 30 the run is not a clear, so the flag saves 0 and rex_end plays;
            // the clear tests set gd_time to 0.
            Assert.Equal("0", run.Saved("RES1CL1"));
            Assert.Contains("sound rex_end", run.Lines);
            // The Time line has not printed within the first 32 frames fed since the scene loaded,
            // but it has within 72; a Jump then brings out the HP line at once.
            Assert.DoesNotContain(run.Feed("30"), l => l.StartsWith("Time"));
            Assert.Contains("Time: 30 (white)", run.Feed("40"));
            Assert.Contains("HP: 10 (white)", run.Press("Jump"));
            var rest = run.Feed("300");
            Assert.Contains("Difficulty: ×1.5 (white)", rest);
            Assert.Contains("TotalCoin: 19 (white)", rest);
            Assert.Contains("Music: play result_bgm", rest);
            run.Feed("Horizontal=1", "1");
            Assert.Equal(30f, Find("Cursor").transform.localPosition.x);
            Assert.Contains("scene TitleScene", run.Press("Jump"));
        }

        [Fact]
        public void ALowerScoreLeavesTheBestAndTheCoinsHeldStopAt99999()
        {
            using var run = AtResult(g => g.gd_time = 10, "RES1SC0=5000", "NC=99990");
            Assert.Equal("5000", run.Saved("RES1SC0"));
            // 1000 is below the saved 5000, so the best score stays, and the coins stop at 99999
            // however much is paid.
            Assert.Equal(99999, Gd.gd_now_coin);
        }

        [Fact]
        public void AClearOnTheHighestDifficultyMarksItUnlocksTheNextAndIsSaved()
        {
            using var run = AtResult(g => g.gd_time = 0);
            Assert.Contains("sound rex_clear", run.Lines);
            // The clear flag is on file as soon as the result opens, while S1DM is only checked
            // after the return to the title.
            Assert.Equal("1", run.Saved("RES1CL0"));
            Assert.Contains("Dialog(Clone): 難易度 / 「ふつう」が / 開放されました！ (white)", run.Feed("400"));
            Assert.Equal(1, Gd.gd_stage01_difficulty_max);
            Assert.Contains("Dialog(Clone): (hidden)", run.Press("Jump"));
            run.Feed("Horizontal=1", "1");
            Assert.Contains("scene TitleScene", run.Press("Jump"));
            Assert.Equal("1", run.Saved("S1DM"));
        }

        [Fact]
        public void TheTrialsLastClearShowsItsMessageWhereTheFullVersionUnlocksHard()
        {
            using (var run = AtResult(g => (g.gd_time, g.gd_select_difficulty) = (0, 1), "S1DM=1"))
            {
                // In the trial, clearing difficulty 1 with S1DM=1 gives the trial's end message
                // instead of an unlock.
                Assert.Contains("Dialog(Clone):  / 体験版はここまで (white)", run.Feed("400"));
            }
            using (var run = AtResult(g =>
            {
                (g.gd_time, g.gd_select_difficulty, g.gd_select_stage, g.gd_demo_flag) = (0, 1, 1, 0);
            }, "S2DM=1"))
            {
                Assert.Contains("Dialog(Clone): 難易度 / 「むずかしい」が / 開放されました！ (white)", run.Feed("400"));
                // Outside the trial, the same clear on stage 2 unlocks Hard and raises that
                // stage's cap to 2.
                Assert.Equal(2, Gd.gd_stage02_difficulty_max);
            }
        }
    }
}
