/*
 * Drives the game's tutorial guides as a player would, through a GameSession on a fresh or
 * prepared data folder. Each test sends touch, click, drag and wait commands, then checks the show
 * output for which guide window is open, what its bubble says, and which ball lines are gone.
 * TurnCueOntoTheLine reads the cue ball's table position from that output and turns it into screen
 * pixels with ScreenOf. It then strokes until the next guide window shows. The waits between
 * commands give the game time to move on to its next step before the screen is read.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BallCue3D.Tests
{
    public class GuideTests
    {
        // The table camera looks straight down: 14 world units from the screen's centre to its top edge (360 px).
        private static string ScreenOf(float x, float z)
        {
            // About 25.71 pixels per table unit, with (640, 360) taken as the screen centre; e.g.
            // x = -3, z = 0 gives 640 - 77.1 = 562.9, printed as "563 360", because F0 rounds.
            float scale = 360f / 14f;
            return string.Format(CultureInfo.InvariantCulture, "{0:F0} {1:F0}", 640 + x * scale, 360 + z * scale);
        }

        // Short finger strokes left of the cue ball, each moving up and lifted: they turn the cue clockwise (seen from
        // above) a little at a time, and the finger is lifted where the cue lies on the guide's line and its next step shows.
        private static void TurnCueOntoTheLine(GameSession game, string nextGuide)
        {
            // Captures only x and z from the cue ball's "ball 0 (x, y, z)" line and skips the
            // middle coordinate; if that line is absent the groups are empty and float.Parse
            // throws.
            Match cue = Regex.Match(game.Show(), @"ball 0 \((-?[\d.]+), -?[\d.]+, (-?[\d.]+)\)");
            float x = float.Parse(cue.Groups[1].Value, CultureInfo.InvariantCulture), z = float.Parse(cue.Groups[2].Value, CultureInfo.InvariantCulture);
            // The check runs before each stroke, so no stroke is made once the window shows. The
            // position is read once, and stroke i runs from z + 0.15i to z + 0.15(i + 1). Each
            // stroke starts where the last one ended, and all 60 together sweep 9 table units.
            for (int i = 0; i < 60 && !game.Show().Contains("window " + nextGuide); i++)
                game.Do("touch " + ScreenOf(x - 8, z + 0.15f * i) + " " + ScreenOf(x - 8, z + 0.15f * (i + 1)) + " 1", "wait 0.2");
            // Fails here if 60 strokes never brought the next guide step up.
            Assert.Contains("window " + nextGuide, game.Show());
        }

        // A save that has passed levels 1 to 8, so that level 9 is the next one on the level list.
        private static string SaveWithLevelsPassedUpTo8()
        {
            // Ids 10001 to 10008, each with 3 stars, so DataWithSave records 10008 as the highest
            // level passed.
            return GameSession.DataWithSave(Enumerable.Range(10001, 8).Select(id => (id, 3)));
        }

        [Fact]
        public void Level1GuidesTheAimAndThenTheShot_WhichPotsTheBlackAndWins()
        {
            // No data folder is given, so the game starts on a new empty one with no save.
            using (var game = GameSession.Start())
            {
                game.Do("wait 3", "click btn_Arcade", "wait 3");
                string screen = game.Show();
                // The whole game log is the failure message, so a missing guide shows what the
                // game printed instead.
                Assert.True(screen.Contains("window Guide20001"), game.Log);
                Assert.Contains("label bubble/content: Drag on the table to turn the cue along the line.", screen);

                TurnCueOntoTheLine(game, "Guide20002");
                screen = game.Show();
                Assert.DoesNotContain("window Guide20001", screen);
                Assert.Contains("label bubble/content: Pull the power bar down and let go to shoot!", screen);

                // Shoots with the power bar, then waits 8 seconds for the balls to come to rest
                // before the screen is read.
                game.Do("drag bg_ball_arm 0 -150 20", "wait 8");
                screen = game.Show();
                Assert.DoesNotContain("window Guide", screen);
                // The trailing space keeps the check to the line of ball 8 itself.
                Assert.DoesNotContain("ball 8 ", screen);
                Assert.Contains("window GameWinWindow", screen);
            }
        }

        [Fact]
        public void Level2GuidesTheShotOnBall1AndThenTheShotOnTheBlack_BothPotAndTheLevelIsWon()
        {
            // A save with only level 1 passed, at 3 stars, so level 2 is the next open level.
            using (var game = GameSession.Start(GameSession.DataWithSave(new[] { (10001, 3) })))
            {
                // level 2 is the second item of the level list's first page
                game.Do("wait 3", "click btn_Arcade", "wait 2", "touch 525 445", "wait 1", "click btn_play", "wait 4");
                Assert.True(game.Show().Contains("window Guide20005"), game.Log);

                // A tap on the screen moves the guide from Guide20005 on to its aiming step.
                game.Do("touch 640 600", "wait 1");
                Assert.Contains("label bubble/content: Turn the cue along the line to pot ball 1.", game.Show());
                // The step after aiming is Guide20022, not the next number, as the guide's ids run
                // here.
                TurnCueOntoTheLine(game, "Guide20022");
                game.Do("drag bg_ball_arm 0 -150 20", "wait 8");
                string screen = game.Show();
                Assert.DoesNotContain("ball 1 ", screen);
                Assert.Contains("window Guide20006", screen);

                game.Do("touch 640 600", "wait 1");
                Assert.Contains("label bubble/content: Turn the cue along the line to pot the black 8.", game.Show());
                TurnCueOntoTheLine(game, "Guide20024");
                game.Do("drag bg_ball_arm 0 -150 20", "wait 8");
                screen = game.Show();
                Assert.DoesNotContain("ball 8 ", screen);
                Assert.Contains("window GameWinWindow", screen);
            }
        }

        [Fact]
        public void Level9GuidesTheSpinUntilTheShot_TheSpinPanelsShowAndCloseEndTheirSteps()
        {
            using (var game = GameSession.Start(SaveWithLevelsPassedUpTo8()))
            {
                // level 9 is the first item of the level list's second page, which the list opens on
                game.Do("wait 3", "click btn_Arcade", "wait 2", "touch 295 450", "wait 1", "click btn_play", "wait 4");
                // The game log is passed as the failure message.
                Assert.True(game.Show().Contains("window Guide20010"), game.Log);

                game.Do("touch 640 200", "wait 1");
                Assert.Contains("window Guide20011", game.Show());

                // tapping an empty spot of the table does not end the step that waits for the spin panel
                game.Do("touch 640 200", "wait 1");
                Assert.Contains("window Guide20011", game.Show());

                game.Do("click btn_BallHitPoint", "wait 1");
                // Opening the spin panel is what ends step Guide20011.
                Assert.Contains("window Guide20012", game.Show());

                // the spin point pressed at the bottom of the ball
                game.Do("touch 640 245", "wait 1");
                Assert.Contains("window Guide20013", game.Show());

                // a tap outside the ball closes the spin panel
                game.Do("touch 400 150", "wait 1");
                string screen = game.Show();
                Assert.Contains("window Guide20014", screen);
                // The spin panel's ball is no longer listed, which shows the panel closed.
                Assert.DoesNotContain("panel_BallHitPoint/ball_container/ball", screen);

                // Only one second is waited after the shot: the guide has already closed by the
                // time the balls are moving.
                game.Do("drag bg_ball_arm 0 -150 20", "wait 1");
                Assert.DoesNotContain("window Guide", game.Show());
            }
        }

        [Fact]
        public void TheFirstVersusChoicePlaysTheTutorialGame_BothGuidedShotsPot_AndTheWinReturnsToTheMatchWindow()
        {
            using (var game = GameSession.Start())
            {
                // With no save yet, the versus choice starts the tutorial game in
                // GamePlayMultiWindow instead of opening the match window.
                game.Do("wait 3", "click btn_Practice_with_AI", "wait 3");
                string screen = game.Show();
                Assert.True(screen.Contains("window GamePlayMultiWindow"), game.Log);
                Assert.Contains("window Guide20026", screen);

                TurnCueOntoTheLine(game, "Guide20027");
                game.Do("drag bg_ball_arm 0 -150 20", "wait 8");
                screen = game.Show();
                // Matches "ball 1 (" with its bracket, so the lines of other ball ids are not
                // caught.
                Assert.DoesNotContain("ball 1 (", screen);
                Assert.Contains("window Guide20028", screen);

                TurnCueOntoTheLine(game, "Guide20029");
                // Four seconds are enough to see the black potted without a foul, but the game has
                // not yet left the table.
                game.Do("drag bg_ball_arm 0 -150 20", "wait 4");
                screen = game.Show();
                Assert.DoesNotContain("ball 8 (", screen);
                Assert.DoesNotContain("Foul", screen);

                // Another four seconds let the win hand back to the match window.
                game.Do("wait 4");
                screen = game.Show();
                Assert.Contains("window GameMatchWindow", screen);
                Assert.DoesNotContain("window Guide", screen);
            }
        }

        [Fact]
        public void LeavingTheTutorialGameReturnsToTheMatchWindow_AndAfterItTheVersusChoiceOpensTheMatchWindow()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 3", "click btn_Offline_Practice", "wait 3");
                Assert.True(game.Show().Contains("window Guide20026"), game.Log);
                // Leaves the tutorial through the menu's quit dialog; its cancel button is what
                // leads on to the match window here.
                game.Do("click btn_menu", "wait 1", "click btn_quit", "wait 1", "click btn_cancel", "wait 4");
                Assert.Contains("window GameMatchWindow", game.Show());
                game.Do("quit");
                // Restart reloads the game on the same data folder, so what the quit wrote decides
                // whether the tutorial is offered again.
                game.Restart();
                game.Do("wait 3", "click btn_Practice_with_AI", "wait 2");
                string screen = game.Show();
                Assert.Contains("window GameMatchWindow", screen);
                Assert.DoesNotContain("window GamePlayMultiWindow", screen);
            }
        }
    }
}
