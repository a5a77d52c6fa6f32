/*
 * Tests of the settings window and what it reaches. Music and language choices are checked again
 * after a quit and restart to show they are kept. The support and rating buttons are checked by
 * their SDK log lines, and the rules window is opened from a versus match window. Each test waits
 * five seconds for the lobby first.
 */
using System.IO;
using Xunit;

namespace BallCue3D.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void TurningTheMusicOffIsKeptAcrossStarts()
        {
            using (var game = GameSession.Start())
            {
                // Only music is switched, so sound must stay on.
                game.Do("wait 5", "click btn_setting", "wait 1", "click switch_music", "wait 0.5");
                string screen = game.Show();
                Assert.True(screen.Contains("window SettingWindow"), game.Log);
                Assert.Contains("sprite bg/switch_music/off", screen);
                Assert.Contains("sprite bg/switch_sound/on", screen);
                Assert.Contains("music is off", game.Log);
                game.Do("quit");
                // Restart loads the written settings, so the off state must come back.
                game.Restart();
                game.Do("wait 5", "click btn_setting", "wait 1");
                screen = game.Show();
                Assert.Contains("sprite bg/switch_music/off", screen);
                Assert.DoesNotContain("sprite bg/switch_music/on", screen);
                Assert.Contains("sprite bg/switch_sound/on", screen);
            }
        }

        [Fact]
        public void ChoosingALanguageRelabelsEveryLabelAndIsKept()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "click btn_setting", "wait 1", "click btn_Language", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window LanguageWindow"), game.Log);
                Assert.Contains("/name: English", screen);
                Assert.Contains("/name: 简体中文", screen);
                // Before switching, the lobby's free-coins label is still in English.
                Assert.Contains("label Options/btn_freecoins/label_free_coin_ready: Free Coins", screen);

                // the second item of the list (简体中文)
                game.Do("touch 640 400", "wait 1");
                screen = game.Show();
                // The button shows the chosen language, and lobby labels change at once without a
                // restart.
                Assert.Contains("label bg/btn_Language/Label: 简体中文", screen);
                Assert.Contains("label Options/btn_freecoins/label_free_coin_ready: 免费金币", screen);
                game.Do("quit");
                game.Restart();
                game.Do("wait 5");
                Assert.Contains("label Options/btn_freecoins/label_free_coin_ready: 免费金币", game.Show());
                // Matches any label whose text holds a Latin letter; none may remain after
                // restarting in Chinese.
                Assert.DoesNotMatch(@"label [^:\n]*: [^\n]*[A-Za-z]", game.Show());
            }
        }

        [Fact]
        public void ContactUsAndRateReachTheSdk()
        {
            using (var game = GameSession.Start())
            {
                // Both buttons go to the SDK, which logs each call with an [SDK] prefix.
                game.Do("wait 5", "click btn_setting", "wait 1", "click btn_ContactUs", "wait 1", "click btn_Rate", "wait 1");
                Assert.Contains("[SDK] e-mail to support@ballcue3d.example: BallCue3D feedback\nPlatform: Android\n", game.Log);
                Assert.Contains("[SDK] open the store rating page", game.Log);
            }
        }

        [Fact]
        public void TheRulesOpenFromTheMatchWindowAndClose()
        {
            // A fresh temporary directory holds this test's preferences.
            string dataPath = Directory.CreateTempSubdirectory("ballcue3d-").FullName;
            // the first versus match plays the guide instead of opening the match window
            File.WriteAllText(Path.Combine(dataPath, "playerprefs.json"), "{\"ints\":{\"guide_ShouldPlayGuideWhenPvP\":0},\"floats\":{},\"strings\":{}}");
            using (var game = GameSession.Start(dataPath))
            {
                game.Do("wait 5", "click btn_Practice_with_AI", "wait 1", "click btn_rule", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window RuleWindow"), game.Log);
                Assert.Contains("label bg/ScrollBg/Scroll View/label_rule: 8-Ball rules:", screen);

                // The close button is named by its full path under the rule panel.
                game.Do("click Panel_Rule(Clone)/bg/btn_close", "wait 1");
                screen = game.Show();
                Assert.DoesNotContain("window RuleWindow", screen);
                // Closing the rules leaves the match window open.
                Assert.Contains("window GameMatchWindow", screen);
            }
        }
    }
}
