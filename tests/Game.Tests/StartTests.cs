/*
 * Runs the game from launch and checks the logo, the title, the values a save brings in and the
 * defaults a fresh save gives. It also checks that the how-to flag the title flow writes out comes
 * back in a later run.
 */
using System.Linq;
using Xunit;
using static Game.Tests.Run;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheLogoLoadsTheSaveAndGivesWayToTheTitle()
        {
            // Each saved entry shows up in its own value: coins, character 2 active, and the music
            // flag.
            using var run = new Run(null, "NC=250", "MOAC=1", "BGMF=0");
            Assert.Equal(new[] { "scene LogoScene", "scene TitleScene" }, run.Lines);
            Assert.Equal(250, Gd.gd_now_coin);
            Assert.Equal(1, Chara(2).pd_active);
            Assert.Equal(0, Gd.gd_bgm_flag);
        }

        [Fact]
        public void AFreshSaveGivesTheDefaultsAndWhatTheTitleSavesComesBack()
        {
            string prefs;
            using (var run = new Run())
            {
                Assert.Equal(new[] { 1, 1, 0, 0 }, Enumerable.Range(0, 4).Select(i => Chara(i).pd_active));
                Assert.Equal((1, 1, 0, 0), (Gd.gd_bgm_flag, Gd.gd_se_flag, Gd.gd_now_coin, Gd.gd_how_to_flag));
                Assert.Contains("Music: play title_bgm", run.Lines);
                // The first entry opens the how-to pages, which lead on to the character select.
                Assert.Contains("scene HowTo01Scene", run.Press("Jump"));
                Assert.Contains("scene HowTo02Scene", run.Press("Jump"));
                Assert.Contains("scene CharaSelectScene", run.Press("Jump"));
                // Fire1 returns from character select to the title. By then the how-to flag has
                // been saved as 2.
                Assert.Contains("scene TitleScene", run.Press("Fire1"));
                Assert.Equal("2", run.Saved("H2F"));
                // The prefs are taken before the run is disposed, then used to start the second
                // run.
                prefs = run.Prefs;
            }
            using (var again = new Run(prefs))
            {
                Assert.Equal(2, Gd.gd_how_to_flag);
                Assert.Contains("scene CharaSelectScene", again.Press("Jump"));
            }
        }
    }
}
