/*
 * Drives the menus through Run: each test starts the title on a fresh save file, feeds held inputs
 * and frame counts, and checks printed lines, cursor positions, Gd fields and the saved file. From
 * the top, the title's entries open the character select, the shop, the score screen and the
 * config, so a test reaches a screen with that many Downs and a Jump.
 */
using System.Linq;
using Xunit;
using static Game.Tests.Run;

namespace Game.Tests
{
    public class MenuTests
    {
        // Held until the cursor's slide reaches its stop, then released.
        const string Down = "30 Vertical=-1", Up = "30 Vertical=1";

        static Run AtCharaSelect(params string[] saved)
        {
            var run = new Run(null, saved.Append("H2F=2").ToArray());
            run.Press("Jump");
            return run;
        }

        [Fact]
        public void TheTitleCursorStaysWithinItsFourEntriesAndOpensTheOneItRestsOn()
        {
            using var run = new Run(null, "H2F=2");
            // Up on the first entry stays at y 0, and five Downs over four entries stop at -375,
            // so the stops lie 125 apart and the last one opens the config.
            run.Feed(Up, "1");
            Assert.Equal(0f, Find("Cursor").transform.localPosition.y);
            for (int i = 0; i < 5; i++) run.Feed(Down, "1");
            Assert.Equal(-375f, Find("Cursor").transform.localPosition.y);
            Assert.Contains("scene ConfigScene", run.Press("Jump"));
            // Three Downs reach the config's last row, whose Jump returns to the title with the
            // cursor on its first entry again, so one Down then reaches the shop.
            run.Feed(Down, "1", Down, "1", Down, "1");
            run.Press("Jump");
            run.Feed(Down, "1");
            Assert.Contains("scene ShopScene", run.Press("Jump"));
        }

        [Fact]
        public void TheCharacterSelectShowsLockedCharactersAndOnlyLetsAnUnlockedOneBePicked()
        {
            using var run = AtCharaSelect();
            Assert.Contains("CharaName: REX (white)", run.Lines);
            var ray = run.Feed("Horizontal=1", "40");
            Assert.Contains("CharaName: RAY (white)", ray);
            Assert.Contains("ShotType: 3-WAY SHOT (white)", ray);
            // The refusal sound prints at once, while Text lines print only at the end of the
            // frame, so the sound comes first. MONA is locked, so her name is red, her shot type
            // is hidden and no scene loads.
            var mona = run.Feed("Horizontal=1 Jump", "40");
            Assert.Equal("sound ng_se", mona[0]);
            Assert.DoesNotContain("scene StageSelectScene", mona);
            Assert.Contains("CharaName: MONA (red)", mona);
            Assert.Contains("ShotType: ？？？？？ (white)", mona);
            run.Feed("Horizontal=-1", "40");
            Assert.Contains("scene StageSelectScene", run.Press("Jump"));
            // gd_select 1 is RAY's place in the character list.
            Assert.Equal(1, Gd.gd_select);
            Assert.Contains("scene CharaSelectScene", run.Press("Fire2"));
            Assert.Contains("scene TitleScene", run.Press("Fire1"));
        }

