/*
 * Tests of the start sequence and the lobby. A fresh game shows the enter window briefly and then
 * the lobby, and the back key goes through a quit dialog. Energy spent on a level regenerates over
 * time across a restart. Saved values are checked in game.Save, which stays empty until the game
 * quits.
 */
using Xunit;

namespace BallCue3D.Tests
{
    public class LobbyTests
    {
        [Fact]
        public void TheStartShowsTheEnterWindowAndReachesTheLobbyWithTheStartingCoinsAndFullEnergy()
        {
            using (var game = GameSession.Start())
            {
                // Half a second in the enter window still shows; the lobby appears by five
                // seconds.
                game.Do("wait 0.5");
                Assert.Contains("window EnterWindow", game.Show());

                game.Do("wait 4.5");
                string screen = game.Show();
                Assert.Contains("window LobbyWindow", screen);
                Assert.Contains("label Anchor_TopRight/CoinBar/label_coin: 500", screen);
                Assert.Contains("label Anchor_TopLeft/player_info/bg_name/label_name: Player 1", screen);
                // The red dot on Arcade shows with full energy; it is absent at 4 and returns once
                // the fifth is back.
                Assert.Contains("sprite Options/bg_Arcade/redpoint", screen);
            }
        }

        [Fact]
        public void TheBackKeyAsksToQuit_CancelStays_OkQuitsAndSaves()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "key Escape", "wait 1");
                Assert.Contains("label bg/label_content: Do you want to quit the game?", game.Show());

                game.Do("click btn_cancel", "wait 1");
                string screen = game.Show();
                Assert.DoesNotContain("GenericMessageBoxWindow", screen);
                Assert.Contains("window LobbyWindow", screen);
                // Cancelling writes nothing, so Save is still empty.
                Assert.Equal("", game.Save);

                game.Do("key Escape", "wait 1", "click btn_ok");
                Assert.DoesNotContain("window LobbyWindow", game.Show());
                // mPlayerHealth holds the coin count, 500 here.
                Assert.Contains("\"mPlayerHealth\":500", game.Save);
                Assert.Contains("\"mPlayerEnergy\":5", game.Save);
            }
        }

        [Fact]
        public void SpentEnergyComesBackOverTimeAndStopsAtTheMaximum()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5");
                // Starts level 10001 directly; the call returns true and spends one energy.
                Assert.True((bool)game.CallStatic("Game.GameHelper", "StartLevel", 10001, 1, true));
                game.Do("quit");
                Assert.Contains("\"mPlayerEnergy\":4", game.Save);
                game.Restart();
                game.Do("wait 5");
                Assert.DoesNotContain("redpoint", game.Show());
                // Five minutes of game time restores the missing energy up to the maximum of 5,
                // after which mNextEnergyTime is 0.
                game.Do("wait 300");
                Assert.Contains("sprite Options/bg_Arcade/redpoint", game.Show());
                game.Do("quit");
                Assert.Contains("\"mPlayerEnergy\":5,\"mNextEnergyTime\":0", game.Save);
            }
        }
    }
}
