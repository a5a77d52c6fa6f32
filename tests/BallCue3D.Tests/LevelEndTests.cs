/*
 * Plays level 1 and a few later levels through GameSession and reads the results back from the
 * show command's text. Section cuts out the indented lines under one header, and Window, Label,
 * Balls and LevelItem narrow that down to a window, a label's value, the ball lines or one item of
 * the level list. Pot aims like a player: it taps the ball and corrects the ruler in a feedback
 * loop on AimError until the aim line meets the ghost ball, then shoots. The tests chain command
 * lists such as Miss and then check the shots-left label, the coin and energy bars, the stars and
 * which windows are open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BallCue3D.Tests
{
    /// <summary>
    /// Around a level in play (level 1: the cue ball and the black on its line to the bottom-right pocket):
    /// menu, undo, win, lose, relive and the progress that the level list shows.
    /// </summary>
    public class LevelEndTests
    {
        // the first entry into level 1 from the lobby is free
        private static readonly string[] EnterLevel1 = { "wait 5", "click btn_Arcade", "wait 4" };

        // a soft shot straight ahead: nothing is potted, one shot is lost
        private static readonly string[] Miss = { "drag Anchor_Right/bg_ball_arm 0 -60 10", "wait 6" };

        // the aim points inside the bottom corner pockets
        private const float PocketX = 19.8f, BottomPocketZ = -9.8f;

        /// <summary>
        /// Captures a ball's id and its x and z, skipping the middle coordinate, from lines such as
        /// "ball 8 (x, y, z)".
        /// </summary>
        private static readonly Regex BallLine = new Regex(@"ball (\d+) \(([-\d.]+), [-\d.]+, ([-\d.]+)\)");
        /// <summary>
        /// Captures the two coordinates of the aim point; AimError treats them as x and z on the
        /// table.
        /// </summary>
        private static readonly Regex AimLine = new Regex(@"aim \(([-\d.]+), ([-\d.]+)\)");

        private static Dictionary<int, (float x, float z)> BallsOnTable(string balls)
        {
            // ToDictionary throws if two lines share a ball id.
            return BallLine.Matches(balls).ToDictionary(m => int.Parse(m.Groups[1].Value),
                m => (float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>How far (radians) the aim line points beside the ghost ball that sends the ball into the pocket.</summary>
        private static double AimError(GameSession game, (float x, float z) ghost)
        {
            // Reads the cue ball (id 0) and the aim point from one show, so both belong to the
            // same frame.
            string balls = Balls(game);
            var cue = BallsOnTable(balls)[0];
            var aim = AimLine.Match(balls);
            Assert.True(aim.Success, "no aim line");
            double ax = double.Parse(aim.Groups[1].Value, CultureInfo.InvariantCulture), az = double.Parse(aim.Groups[2].Value, CultureInfo.InvariantCulture);
            // The angle from the cue ball to the aim point minus the angle to the ghost ball;
            // positive and negative tell which way the cue has to turn.
            double error = Math.Atan2(az - cue.z, ax - cue.x) - Math.Atan2(ghost.z - cue.z, ghost.x - cue.x);
            // Wraps the difference into [-π, π]: 3.1 - (-3.1) = 6.2 becomes 6.2 - 2π ≈ -0.083, a
            // small turn rather than nearly a full one.
            return Math.IEEERemainder(error, 2 * Math.PI);
        }

        /// <summary>
        /// As a player pots a ball: taps it (the cue turns to it), turns the cue with the ruler until the aim line's
        /// ghost ball sits where the ball is hit towards the pocket, and shoots with the power bar.
        /// </summary>
        internal static void Pot(GameSession game, int ballId, float pocketX, float pocketZ, int power)
        {
            // Throws KeyNotFoundException if ballId is not on the table.
            var ball = BallsOnTable(Balls(game))[ballId];
            // the top-down table camera shows 28 table units over the 720 screen pixels
            float scale = 720f / 28f;
            // E.g. a ball at (2, -1) is tapped at 640 + 51.4 and 360 - 25.7, printed as "touch 691
            // 334".
            game.Do(string.Format(CultureInfo.InvariantCulture, "touch {0:F0} {1:F0}", 640 + ball.x * scale, 360 + ball.z * scale), "wait 0.5");

            // The ghost ball lies one table unit behind the ball, on the far side from the pocket.
            // E.g. ball (10, -5) and pocket (19.8, -9.8) give dx 9.8, dz -4.8 and a length of
            // about 10.91, so the ghost is at about (9.10, -4.56).
            double dx = pocketX - ball.x, dz = pocketZ - ball.z, length = Math.Sqrt(dx * dx + dz * dz);
            var ghost = ((float)(ball.x - dx / length), (float)(ball.z - dz / length));
            double error = AimError(game, ghost), perPixel = 0;
            // Stops after 8 ruler drags, or once the aim is within 0.002 radians.
            for (int i = 0; i < 8 && Math.Abs(error) > 0.002; i++)
            {
                // The first drag is a 20-pixel probe, because the radians per pixel are not known
                // yet. Later drags are -error / perPixel, kept within ±150 pixels. E.g. a probe
                // that takes the error from 0.1 to 0.06 gives perPixel = -0.002, so the next drag
                // is round(-0.06 / -0.002) = 30 pixels.
                int pixels = perPixel == 0 ? 20 : (int)Math.Round(Math.Clamp(-error / perPixel, -150, 150));
                // A step that rounds to zero pixels could not change the aim, so the loop ends.
                if (pixels == 0)
                    break;
                game.Do("drag Anchor_Left/ruler/ruler_clip_range/bg_ruler 0 " + pixels + " 10", "wait 0.3");
                double next = AimError(game, ghost);
                // A drag that did not move the aim keeps the earlier rate, or leaves it at 0,
                // which makes the next drag another 20-pixel probe; this also avoids dividing by a
                // zero change.
                if (next != error)
                    perPixel = (next - error) / pixels;
                error = next;
            }
            // The power bar is dragged down by power pixels, and 10 seconds let the shot finish
            // before anything is read.
            game.Do("drag Anchor_Right/bg_ball_arm 0 -" + power + " 10", "wait 10");
        }

        private static void WinLevel1(GameSession game)
        {
            // Sends the black to the bottom-right pocket (positive x) with a 215-pixel pull.
            Pot(game, 8, PocketX, BottomPocketZ, 215);
        }

        private static string[] Times(int n, string[] commands)
        {
            // Repeats a whole command list n times in order; e.g. Times(3, Miss) gives six
            // commands.
            return Enumerable.Repeat(commands, n).SelectMany(c => c).ToArray();
        }

        /// <summary>The lines that the show command prints for one window (or for "balls").</summary>
        private static string Section(string show, string header)
        {
            // Splits the show text into lines and strips any carriage returns, so the header
            // comparison also works with CRLF output.
            var lines = show.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            int start = lines.FindIndex(l => l == header);
            // A null result means the header is not shown at all; the tests use it to check that a
            // window is closed.
            if (start < 0)
                return null;
            // The body is the run of lines indented by two spaces that follows the header, up to
            // the first line without that indent; a header with no body gives "".
            var body = lines.Skip(start + 1).TakeWhile(l => l.StartsWith("  "));
            return string.Join("\n", body);
        }

        private static string Window(string show, string window)
        {
            return Section(show, "window " + window);
        }

        private static string Label(string show, string window, string path)
        {
            // A missing window is treated as empty text, so the lookup below fails and the result
            // is null.
            var section = Window(show, window) ?? "";
            // Regex.Escape makes the path match literally; the value is the rest of the line after
            // "label path: ".
            var match = Regex.Match(section, "label " + Regex.Escape(path) + ": (.*)");
            return match.Success ? match.Groups[1].Value : null;
        }

        private static string Balls(GameSession game)
        {
            return Section(game.Show(), "balls");
        }

        /// <summary>The lines of one level's item in the level list (level n, counted from 1).</summary>
        private static string LevelItem(string show, int level)
        {
            var lines = (Window(show, "LevelListWindow") ?? "").Split('\n').ToList();
            // The item starts at the line ending with its title; EndsWith keeps "title: 11" from
            // matching level 1.
            int title = lines.FindIndex(l => l.EndsWith("sp_ball/title: " + level));
            Assert.True(title >= 0, "level " + level + " is not in the list");
            // Looks only after this item's title, so the item can only end at a later entry.
            int next = lines.FindIndex(title + 1, l => l.EndsWith("sp_ball/title: " + (level + 1)));
            // With no next item, the item runs to the end of the window's lines.
            int end = next < 0 ? lines.Count : next - 1; // the next item's ball sprite comes just before its title
            return string.Join("\n", lines.GetRange(title, end - title));
        }

        private static int Stars(string levelItem)
        {
            // Counts the star sprites listed in the item; the tests read this count as the level's
            // stars.
            return Regex.Matches(levelItem, "stars/star_\\d").Count;
        }

        [Fact]
        public void MenuPausesTheTableAndPlayOnResumes()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                // The menu is opened right after the shot, so the balls are paused while still
                // rolling.
                game.Do("drag Anchor_Right/bg_ball_arm 0 -200 10", "click btn_menu", "wait 0.5");
                Assert.NotNull(Window(game.Show(), "GameMenuWindow"));
                string paused = Balls(game);
                game.Do("wait 3");
                // An unchanged ball section after 3 seconds shows that the table stays frozen
                // while the menu is open.
                Assert.Equal(paused, Balls(game));

                game.Do("click bg/switch_music", "wait 0.2");
                Assert.Contains("sprite bg/switch_music/off", Window(game.Show(), "GameMenuWindow"));
                Assert.Contains("music is off", game.Log);

                game.Do("click btn_playon", "wait 3");
                string show = game.Show();
                Assert.Null(Window(show, "GameMenuWindow"));
                // The balls differ once play resumes, which shows that the paused shot carries on.
                Assert.NotEqual(paused, Section(show, "balls"));
            }
        }

        [Fact]
        public void ResetAsksAndRestartsTheLevelForOneEnergy()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                string start = Balls(game);
                game.Do(Miss);
                // One miss takes the shots left from 4 to 3.
                Assert.Equal("3", Label(game.Show(), "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                game.Do("click btn_menu", "wait 1", "click btn_reset", "wait 1");
                string asked = game.Show();
                Assert.Null(Window(asked, "GameMenuWindow"));
                Assert.Contains("Bg_Reset/btn_playon", Window(asked, "Quit_or_Reset_RemindWindow"));

                // In the reset dialog, Bg_Reset/btn_quit is the button that confirms the reset.
                game.Do("click Bg_Reset/btn_quit", "wait 4");
                string show = game.Show();
                Assert.Equal("4", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));
                // The cue ball is back at its start position.
                Assert.Contains("ball 0 (-3.00, 0.50, -1.50)", Section(show, "balls"));
                // Only the ball lines are compared, so other lines in the section, such as the aim
                // line, may differ.
                Assert.Equal(start.Split('\n').Where(l => l.Contains("ball ")), Section(show, "balls").Split('\n').Where(l => l.Contains("ball ")));

                game.Do("click btn_menu", "wait 1", "click btn_quit", "wait 1", "click Bg_Quit/btn_quit", "wait 4");
                // Energy shows 4/5: the reset spent one, since entering level 1 the first time was
                // free.
                Assert.Equal("4/5", Label(game.Show(), "LevelListProp", "Anchor_TopRight/AssetBars/EnergyBar/label_energy"));
            }
        }

        [Fact]
        public void LeavingAsksFirstAndGoesToTheLevelList()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                game.Do("click btn_menu", "wait 1", "click btn_quit", "wait 1");
                Assert.Contains("Bg_Quit/btn_quit", Window(game.Show(), "Quit_or_Reset_RemindWindow"));

                // keep playing: back to the table, which runs again
                game.Do("click Bg_Quit/btn_playon", "wait 1");
                Assert.Null(Window(game.Show(), "Quit_or_Reset_RemindWindow"));
                string before = Balls(game);
                game.Do(Miss);
                Assert.NotEqual(before, Balls(game));

                // the back key asks the same, and leaving shows the level list
                game.Do("key Escape", "wait 1");
                Assert.NotNull(Window(game.Show(), "Quit_or_Reset_RemindWindow"));
                game.Do("click Bg_Quit/btn_quit", "wait 4");
                string show = game.Show();
                Assert.Null(Window(show, "GamePlaySingleWindow"));
                Assert.NotNull(Window(show, "LevelListWindow"));
            }
        }

        [Fact]
        public void UndoSpendsCoinsAndPutsBallsAndShotsBack()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                string start = Balls(game);
                // There is no undo button before the first shot.
                Assert.DoesNotContain("btn_back_to_LastRount", Window(game.Show(), "GamePlaySingleWindow"));

                game.Do(Miss);
                string show = game.Show();
                Assert.NotEqual(start, Section(show, "balls"));
                Assert.Equal("3", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                game.Do("click btn_back_to_LastRount", "wait 1");
                Assert.Equal("50", Label(game.Show(), "GoBackToLastRoundWindow", "bg/btn_ok/label_coin_cost"));
                game.Do("click btn_ok", "wait 2");
                show = game.Show();
                Assert.Equal("4", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));
                // After the undo the balls are back exactly where they started.
                Assert.Equal(start.Split('\n').Where(l => l.Contains("ball ")), Section(show, "balls").Split('\n').Where(l => l.Contains("ball ")));

                game.Do("click btn_menu", "wait 1", "click btn_quit", "wait 1", "click Bg_Quit/btn_quit", "wait 4");
                // 450 is the starting coins less one 50-coin undo.
                Assert.Equal("450", Label(game.Show(), "LevelListProp", "Anchor_TopRight/AssetBars/CoinBar/label_coin"));
            }
        }

        [Fact]
        public void UndoWithTooFewCoinsOpensTheCoinShop()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                // 500 coins pay for ten undos of 50
                for (int i = 0; i < 10; i++)
                    game.Do(Miss.Concat(new[] { "click btn_back_to_LastRount", "wait 1", "click btn_ok", "wait 2" }).ToArray());
                // Each of the ten cycles undid its miss, so the shots are back at 4.
                Assert.Equal("4", Label(game.Show(), "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                game.Do(Miss);
                game.Do("click btn_back_to_LastRount", "wait 1", "click btn_ok", "wait 1");
                string show = game.Show();
                // The eleventh undo, with no coins left, opens the coin shop instead of undoing.
                Assert.NotNull(Window(show, "BuyCoinWindow"));
                // The shot is not given back: 3 remain.
                Assert.Equal("3", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));
            }
        }

        [Fact]
        public void WinShowsStarsAndTheLevelListKeepsThemAfterARestart()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                WinLevel1(game);
                string won = Window(game.Show(), "GameWinWindow");
                Assert.NotNull(won);
                Assert.Equal(3, Regex.Matches(won, "sprite bg/stars/star_\\d/sp_star").Count);
                Assert.Contains("[00FF00FF]4100[-]", won);
                // The win asks the ad layer for an interstitial, and its log line says that
                // nothing was shown.
                Assert.Contains("[CytarenSdk] interstitial ad (nothing shown)", game.Log);

                // next: the detail of level 2
                game.Do("click btn_next", "wait 2");
                Assert.Equal("Level 2", Label(game.Show(), "LevelDetailWindow", "bg/label_title"));
                game.Do("click bg/btn_close", "wait 4");
                string list = game.Show();
                // Level 1 keeps its 3 stars, level 2 is open and level 3 is still locked.
                Assert.Equal(3, Stars(LevelItem(list, 1)));
                Assert.DoesNotContain("mask_lock", LevelItem(list, 2));
                Assert.Contains("mask_lock", LevelItem(list, 3));
                game.Do("quit");
                // The same checks after Restart show that the save holds this progress.
                game.Restart();
                game.Do("wait 5", "click btn_Arcade", "wait 2");
                list = game.Show();
                Assert.Equal(3, Stars(LevelItem(list, 1)));
                Assert.DoesNotContain("mask_lock", LevelItem(list, 2));

                // a worse win (three shots wasted, which leave the cue ball by the right cushion: the black goes into the
                // bottom-left pocket; two stars) does not lower the record; the back key leaves the win window
                game.Do("touch 295 445", "wait 1", "click btn_play", "wait 4");
                game.Do(Times(3, Miss));
                // After the misses the black is potted into the bottom-left pocket (-PocketX) with
                // a harder 300-pixel pull.
                Pot(game, 8, -PocketX, BottomPocketZ, 300);
                Assert.Equal(2, Regex.Matches(Window(game.Show(), "GameWinWindow"), "sprite bg/stars/star_\\d/sp_star").Count);
                game.Do("key Escape", "wait 4");
                list = game.Show();
                Assert.Null(Window(list, "GameWinWindow"));
                // The 2-star win leaves the recorded 3 stars as they were.
                Assert.Equal(3, Stars(LevelItem(list, 1)));
                Assert.DoesNotContain("mask_lock", LevelItem(list, 2));
            }
        }

        [Fact]
        public void ATimedLevelRelivesWithTheTimeThatTheWindowPromised()
        {
            // levels 1-7 passed: level 8 (two minutes) is the last item of the level list's first page
            using (var game = GameSession.Start(GameSession.DataWithSave(Enumerable.Range(10001, 7).Select(id => (id, 3)))))
            {
                // 125 seconds run past the level's two minutes, so the level is lost on time.
                game.Do("wait 5", "click btn_Arcade", "wait 2", "touch 985 215", "wait 1", "click btn_play", "wait 125");
                Assert.Equal("+[00FF00FF]00:30[-]", Label(game.Show(), "GameLoseReliveWindow", "bg/label_relive_reward"));

                game.Do("click btn_watch", "wait 2");
                // 00:28 is the promised 30 seconds less the 2-second wait after watching.
                Assert.Equal("00:28", Label(game.Show(), "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));
            }
        }

        [Fact]
        public void LoseRelivesOnceByVideoOrWithCoins_ThenTryAgainOrLeave()
        {
            using (var game = GameSession.Start())
            {
                game.Do(EnterLevel1);
                // Four misses use up all four shots of level 1.
                game.Do(Times(4, Miss));
                game.Do("wait 2");
                string show = game.Show();
                // The relive offers one more shot, for a video or for 100 coins.
                Assert.Equal("+[00FF00FF]1[-]", Label(show, "GameLoseReliveWindow", "bg/label_relive_reward"));
                Assert.Equal("100", Label(show, "GameLoseReliveWindow", "bg/btn_cost_coin/Label"));

                // the video relives with the shot that the window promised
                game.Do("click btn_watch", "wait 2");
                show = game.Show();
                Assert.Null(Window(show, "GameLoseReliveWindow"));
                Assert.Equal("1", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                // a second loss: no relive any more
                game.Do(Miss);
                game.Do("wait 2");
                show = game.Show();
                Assert.Null(Window(show, "GameLoseReliveWindow"));
                // The second loss opens GameLoseWindow at once, with its cost of one energy.
                Assert.Equal("-1", Label(show, "GameLoseWindow", "bg/sp_energy_cost/label_energy_cost"));

                game.Do("click btn_ok", "wait 2");
                show = game.Show();
                Assert.Equal("Level 1", Label(show, "GameLoseTryAgainWindow", "bg/label_title"));
                // Energy still shows 5/5 before trying again; the new try is what spends it.
                Assert.Equal("5/5", Label(show, "GameLoseTryAgainWindow", "Anchor_TopRight/AssetBars/EnergyBar/label_energy"));

                game.Do("click btn_try_again", "wait 4");
                show = game.Show();
                Assert.Null(Window(show, "GameLoseTryAgainWindow"));
                Assert.Equal("4", Label(show, "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                // the try costs one energy; this time the relive is paid with coins
                game.Do(Times(4, Miss));
                game.Do("wait 2", "click btn_cost_coin", "wait 2");
                // The coin relive gives back one shot, the same as the video.
                Assert.Equal("1", Label(game.Show(), "GamePlaySingleWindow", "Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue"));

                // playing again after the relive: the back key asks to leave
                game.Do("key Escape", "wait 1");
                Assert.NotNull(Window(game.Show(), "Quit_or_Reset_RemindWindow"));
                game.Do("click Bg_Quit/btn_playon", "wait 1");

                // lost again: the back key leaves through the lose windows to the level list
                game.Do(Miss);
                // After this loss the back key closes the lose window and brings up
                // GameLoseTryAgainWindow.
                game.Do("wait 2", "key Escape", "wait 1");
                Assert.NotNull(Window(game.Show(), "GameLoseTryAgainWindow"));
                game.Do("key Escape", "wait 4");
                show = game.Show();
                Assert.Null(Window(show, "GamePlaySingleWindow"));
                Assert.NotNull(Window(show, "LevelListWindow"));
                // 400 coins: the starting coins less the 100-coin relive.
                Assert.Equal("400", Label(show, "LevelListProp", "Anchor_TopRight/AssetBars/CoinBar/label_coin"));
                // 4/5 energy: one spent on the second try.
                Assert.Equal("4/5", Label(show, "LevelListProp", "Anchor_TopRight/AssetBars/EnergyBar/label_energy"));
            }
        }
    }
}
