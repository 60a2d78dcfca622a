using Xunit;

namespace VirtualTrade.Tests {
    public class MobileToolTests {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
