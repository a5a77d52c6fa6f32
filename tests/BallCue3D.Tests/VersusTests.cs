using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BallCue3D.Tests
{
    public class VersusTests
    {
        /// <summary>A versus game from the lobby's button (the first-PvP tutorial already played).</summary>
        private static GameSession StartVersus(string lobbyButton)
        {
            // A fresh data folder per game. Its prefs mark the guide as played, so btn_match opens
            // the match instead of the guide.
            string data = Directory.CreateTempSubdirectory("ballcue3d-").FullName;
            File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"ints\":{\"guide_ShouldPlayGuideWhenPvP\":0},\"floats\":{},\"strings\":{}}");
            var game = GameSession.Start(data);
            game.Do("wait 5", "click " + lobbyButton, "wait 1", "click btn_match", "wait 3");
            return game;
        }

        /// <summary>The table camera: a table point (x, z) on the screen.</summary>
        private static string Screen(double x, double z)
        {
            // A table point maps to the screen at 25.71 pixels per unit around the centre (640,
            // 360). Example: (11, 0) gives "923 360".
            return string.Format(CultureInfo.InvariantCulture, "{0:F0} {1:F0}", 640 + 25.71 * x, 360 + 25.71 * z);
        }

        private static Dictionary<int, double[]> Balls(string screen)
        {
            var balls = new Dictionary<int, double[]>();
            // Only x and z are kept, keyed by ball id; the height is skipped.
            foreach (Match m in Regex.Matches(screen, @"ball (\d+) \((-?[\d.]+), -?[\d.]+, (-?[\d.]+)\)"))
                balls[int.Parse(m.Groups[1].Value)] = new[] { double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) };
            return balls;
        }

        private static double[] Aim(string screen)
        {
            // When no aim line is shown, the empty groups fail to parse and the test fails.
            Match m = Regex.Match(screen, @"aim \((-?[\d.]+), (-?[\d.]+)\)");
            return new[] { double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) };
        }

        private static bool IsTurnOf(string screen, string side)
        {
            // The current-turn sprite sits under the status of the side whose turn it is.
            return screen.Contains("sprite Anchor_TopCenter/player_status_" + side + "/sp_currentTurn");
        }

        /// <summary>Turns the cue by dragging a finger around the cue ball until its aim line points at (x, z).</summary>
        private static void TurnCueTowards(GameSession game, double x, double z)
        {
            // Up to eight sweeps; each is measured again because the cue turns less than the sweep
            // near a ball.
            for (int i = 0; i < 8; i++)
            {
                string screen = game.Show();
                double[] cue = Balls(screen)[0];
                double[] aim = Aim(screen);
                double have = Math.Atan2(aim[1] - cue[1], aim[0] - cue[0]);
                double want = Math.Atan2(z - cue[1], x - cue[0]);
                // This brings the difference into [-π, π] so the cue turns the short way. For
                // example, 3π/2 becomes -π/2.
                double turn = Math.IEEERemainder(want - have, 2 * Math.PI);
                if (Math.Abs(turn) < 0.002)
                    return;
                // a finger 6 units from the cue ball, swept by the missing angle (the game slows the cue down near a ball)
                double r = 6, from = have + Math.PI / 2;
                game.Do("touch " + Screen(cue[0] + r * Math.Cos(from), cue[1] + r * Math.Sin(from)) + " " + Screen(cue[0] + r * Math.Cos(from + turn), cue[1] + r * Math.Sin(from + turn)) + " 20", "wait 0.2");
            }
        }

        [Fact]
        public void TheTurnPassesAfterAMiss()
        {
            using (var game = StartVersus("btn_Offline_Practice"))
            {
                Assert.True(IsTurnOf(game.Show(), "left"), game.Log);

                // a soft break that only reaches the rack's apex ball: a break foul, the friend takes the table
                game.Do("touch " + Screen(11, 0), "drag bg_ball_arm 0 -150", "wait 8");
                Assert.True(IsTurnOf(game.Show(), "right"), game.Show());

                // the friend puts the cue ball in front of the rack and rolls it softly into the apex ball: no foul and
                // nothing potted, so the turn passes back
                double[] cue = Balls(game.Show())[0];
                // The cue ball in hand is moved to (8, 0), in front of the rack.
                game.Do("touch " + Screen(cue[0], cue[1]) + " " + Screen(8, 0) + " 20", "wait 0.5", "drag bg_ball_arm 0 -60", "wait 4");
                string screen = game.Show();
                Assert.True(IsTurnOf(screen, "left"), screen);
                Assert.Contains("Player 1's turn", screen);
                Assert.DoesNotContain("Foul", screen);
                // All 16 balls are still on the table, so nothing was potted.
                Assert.Equal(16, Balls(screen).Count);
            }
        }

        [Fact]
        public void AFoulGivesTheOtherPlayerTheCueBallInHand()
        {
            using (var game = StartVersus("btn_Offline_Practice"))
            {
                // the turn clock (30 s in the global table) runs out: a foul
                game.Do("wait 31");
                string screen = game.Show();
                Assert.Contains("label tips/label: Foul: time is up.\nPlayer 2's turn", screen);
                Assert.True(IsTurnOf(screen, "right"), screen);

                // ball in hand: the cue ball follows the finger but stays inside the table's placement box
                game.Do("touch " + Screen(-11, 0) + " " + Screen(-5, 20) + " 20", "wait 0.5");
                double[] cue = Balls(game.Show())[0];
                Assert.Equal(-5, cue[0], 1);
                Assert.Equal(9.5, cue[1], 1);
            }
        }

        /// <summary>A spot for the cue ball behind a ball on a clear straight line into a pocket, or null.</summary>
        private static double[] SpotBehind(Dictionary<int, double[]> balls, int id)
        {
            double[] target = balls[id];
            // The pocket centres: corners at (±19.6, ±9.6) and the middle pockets at (0, ±10.3).
            double[][] pockets = { new[] { -19.6, 9.6 }, new[] { 0, 10.3 }, new[] { 19.6, 9.6 }, new[] { -19.6, -9.6 }, new[] { 0, -10.3 }, new[] { 19.6, -9.6 } };
            foreach (double[] pocket in pockets)
            {
                double dx = pocket[0] - target[0], dz = pocket[1] - target[1], length = Math.Sqrt(dx * dx + dz * dz);
                double ux = dx / length, uz = dz / length;
                // The spots tried are 6, 7 and 8 units behind the ball, on the line from the
                // pocket through it.
                for (double back = 6; back <= 8; back += 1)
                {
                    var spot = new[] { target[0] - ux * back, target[1] - uz * back };
                    // Spots past |x| 19 or |z| 9 are not on the cloth.
                    if (Math.Abs(spot[0]) > 19 || Math.Abs(spot[1]) > 9)
                        continue;
                    bool clear = true;
                    foreach (var ball in balls)
                    {
                        if (ball.Key == 0 || ball.Key == id)
                            continue;
                        // distance of the ball from the line spot -> pocket
                        double t = Math.Max(-back, Math.Min(length, (ball.Value[0] - target[0]) * ux + (ball.Value[1] - target[1]) * uz));
                        double px = target[0] + ux * t - ball.Value[0], pz = target[1] + uz * t - ball.Value[1];
                        clear &= Math.Sqrt(px * px + pz * pz) > 1.2;
                    }
                    if (clear)
                        return spot;
                }
            }
            // No pocket has a clear line from any tried spot.
            return null;
        }

        [Fact]
        public void PottingTheBlackEarlyLosesTheGame()
        {
            using (var game = StartVersus("btn_Offline_Practice"))
            {
                // Player 1 lets the clock run out; Player 2, with the cue ball in hand, smashes the rack open
                game.Do("wait 31", "touch " + Screen(11, 0), "drag bg_ball_arm 0 -300", "wait 10");
                // whoever is at the table lets the clock run out: the other player has the cue ball in hand
                game.Do("wait 31");
                string screen = game.Show();
                // The shooter is read before the shot; the winner must be the other side.
                bool leftShoots = IsTurnOf(screen, "left");
                var balls = Balls(screen);
                double[] spot = SpotBehind(balls, 8);
                Assert.True(spot != null, "the black is still boxed in:\n" + screen);

                // the black goes down long before its turn
                game.Do("touch " + Screen(balls[0][0], balls[0][1]) + " " + Screen(spot[0], spot[1]) + " 20", "wait 0.5");
                TurnCueTowards(game, balls[8][0], balls[8][1]);
                game.Do("drag bg_ball_arm 0 -150", "wait 8");
                screen = game.Show();
                Assert.Contains("window GameWinMultiWindow", screen);
                Assert.DoesNotContain("ball 8 ", screen);
                Assert.Contains("sprite holder/role_" + (leftShoots ? 2 : 1) + "/sp_winner", screen);
                Assert.DoesNotContain("sprite holder/role_" + (leftShoots ? 1 : 2) + "/sp_winner", screen);
            }
        }

        [Fact]
        public void TheComputerShootsOnItsTurn()
        {
            using (var game = StartVersus("btn_Practice_with_AI"))
            {
                // Player 1's soft shot does not reach the rack: a foul, the computer has the cue ball in hand
                game.Do("drag bg_ball_arm 0 -45", "wait 4");
                string screen = game.Show();
                Assert.True(IsTurnOf(screen, "right"), screen);
                Assert.Contains("Computer's turn", screen);
                var before = Balls(screen);

                // nobody touches anything: the computer places the cue ball, aims and shoots
                game.Do("wait 10");
                screen = game.Show();
                var after = Balls(screen);
                // The computer acted if a ball went down or the cue ball moved.
                Assert.True(after.Count < 16 || after[0][0] != before[0][0] || after[0][1] != before[0][1], screen);
                // a clean shot that pots nothing: no foul in the tip, and the turn comes back
                Assert.Contains("label tips/label: \nPlayer 1's turn", screen);
            }
        }

        /// <summary>Puts the cue ball in hand behind the first ball of those wanted that goes straight into a pocket, and pots it.</summary>
        private static int PotFromHand(GameSession game, Func<int, bool> wanted)
        {
            var balls = Balls(game.Show());
            // First throws when no wanted ball has a clear spot. Balls are tried in the
            // dictionary's key order.
            int id = balls.Keys.First(k => k != 0 && wanted(k) && SpotBehind(balls, k) != null);
            double[] spot = SpotBehind(balls, id);
            game.Do("touch " + Screen(balls[0][0], balls[0][1]) + " " + Screen(spot[0], spot[1]) + " 20", "wait 0.5");
            TurnCueTowards(game, balls[id][0], balls[id][1]);
            game.Do("drag bg_ball_arm 0 -250", "wait 8");
            return id;
        }

        [Fact]
        public void PottingABallOfOnesOwnGroupKeepsTheTurn()
        {
            using (var game = StartVersus("btn_Offline_Practice"))
            {
                // a break that opens the rack; Player 2 only nudges the cue ball (a foul) and Player 1 pots a ball from hand: the groups are set
                TurnCueTowards(game, 11, 0);
                game.Do("drag bg_ball_arm 0 -300", "wait 10", "drag bg_ball_arm 0 -10", "wait 3");
                // The first potted ball sets Player 1's group; the black is never chosen.
                int first = PotFromHand(game, k => k != 8);
                // both nudge the cue ball; Player 1 pots another ball of the same group from hand
                game.Do("drag bg_ball_arm 0 -10", "wait 3", "drag bg_ball_arm 0 -10", "wait 3");
                // Ids above 8 form one group and 1-7 the other, so this picks a ball from the
                // first one's group.
                int second = PotFromHand(game, k => k != 8 && (k > 8) == (first > 8));
                string screen = game.Show();
                Assert.True(IsTurnOf(screen, "left"), screen);
                Assert.DoesNotContain("Foul", screen);
                Assert.DoesNotContain("ball " + second + " ", screen);
            }
        }

        [Fact]
        public void TheComputerWithStripesWinsOnTheBlack()
        {
            using (var game = StartVersus("btn_Practice_with_AI"))
            {
                // Player 1 breaks too softly and later only nudges the cue ball: each time a foul, and the computer plays from hand
                game.Do("drag bg_ball_arm 0 -45", "wait 4");
                string screen = game.Show();
                // At most 40 rounds: on Player 1's turn the cue ball is only nudged, on the
                // computer's turn the test waits.
                for (int i = 0; i < 40 && !screen.Contains("window GameWinMultiWindow"); i++)
                {
                    game.Do(IsTurnOf(screen, "left") ? "drag bg_ball_arm 0 -10" : "wait 1", "wait 3");
                    screen = game.Show();
                }
                // the computer took the stripes, cleared them and potted the black last
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Balls(screen).Keys.OrderBy(k => k));
                Assert.Contains("window GameWinMultiWindow", screen);
                Assert.Contains("sprite holder/role_2/sp_winner", screen);
                Assert.DoesNotContain("sprite holder/role_1/sp_winner", screen);
            }
        }
    }
}
