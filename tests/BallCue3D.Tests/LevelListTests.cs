/*
 * End-to-end tests of the arcade level list, driven through GameSession. Each test starts the game
 * from a prepared save, waits for the lobby and enters Arcade with scripted clicks and touches. It
 * then checks the text dump from Show, the log and the written save. SaveWithNinePassed builds the
 * common starting save. The touch constants pick items by fixed screen point, so which level an
 * item opens depends on the page shown. AssertBallsOfLevel checks table positions against the
 * level data in the test output, and saves are read only after a quit command.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BallCue3D.Tests
{
    public class LevelListTests
    {
        // The level list shows 8 levels a page in 2 rows of 4 (UI cells 230 x 240 around (0, -30));
        // on a 1280 x 720 screen these are the screen points of a page's items.
        private const string FirstItemTopRow = "touch 295 445";
        /// <summary>
        /// On page 2 of the nine-passed save this is level 10, the newest open level; columns step
        /// 230 pixels in x from 295.
        /// </summary>
        private const string SecondItemTopRow = "touch 525 445";
        /// <summary>
        /// On page 2 this is level 11, which lies past the newest open level and so is locked.
        /// </summary>
        private const string ThirdItemTopRow = "touch 755 445";
        /// <summary>
        /// On page 1 the bottom row holds levels 5 to 8, so this point opens level 5.
        /// </summary>
        private const string FirstItemBottomRow = "touch 295 215";

        /// <summary>A save with levels 10001-10009 passed.</summary>
        private static string SaveWithNinePassed(int energy, string continueLevel = null)
        {
            // Stars per level are 2 for levels 2 and 9, 1 for level 3 and 3 for the rest. Page 1
            // (levels 1-8) totals 3+2+1+3+3+3+3+3 = 21 of 24, and page 2 holds only level 9's 2,
            // which are the counts the first test expects.
            var passed = Enumerable.Range(1, 9).Select(i => (10000 + i, i == 2 || i == 9 ? 2 : i == 3 ? 1 : 3));
            // continueLevel, when given, is the saved state of a level left part-way; energy sets
            // the starting energy.
            return GameSession.DataWithSave(passed, energy: energy, continueLevel: continueLevel);
        }

        /// <summary>The balls of a level as level.json places them, in the form `show` prints.</summary>
        private static void AssertBallsOfLevel(int levelId, string screen)
        {
            // Reads level.json from the StreamingAssets copy in the test output directory.
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data", "level.json"));
            // First throws when no level has this id, which fails the test.
            JToken level = JArray.Parse(json).First(l => (int)l["id"] == levelId);
            foreach (JToken ball in level["balls"])
            {
                // Invariant F2 gives the two-decimal, dot-separated form the dump uses, e.g. -5
                // becomes -5.00.
                string x = ((float)ball["posX"]).ToString("F2", CultureInfo.InvariantCulture);
                string z = ((float)ball["posZ"]).ToString("F2", CultureInfo.InvariantCulture);
                // Only x and z are pinned; the height is matched as any number.
                Assert.Matches(@"ball " + (int)ball["ballId"] + @" \(" + x + @", [-\d.]+, " + z + @"\)", screen);
            }
        }

        [Fact]
        public void TheListOpensOnTheNewestPage_PagesForwardAndBack_AndGoesBackToTheLobby()
        {
            // Energy 5 is the full amount, so the bar reads 5/5.
            using (var game = GameSession.Start(SaveWithNinePassed(5)))
            {
                // Five seconds covers the start screen before the lobby; Arcade then opens the
                // list because levels are passed.
                game.Do("wait 5", "click btn_Arcade", "wait 2");
                string screen = game.Show();
                // The newest open level is 10, which falls on page 2; the log is the failure
                // message, showing why the list did not open.
                Assert.True(screen.Contains("label Anchor_TopCenter/title/Label: Page 2"), game.Log);
                Assert.Contains("label Anchor_TopCenter/title/stars/Label: 2/24", screen);
                Assert.Contains("window LevelListProp", screen);
                Assert.Contains("label Anchor_TopRight/AssetBars/EnergyBar/label_energy: 5/5", screen);

                // Page 1 has no earlier page, so the previous button is hidden and a
                // jump-to-newest button appears on the right.
                game.Do("click btn_pre_page", "wait 2");
                screen = game.Show();
                Assert.Contains("label Anchor_TopCenter/title/Label: Page 1", screen);
                Assert.Contains("label Anchor_TopCenter/title/stars/Label: 21/24", screen);
                Assert.Contains("btn_goto_newest_right", screen);
                Assert.DoesNotContain("btn_pre_page", screen);

                // The view moved with the page: its first item is now level 1.
                game.Do(FirstItemTopRow, "wait 1");
                // The touch point is fixed on screen, so opening level 1 here shows the view
                // scrolled with the page.
                Assert.Contains("label bg/label_title: Level 1", game.Show());
                game.Do("click btn_close", "wait 1");

                // Jumping to the newest page returns to page 2, and one step on is page 3 with no
                // stars; it is the last page here, so its next button is gone.
                game.Do("click btn_goto_newest_right", "wait 2", "click btn_next_page", "wait 2");
                screen = game.Show();
                Assert.Contains("label Anchor_TopCenter/title/Label: Page 3", screen);
                Assert.Contains("label Anchor_TopCenter/title/stars/Label: 0/24", screen);
                Assert.Contains("btn_goto_newest_left", screen);
                Assert.DoesNotContain("btn_next_page", screen);

                // Back closes the list and returns to the lobby.
                game.Do("click btn_back", "wait 1");
                screen = game.Show();
                Assert.Contains("window LobbyWindow", screen);
                Assert.DoesNotContain("window LevelListWindow", screen);
            }
        }

        [Fact]
        public void PastTheNewestOpenLevel_ItemsAreLocked_AndTheLastPagesLockShowsItsTip()
        {
            using (var game = GameSession.Start(SaveWithNinePassed(5)))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 2");
                // Level 11 lies past the newest open level 10.
                game.Do(ThirdItemTopRow, "wait 1");
                // Touching a locked item opens no detail window.
                Assert.DoesNotContain("LevelDetailWindow", game.Show());

                // Page 3 shows a lock in place of a next button, and clicking the lock explains
                // how to unlock.
                game.Do("click btn_next_page", "wait 2", "click next_page_lock", "wait 1");
                Assert.Contains("label tips/label: Pass the levels on this page to unlock the next page.", game.Show());
            }
        }

        [Fact]
        public void ALevelsDetailShowsItsShotOrTimeConditionAndItsTargets()
        {
            using (var game = GameSession.Start(SaveWithNinePassed(5)))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 2", SecondItemTopRow, "wait 1");
                string screen = game.Show();
                // Level 10 counts shots: the condition gives its limit of 7 and the target line
                // its 5 balls.
                Assert.Contains("label bg/label_title: Level 10", screen);
                Assert.Contains("label bg/label_description: Pass with the fewest shots!", screen);
                Assert.Contains("label bg/sp_condition/label_condition: Finish in [00FF00FF][b]7[/b][-] shots", screen);
                Assert.Contains("label bg/sp_target/label_target: Pot [00FF00FF][b]5[/b][-] target balls", screen);

                // Back on page 1, the first bottom item is level 5, a time-limited level.
                game.Do("click btn_close", "wait 1", "click btn_pre_page", "wait 2", FirstItemBottomRow, "wait 1");
                screen = game.Show();
                Assert.Contains("label bg/label_title: Level 5", screen);
                Assert.Contains("label bg/label_description: Finish within the time limit!", screen);
                Assert.Contains("label bg/sp_condition/label_condition: Time limit: [00FF00FF][b]01:40[/b][-]", screen);
            }
        }

        [Fact]
        public void PlaySpendsOneEnergyAndEntersTheLevelWithItsBalls()
        {
            using (var game = GameSession.Start(SaveWithNinePassed(5)))
            {
                // Plays level 10 from its detail window; three seconds lets the table load.
                game.Do("wait 5", "click btn_Arcade", "wait 2", SecondItemTopRow, "wait 1", "click btn_play", "wait 3");
                string screen = game.Show();
                Assert.True(screen.Contains("window GamePlaySingleWindow"), game.Log);
                // The log line carries the id of the level the game entered.
                Assert.Contains("进入关卡：levelId = 10010", game.Log);
                AssertBallsOfLevel(10010, screen);
                // quit makes the game write its save, from which the spent energy is read: 5 - 1 =
                // 4.
                game.Do("quit");
                Assert.Contains("\"mPlayerEnergy\":4", game.Save);
            }
        }

        [Fact]
        public void WithNoEnergyPlayAsksToBuy_AndOkOpensBuyEnergy()
        {
            // Starting with zero energy, so play has nothing to spend.
            using (var game = GameSession.Start(SaveWithNinePassed(0)))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 2", SecondItemTopRow, "wait 1", "click btn_play", "wait 1");
                Assert.Contains("label bg/label_content: Not enough energy. Get more?", game.Show());

                // OK opens the energy shop over the list, and the log shows no level was entered.
                game.Do("click btn_ok", "wait 1");
                string screen = game.Show();
                Assert.Contains("window BuyEnergyWindow", screen);
                Assert.Contains("window LevelListWindow", screen);
                Assert.DoesNotContain("进入关卡", game.Log);
            }
        }

        [Fact]
        public void ALevelLeftPartWayIsOfferedOnTheNextVisit_AndContinuesWithoutEnergy()
        {
            using (var game = GameSession.Start(SaveWithNinePassed(5)))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 2", SecondItemTopRow, "wait 1", "click btn_play", "wait 3");
                // Escape and then the quit button leave the level part-way.
                game.Do("key Escape", "wait 1", "click Bg_Quit/btn_quit", "wait 3");
                // Leaving returns to the level list without asking.
                Assert.DoesNotContain("unfinished level", game.Show());

                // The offer appears only when Arcade is entered again from the lobby.
                game.Do("click btn_back", "wait 1", "click btn_Arcade", "wait 1");
                Assert.Contains("label bg/label_content: You have an unfinished level. Continue it?", game.Show());

                // Accepting reloads level 10 with its balls where level.json placed them, since no
                // shot was taken.
                game.Do("click btn_ok", "wait 3");
                string screen = game.Show();
                Assert.True(screen.Contains("window GamePlaySingleWindow"), game.Log);
                AssertBallsOfLevel(10010, screen);
                game.Do("quit");
                // Energy is 4, not 3: only the first play spent energy, and resuming clears the
                // continue flag.
                Assert.Contains("\"mPlayerEnergy\":4", game.Save);
                Assert.Contains("\"IsExistContinueLv\":false", game.Save);
            }
        }

        [Fact]
        public void ASavedLevelContinuesAfterARestartInTheStateItWasLeft()
        {
            // A saved level 10 with three balls left and CueNumber 4, which the shot counter
            // shows.
            string left = "{\"id\":10010,\"balls\":[{\"ballId\":0,\"ballType\":0,\"posX\":-5.0,\"posZ\":2.0},"
                + "{\"ballId\":1,\"ballType\":1,\"posX\":6.0,\"posZ\":-3.0},{\"ballId\":8,\"ballType\":2,\"posX\":12.0,\"posZ\":1.5}],"
                + "\"CueRound\":3,\"Cuetime\":0,\"CueNumber\":4,\"CueScore\":300}";
            using (var game = GameSession.Start(SaveWithNinePassed(5, left)))
            {
                // With a level saved, Arcade asks at once, and OK resumes it.
                game.Do("wait 5", "click btn_Arcade", "wait 1", "click btn_ok", "wait 3");
                string screen = game.Show();
                Assert.True(screen.Contains("window GamePlaySingleWindow"), game.Log);
                Assert.Matches(@"ball 0 \(-5\.00, [-\d.]+, 2\.00\)", screen);
                Assert.Matches(@"ball 1 \(6\.00, [-\d.]+, -3\.00\)", screen);
                Assert.Matches(@"ball 8 \(12\.00, [-\d.]+, 1\.50\)", screen);
                // Balls missing from the saved state, such as ball 2, are not placed.
                Assert.DoesNotContain("ball 2 ", screen);
                Assert.Contains("label_time_cue: 4", screen);
                game.Do("quit");
                // Resuming spends no energy, so it stays at 5.
                Assert.Contains("\"mPlayerEnergy\":5", game.Save);
            }
        }

        [Fact]
        public void WithNothingPassedArcadeEntersTheFirstLevelForFree()
        {
            // No save is given, so this is a fresh player.
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "click btn_Arcade", "wait 3");
                string screen = game.Show();
                // With nothing passed the list is skipped and level 10001 starts directly.
                Assert.DoesNotContain("window LevelListWindow", screen);
                Assert.Contains("进入关卡：levelId = 10001", game.Log);
                AssertBallsOfLevel(10001, screen);
                game.Do("quit");
                // The first level costs no energy.
                Assert.Contains("\"mPlayerEnergy\":5", game.Save);
            }
        }
    }
}
