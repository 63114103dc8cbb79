/*
 * Builds a small source tree in a temp folder, with one file already present at the target. It
 * copies the tree with Helper_CopyDirectory and checks that files at every depth arrive with the
 * source content.
 */
using Xunit;

namespace PelteNia.Tests
{
    // Export copies the slaves folder into the folder it zips.
    public class MainWindowHelperTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance keeps runs apart; Dispose removes it recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "peltenia-copy-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void CopyDirectory_CopiesEveryFileOfEveryFolder_ReplacingFilesAlreadyThere()
        {
            string src = Path.Combine(dir, "slaves"), dst = Path.Combine(dir, "temp", "slaves");
            Directory.CreateDirectory(Path.Combine(src, "GTA12345", "sub"));
            File.WriteAllText(Path.Combine(src, "top.txt"), "top");
            File.WriteAllText(Path.Combine(src, "GTA12345", "btn1.json"), "new");
            File.WriteAllText(Path.Combine(src, "GTA12345", "sub", "deep.txt"), "deep");
            // The target already holds btn1.json with other content, to show the copy replaces it
            // instead of failing or keeping it.
            Directory.CreateDirectory(Path.Combine(dst, "GTA12345"));
            File.WriteAllText(Path.Combine(dst, "GTA12345", "btn1.json"), "old");

            // The target's GTA12345 folder exists, but sub does not, so the copy must create
            // nested folders itself.
            MainWindowHelper.Helper_CopyDirectory(src, dst);

            Assert.Equal("top", File.ReadAllText(Path.Combine(dst, "top.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "GTA12345", "btn1.json")));
            Assert.Equal("deep", File.ReadAllText(Path.Combine(dst, "GTA12345", "sub", "deep.txt")));
        }
    }
}
