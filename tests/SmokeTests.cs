using Xunit;

public unsafe class SmokeTests
{
    [Fact]
    public void StringRoundTrip()
    {
        std.cn* s = Heap.Str("hello, a string longer than fifteen");
        Assert.Equal("hello, a string longer than fifteen", Heap.Read(s));
    }
}
