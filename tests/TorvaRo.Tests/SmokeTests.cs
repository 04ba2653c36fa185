using Xunit;
namespace TorvaRo.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Width() { Assert.Equal(2548, TorvaRo.Scanner.Shared.getWidth(300)); }
    }
}
