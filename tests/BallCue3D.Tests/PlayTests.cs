/*
 * Tests of single-player play on level 7. Each test starts the level through GameHelper.StartLevel
 * and shoots by dragging the power arm. It then reads balls, aim, score and shot count from Show.
 * The shot counter drops only on fouls and misses, and aim lines are compared as plain text taken
 * by Aim.
 */
using System.Collections.Generic;
using Xunit;

namespace BallCue3D.Tests
{
    /// <summary>
    /// Level 7 (6 shots): the cue ball on (-11, 2), ball 1 on the line to the bottom-right pocket, balls 2 and 3
    /// and the black by the top-right, top-left and bottom-left pockets. Shots are made with the play window's
    /// power arm (300 pixels of drag = full power) and aimed on the table; each round the cue first points at
    /// the lowest target.
    /// </summary>
    public class PlayTests
    {
        /// <summary>
        /// Prefixes of the shot and score labels; tests append the expected value.
        /// </summary>
        private const string Shots = "label Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue: ";
        private const string Score = "label Anchor_TopCenter/bg_score/label_score: ";

        /// <summary>
        /// Skips the level list: once the lobby has loaded, the level is started directly; callers
        /// dispose the returned session.
        /// </summary>
        private static GameSession StartLevel7()
        {
            var game = GameSession.Start();
            game.Do("wait 5");
            game.CallStatic("Game.GameHelper", "StartLevel", 10007, 1, true);
            game.Do("wait 3");
            return game;
        }

        /// <summary>
        /// Returns the whole aim line of the dump, or "" when there is none, so aims can be
        /// compared as text.
        /// </summary>
        private static string Aim(string screen)
        {
            int at = screen.IndexOf("  aim (");
            return at < 0 ? "" : screen.Substring(at, screen.IndexOf('\n', at) - at);
        }

        [Fact]
        public void AShotPotsTheTargetBallAndScores()
        {
            using (var game = StartLevel7())
            {
                string before = game.Show();
                Assert.Contains("window GamePlaySingleWindow", before);
                Assert.Contains(Score + "0", before);
                Assert.Contains(Shots + "6", before);
                Assert.Contains("sprite Anchor_TopCenter/bg_left/target_balls/PF_ball(Clone)_1/sp_ball: 1", before);
                Assert.Contains("  ball 1 (15.52, 0.50, -8.27)", before);

                // 150 pixels is half power, enough to pot ball 1 along the first aim.
                game.Do("drag bg_ball_arm 0 -150");
                // the star flies along its curve from the pocket to the score bar
                var starPositions = new HashSet<string>();
                // Sixty samples a tenth of a second apart cover six seconds of flight; more than
                // two distinct positions show the star moved.
                for (int i = 0; i < 60; i++)
                {
                    game.Do("wait 0.1");
                    starPositions.UnionWith(game.Positions("Game.UI.StarEff"));
                }
                Assert.True(starPositions.Count > 2, string.Join(" ", starPositions));
                string after = game.Show();
                Assert.DoesNotContain("  ball 1 (", after);
                Assert.DoesNotContain("PF_ball(Clone)_1", after);
                Assert.Contains(Score + "100", after);
                // Potting a target keeps the shot count at 6.
                Assert.Contains(Shots + "6", after);
            }
        }

        [Fact]
        public void PottingTheCueBallCostsAShotAndPutsTheBallsBack()
        {
            using (var game = StartLevel7())
            {
                string aimAtBall1 = Aim(game.Show());
                // A touch drag on the table turns the aim from ball 1 towards a pocket.
                game.Do("touch 600 411 600 263");
                string aimAtPocket = Aim(game.Show());
                Assert.NotEqual("", aimAtPocket);
                Assert.NotEqual(aimAtBall1, aimAtPocket);

                // A full-power shot at the pocket pots the cue ball.
                game.Do("drag bg_ball_arm 0 -300", "wait 5");
                string screen = game.Show();
                Assert.Contains("Foul: the cue ball was potted. Foul! -1 shot", screen);
                Assert.Contains(Shots + "5", screen);
                Assert.Contains("  ball 0 (-11.00, 0.50, 2.00)", screen);
                // The cue ball is back on its start point and the aim returns to ball 1.
                Assert.Contains(aimAtBall1, screen);
            }
        }

        [Fact]
        public void PottingEveryTargetThenTheBlackWins()
        {
            using (var game = StartLevel7())
            {
                // Three shots pot balls 1, 2 and 3 in turn, leaving the black as the only target,
                // with the score at 900.
                game.Do("drag bg_ball_arm 0 -150", "wait 7", "drag bg_ball_arm 0 -105", "wait 7", "drag bg_ball_arm 0 -140", "wait 8");
                string beforeBlack = game.Show();
                Assert.Contains(Score + "900", beforeBlack);
                Assert.Contains("sprite Anchor_TopCenter/bg_left/target_balls/PF_ball(Clone)_8/sp_ball: 8", beforeBlack);
                Assert.DoesNotContain("window GameWinWindow", beforeBlack);

                game.Do("drag bg_ball_arm 0 -105", "wait 6");
                string screen = game.Show();
                Assert.Contains("window GameWinWindow", screen);
                Assert.DoesNotContain("  ball 8 (", screen);
                // Potting the black wins and raises the score to 7100.
                Assert.Contains(Score + "7100", screen);
            }
        }

        [Fact]
        public void AMissCostsAShotAndRunningOutOfShotsLoses()
        {
            using (var game = StartLevel7())
            {
                // 30 pixels is too soft to pot anything.
                game.Do("drag bg_ball_arm 0 -30", "wait 2");
                string screen = game.Show();
                Assert.Contains("No ball potted. Foul! -1 shot", screen);
                Assert.Contains(Shots + "5", screen);

                // Four more misses take the count from 5 to 1 without losing.
                for (int i = 0; i < 4; i++)
                    game.Do("drag bg_ball_arm 0 -30", "wait 2");
                Assert.Contains(Shots + "1", game.Show());
                Assert.DoesNotContain("GameLose", game.Show());

                // The sixth miss reaches 0 and opens GameLoseReliveWindow.
                game.Do("drag bg_ball_arm 0 -30", "wait 3");
                screen = game.Show();
                Assert.Contains(Shots + "0", screen);
                Assert.Contains("window GameLoseReliveWindow", screen);
            }
        }
    }
}
