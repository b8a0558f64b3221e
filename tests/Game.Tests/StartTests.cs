using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void EngineObjectKeepsItsName()
        {
            var o = new UnityEngine.Object { name = "x" };
            Assert.Equal("x", o.name);
        }
    }
}
