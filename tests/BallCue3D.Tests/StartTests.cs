using Xunit;

namespace BallCue3D.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameStartsOnTheEnterWindow()
        {
            using (var game = GameSession.Start())
            {
                game.Do("wait 0.5");
                Assert.Contains("window EnterWindow", game.Show());
            }
        }
    }
}
