/*
 * Checks the firmware-to-UI compatibility table. Both columns must ascend, each firmware version
 * must appear once, and the table must run from firmware 0.31.0 to 1.3.0. The last row must carry
 * this program's own version.
 */
using PelteNia.Properties;
using Xunit;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Tests
{
    public class VersionControlTests
    {
        /// <summary>
        /// Only major.minor.build is kept, so entries compare with Version ordering and with the
        /// trimmed assembly version.
        /// </summary>
        static Version V(Version_Object o) => new Version(o.Major, o.Minor, o.Build);

        [Fact]
        public void CompatibilityTable_MapsEachFirmwareToOneUIVersion_NewestIsThisProgram()
        {
            var table = VersionControl.VersionControl_GenerateCompatibleVersionTable();
            var fw = table.Select(t => V(t.FirmwareVersion)).ToList();
            var ui = table.Select(t => V(t.UIVersion)).ToList();
            Assert.Equal(new Version(0, 31, 0), fw[0]);
            Assert.Equal(new Version(0, 0, 0), ui[0]);
            Assert.Equal(fw.OrderBy(v => v), fw);
            Assert.Equal(ui.OrderBy(v => v), ui);
            // A distinct count equal to the total means no firmware version appears twice.
            Assert.Equal(fw.Count, fw.Distinct().Count());
            // Slice serves only to locate the program's assembly.
            var program = typeof(Slice).Assembly.GetName().Version;
            Assert.Equal(new Version(program.Major, program.Minor, program.Build), ui[^1]);
            Assert.Equal(new Version(1, 3, 0), fw[^1]);
        }
    }
}
