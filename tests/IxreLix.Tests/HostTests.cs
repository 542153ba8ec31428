using System.IO;
using Host;
using Xunit;

namespace IxreLix.Tests
{
    public class HostTests
    {
        [Fact]
        public void TheHostStartsIntoItsFirstSceneAndAnswersShowAndQuit()
        {
            Game.Reset();
            StringWriter output = new StringWriter();
            GameHost host = new GameHost(output);
            host.Start();

            Assert.True(host.Execute("show"));
            Assert.Contains("scene " + GameHost.FirstScene, output.ToString());
            Assert.True(host.Execute("click Nowhere"));
            Assert.Contains("no active object at Nowhere", output.ToString());
            Assert.False(host.Execute("quit"));
        }
    }
}
