using Xunit;

namespace IxreLix.Tests
{
    public class HostTests
    {
        [Fact]
        public void TheHostStartsIntoItsFirstSceneAndAnswersShowAndQuit()
        {
            using (GameRun run = GameRun.Start(onlyStart: true))
            {
                Assert.Contains("scene " + Host.GameHost.FirstScene, run.Do("show"));
                Assert.Contains("no active object at Nowhere", run.Do("click Nowhere"));
                Assert.False(run.Host.Execute("quit"));
            }
        }
    }
}
