using PelvaZo.Core.Extensions;
using Xunit;

namespace PelvaZo.Tests.Core
{
    public class StringExtensionsTests
    {
        [Theory]
        [InlineData("1", true)]
        [InlineData("65535", true)]
        [InlineData("0", false)]
        [InlineData("65536", false)]
        [InlineData("http", false)]
        public void IsValidPort_accepts_only_1_to_65535(string port, bool expected)
        {
            Assert.Equal(expected, port.IsValidPort());
        }
    }
}
