using Xunit;

namespace Tests
{
    public class EngineSmokeTests
    {
        [Fact]
        public void MenuSceneLoads()
        {
            Game.Start("0");
            Game.Run(1);
            Assert.Contains("Main Camera", Game.Do("show"));
        }
    }
}
