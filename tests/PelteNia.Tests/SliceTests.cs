/*
 * Checks the Slices and CopySlice extensions on the bytes 1 to 10, with and without padding.
 */
using Xunit;

namespace PelteNia.Tests
{
    public class SliceTests
    {
        static readonly byte[] Ten = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();

        [Fact]
        public void Slices_SplitsIntoChunksWithAShortLastOne()
        {
            // Ten bytes in chunks of four give 4 + 4 + 2.
            var chunks = Ten.Slices(4).ToArray();
            Assert.Equal(3, chunks.Length);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, chunks[0]);
            Assert.Equal(new byte[] { 5, 6, 7, 8 }, chunks[1]);
            Assert.Equal(new byte[] { 9, 10 }, chunks[2]);
        }

        [Fact]
        public void Slices_PadToLengthFillsTheLastChunkWithDefaults()
        {
            var chunks = Ten.Slices(4, padToLength: true).ToArray();
            Assert.Equal(new byte[] { 9, 10, 0, 0 }, chunks[2]);
            // CopySlice(2, 3) copies three bytes starting at index 2. Enough bytes remain, so
            // padding adds nothing.
            Assert.Equal(new byte[] { 3, 4, 5 }, Ten.CopySlice(2, 3, padToLength: true));
        }
    }
}
