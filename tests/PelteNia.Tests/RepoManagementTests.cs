/*
 * Exercises RepoManagement's two rewrite helpers against real files in a temporary folder. Each
 * call returns an empty string on success or an "ERROR:" message on failure. Assertions read the
 * result back through the program's own JSON converters.
 */
using PelteNia.Helpers;
using PelteNia.Repository;
using Xunit;

namespace PelteNia.Tests
{
    // The slave.cfg / version.json rewrites behind swapping two wallpanels and sending their folders.
    public class RepoManagementTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own uniquely named
        /// root. The trailing separator lets paths be built by plain concatenation.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "peltenia-repo-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        /// <summary>
        /// The GTA12345 folder must exist before version.json can be written inside it; Dispose
        /// then deletes the whole tree.
        /// </summary>
        public RepoManagementTests() => Directory.CreateDirectory(root + "GTA12345");

        public void Dispose() => Directory.Delete(root, true);

        // As the program builds it; on Linux the name holds a literal backslash.
        string VersionJson => root + "GTA12345\\version.json";

        [Fact]
        public void SwappedPanel_SlaveCfgTakesTheBusAndSlotOfItsNewSlot_KeepingTheRest()
        {
            string cfg = root + "slave.cfg";
            // The JSON is followed by NUL padding; the rewrite must drop it, which the last assert
            // checks.
            File.WriteAllText(cfg, "{\"address\":\"GTA12345\",\"model\":\"NSNN1234GTA12345\",\"fw_ver_major\":1,\"fw_ver_minor\":2,\"fw_ver_build\":3,\"cfg_ver\":4,\"tx_switch\":false,\"bus\":0,\"slot\":1}\0\0\0");

            Assert.Equal("", RepoManagement.Helper_RewriteSlaveCfg(cfg, "C3"));

            var s = Helper_AccessoryFunctionHelpers.Helper_SlaveCfg_ConvertJSONStringToObject(File.ReadAllText(cfg));
            // Slot "C3" becomes bus 2 (zero-based third letter) and slot 3, replacing bus 0 and
            // slot 1.
            Assert.Equal((2, 3), (s.bus, s.slot));
            Assert.Equal(("GTA12345", "NSNN1234GTA12345", 1, 2, 3, 4, false), (s.address, s.model, s.fw_ver_major, s.fw_ver_minor, s.fw_ver_build, s.cfg_ver, s.tx_switch));
            Assert.DoesNotContain('\0', File.ReadAllText(cfg));
        }

        [Theory]
        [InlineData(true, "NSNN1234GTA99999")]
        [InlineData(false, "NSNN1234GTA12345")]
        public void VersionJson_TakesTheSlotIndex_AndAPlaceholderTheSerialOfItsFolder(bool realPanel, string serial)
        {
            File.WriteAllText(VersionJson, "{\"ModelName\":\"WP4S\",\"SerialNumber\":\"NSNN1234GTA99999\",\"WallpanelIndex\":\"A1\"}\0");

            // With a real panel the file's own serial NSNN1234GTA99999 is kept; otherwise it
            // becomes "NSNN1234" plus the folder name, GTA12345.
            Assert.Equal("", RepoManagement.Helper_RewriteVersionJson(root, "GTA12345", "D4", realPanel));

            var v = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(File.ReadAllText(VersionJson));
            Assert.Equal(("D4", serial, "WP4S"), (v.WallpanelIndex, v.SerialNumber, v.ModelName));
        }

        [Fact]
        public void MissingOrBrokenFile_ReturnsAnErrorAndLeavesTheFile()
        {
            // A missing file gives an error rather than throwing.
            Assert.StartsWith("ERROR: Could not update slave.cfg", RepoManagement.Helper_RewriteSlaveCfg(root + "none.cfg", "A1"));
            File.WriteAllText(VersionJson, "{\"WallpanelIndex\":");
            Assert.StartsWith("ERROR: Could not update version.json", RepoManagement.Helper_RewriteVersionJson(root, "GTA12345", "A1", true));
            // Truncated JSON fails to parse, and the file is left byte-for-byte unchanged.
            Assert.Equal("{\"WallpanelIndex\":", File.ReadAllText(VersionJson));
        }
    }
}
