/*
 * Tests of the coin shop, energy bought with coins, free coins and the rating request. Purchases
 * go through the SDK, which fails them unless NextPurchasePaid is set first. Balances are read
 * from the coin and energy bars and, after quitting, from the save. Energy tests start from a save
 * with level 10001 passed, so Arcade opens the level list with its energy add button. The rating
 * test wins level 8 and checks the request is made only once.
 */
using System.Linq;
using Xunit;

namespace BallCue3D.Tests
{
    public class ShopTests
    {
        /// <summary>A save with level 10001 passed (so Arcade opens the level list) and the given coins.</summary>
        private static string SaveWithLevelPassed(int coins)
        {
            // Three stars on level 10001, plus the given coin balance.
            return GameSession.DataWithSave(new[] { (10001, 3) }, coins: coins);
        }

        [Fact]
        public void AnUnpaidPurchaseShowsThePurchaseFailedBox()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "click btn_add_coin", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window BuyCoinWindow"), game.Log);
                // item_1 costs $49.99 and grants 15000 coins when paid.
                Assert.Contains("label GoodsItems/item_1/label_price: $49.99", screen);

                // Without NextPurchasePaid the SDK reports the purchase unpaid, and coins stay at
                // 500.
                game.Do("click item_1/btn_buy", "wait 1");
                screen = game.Show();
                Assert.Contains("[SDK] purchase gameeightball_product6: not paid", game.Log);
                Assert.Contains("window GenericMessageBoxWindow", screen);
                Assert.Contains("label bg/label_content: Purchase failed.", screen);
                Assert.Contains("label Anchor_TopRight/CoinBar/label_coin: 500", screen);
            }
        }

        [Fact]
        public void APaidPurchaseAddsThePacksCoins()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "click btn_add_coin", "wait 1");
                // Set after the shop is open and before the buy, so this purchase succeeds.
                game.CallStatic("SDKManager", "NextPurchasePaid", true);
                game.Do("click item_1/btn_buy", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window GetCoinWindow"), game.Log);
                Assert.Contains("label bg/label_count: [FFEB04FF]+15000[-]", screen);
                Assert.Contains("label bg/label_title: Purchase Complete", screen);
                // 500 + 15000 = 15500.
                Assert.Contains("label Anchor_TopRight/CoinBar/label_coin: 15500", screen);
                Assert.DoesNotContain("window GenericMessageBoxWindow", screen);
            }
        }

        [Fact]
        public void EnergyIsBoughtWithCoins()
        {
            using (var game = GameSession.Start(SaveWithLevelPassed(500)))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 1", "click btn_add_energy", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window BuyEnergyWindow"), game.Log);
                // 5 energy costs 200 coins.
                Assert.Contains("label bg/Items/Item_left/btn_buy_CostCoin/Label: 200", screen);

                game.Do("click btn_buy_CostCoin", "wait 1");
                screen = game.Show();
                Assert.Contains("window GetCoinWindow", screen);
                Assert.Contains("label bg/label_count: [FFEB04FF]+5[-]", screen);
                // Bought energy stacks above the maximum, so 5 + 5 shows 10/5; coins drop by 500 -
                // 200 = 300.
                Assert.Contains("label Anchor_TopRight/AssetBars/EnergyBar/label_energy: 10/5", screen);
                Assert.Contains("label Anchor_TopRight/AssetBars/CoinBar/label_coin: 300", screen);
            }
        }

        [Fact]
        public void TooFewCoinsForEnergyOpensTheCoinShop()
        {
            using (var game = GameSession.Start(SaveWithLevelPassed(100)))
            {
                // 100 coins is below the 200 price, so the coin shop opens and neither balance
                // changes.
                game.Do("wait 5", "click btn_Arcade", "wait 1", "click btn_add_energy", "wait 1", "click btn_buy_CostCoin", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window BuyCoinWindow"), game.Log);
                Assert.DoesNotContain("window GetCoinWindow", screen);
                Assert.Contains("label Anchor_TopRight/AssetBars/EnergyBar/label_energy: 5/5", screen);
                Assert.Contains("label Anchor_TopRight/CoinBar/label_coin: 100", screen);
            }
        }

        [Fact]
        public void FreeCoinsAddCoinsThatAreSaved_AndStartTheCooldown()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 5", "click btn_freecoins", "wait 1");
                string screen = game.Show();
                Assert.True(screen.Contains("window GetCoinWindow"), game.Log);
                // Free coins add 50: 500 + 50 = 550.
                Assert.Contains("label bg/label_count: [FFEB04FF]+50[-]", screen);
                Assert.Contains("label Anchor_TopRight/CoinBar/label_coin: 550", screen);

                game.Do("click btn_ok", "wait 1");
                screen = game.Show();
                // The cooldown counts down from five minutes, so a moment later it reads 04:5x.
                Assert.Matches("label Options/btn_freecoins/label_free_coin_cooling/Label: in 04:5\\d", screen);
                Assert.DoesNotContain("label_free_coin_ready", screen);

                // After 300 seconds the button is ready again.
                game.Do("wait 300");
                Assert.Contains("label Options/btn_freecoins/label_free_coin_ready: Free Coins", game.Show());
                game.Do("quit");
                // Coins are saved under mPlayerHealth.
                Assert.Contains("\"mPlayerHealth\":550", game.Save);
            }
        }

        [Fact]
        public void PassingLevel8AsksOnceForARating()
        {
            // levels 1-7 passed; level 8: ball 1 by the bottom-right pocket, the black by the top-right one
            string data = GameSession.DataWithSave(Enumerable.Range(10001, 7).Select(id => (id, 3)));
            using (var game = GameSession.Start(data))
            {
                game.Do("wait 5", "click btn_Arcade", "wait 2");
                // Opening the list before level 8 is passed asks for nothing.
                Assert.DoesNotContain("window CommentRemindWindow", game.Show());
                game.CallStatic("Game.GameHelper", "StartLevel", 10008, 1, true);
                game.Do("wait 3");
                // Two pots win level 8: ball 1 first, then the black.
                LevelEndTests.Pot(game, 1, 19.8f, -9.8f, 130);
                LevelEndTests.Pot(game, 8, 19.8f, 9.8f, 215);
                Assert.Contains("window GameWinWindow", game.Show());

                // Escape leaves the win screen for the list, where the rating request now shows.
                game.Do("key Escape", "wait 4");
                string screen = game.Show();
                Assert.Contains("window LevelListWindow", screen);
                Assert.Contains("window CommentRemindWindow", screen);
                // No leads to the e-mail panel, whose OK sends feedback through the SDK.
                game.Do("click btn_no", "wait 1");
                Assert.Contains("sprite panel_email/bg", game.Show());
                game.Do("click btn_ok", "wait 1");
                Assert.Contains("[SDK] e-mail to support@ballcue3d.example", game.Log);

                // On a second trip from the lobby into Arcade there is no second request.
                game.Do("key Escape", "wait 3", "click btn_Arcade", "wait 2");
                screen = game.Show();
                Assert.Contains("window LevelListWindow", screen);
                Assert.DoesNotContain("window CommentRemindWindow", screen);
            }
        }
    }
}
