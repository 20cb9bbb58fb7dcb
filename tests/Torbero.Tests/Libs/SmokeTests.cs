using Xunit;

namespace Torbero.Tests.Libs
{
    public class SmokeTests
    {
        [Fact]
        public void Placeholder() => Assert.True(true);
    }
}
