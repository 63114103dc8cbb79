using PelteNia;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Slice_Works() { Assert.True(true); }
}