        [Fact]
        public void TheStageSelectKeepsTheTrialsCapsAndShowsTheBestScore()
        {
            // Keys join the character's letters, S with the stage counted from 1, and SC (best
            // score) or CL (clear flag) with the difficulty. S1DM=2 unlocks stage 1 up to
            // difficulty 2.
            using var run = AtCharaSelect("S1DM=2", "RES1SC1=1234", "RES1CL1=1", "RES2SC0=77");
            var open = run.Press("Jump");
            Assert.Contains("Normal: ふつう (white)", open);
            // Hard is gray although it is unlocked, because the trial caps the choice at
            // difficulty 1.
            Assert.Contains("Hard: むずかしい (gray)", open);
            Assert.Contains("StageScore: 0 (white)", open);
            run.Feed("Horizontal=1", "1");
            Assert.Equal(1, Gd.gd_select_stage);
            Assert.Contains("StageScore: 77 (white)", run.Lines);
            // Stage 2 has nothing past difficulty 0 unlocked.
            run.Feed("Vertical=-1", "1");
            // Rows lie 100 apart below y 0, so -100 is difficulty 0 and -200 is difficulty 1, the
            // value gd_select_difficulty holds when the stage opens.
            Assert.Equal(-100f, Find("Cursor").transform.localPosition.y);
            run.Feed("Horizontal=-1", "1", "Vertical=-1", "1");
            // The RES1CL1 clear flag turns this score yellow; 77 has no clear flag and stays
            // white.
            Assert.Contains("StageScore: 1234 (yellow)", run.Lines);
            // Difficulty 2 is unlocked, but the trial stops the cursor at 1.
            run.Feed("Vertical=-1", "1");
            Assert.Equal(-200f, Find("Cursor").transform.localPosition.y);
            Assert.Contains("scene StageScene", run.Press("Jump"));
            Assert.Equal(1, Gd.gd_select_difficulty);
        }

        [Fact]
        public void OutsideTheTrialTheStageSelectReachesEveryUnlockedDifficulty()
        {
            using var run = AtCharaSelect("S1DM=3");
            // This is set before the stage select opens, so it uses the full-version caps: with
            // S1DM=3 the cursor stops at -400, which is difficulty 3.
            Gd.gd_demo_flag = 0;
            var open = run.Press("Jump");
            Assert.Contains("AhoHard: あほむずかしい (white)", open);
            for (int i = 0; i < 5; i++) run.Feed("Vertical=-1", "1");
            Assert.Equal(-400f, Find("Cursor").transform.localPosition.y);
        }

        [Fact]
        public void TheScoreScreenStepsThroughTheCharactersBestScores()
        {
            using var run = new Run(null, "H2F=2", "RAS2SC3=999", "RAS2CL3=1", "NC=321");
            run.Feed(Down, "1", Down, "1");
            var open = run.Press("Jump");
            Assert.Contains("CharaName: REX (white)", open);
            Assert.Contains("HaveCoin: 321 (white)", open);
            var ray = run.Feed("Horizontal=1", "40");
            Assert.Contains("CharaName: RAY (white)", ray);
            Assert.Contains("Stage02AhoHard: 999 (yellow)", ray);
            // Back on RAY from MONA, REX is still to the left.
            run.Feed("Horizontal=1", "40", "Horizontal=-1", "40");
            // Find returns only active objects, so a non-null result means the left arrow is still
            // shown.
            Assert.NotNull(Find("LeftArrow"));
            Assert.Contains("scene TitleScene", run.Press("Fire3"));
        }

        [Fact]
        public void TheConfigSwitchesSoundOpensTheLinkAndSavesOnTheWayBack()
        {
            using var run = new Run(null, "H2F=2");
            run.Feed(Down, "1", Down, "1", Down, "1");
            var open = run.Press("Jump");
            Assert.Contains("BgmOn: ON (red)", open);
            Assert.Contains("BgmOff: OFF (gray)", open);
            var off = run.Feed("Horizontal=1", "1");
            Assert.Contains("Music: stop", off);
            Assert.Contains("BgmOff: OFF (red)", off);
            Assert.Contains("Music: play config_bgm", run.Feed("Horizontal=-1", "1"));
            run.Feed(Down, "1");
            Assert.Contains("SeOff: OFF (red)", run.Feed("Horizontal=1", "1"));
            run.Feed(Down, "1");
            Assert.Equal(new[] { "open http://homepage.example/" }, run.Press("Jump"));
            run.Feed(Down, "1");
            Assert.Contains("scene TitleScene", run.Press("Jump"));
            // Saved reads the file, so these values were written by PlayerPrefs.Save and not only
            // set in memory.
            Assert.Equal("0", run.Saved("SEF"));
            Assert.Equal("1", run.Saved("BGMF"));
        }
    }
}
