/*
 * Checks the two path helpers by reflection over their public static GET_Path methods. The
 * application paths start under the per-user app folder and move under a folder named after the
 * device serial once InitialiseDirectoryPath runs. The device paths use fixed drive letters, and
 * their folder paths end in a slash.
 */
using System.Reflection;
using PelteNia.Helpers;
using Xunit;

namespace PelteNia.Tests
{
    /// <summary>
    /// AppData is static so the static constructor can point the environment at it before any test
    /// touches the handler.
    /// </summary>
    public class ApplicationPathHandlerTests : IDisposable
    {
        static readonly string AppData = Path.Combine(Path.GetTempPath(), "peltenia-tests-" + Guid.NewGuid().ToString("N"));

        // Set before the handler's static paths are first read, so nothing is written to the real profile;
        // the folder must exist, else ApplicationData reads as "".
        static ApplicationPathHandlerTests()
        {
            Directory.CreateDirectory(AppData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
        }

        public void Dispose() => Directory.Delete(AppData, true);

        /// <summary>
        /// Invokes each public static method whose name starts with the prefix and collects the
        /// returned strings; the calls pass no arguments.
        /// </summary>
        static string[] Get(string prefix) => typeof(Helper_ApplicationPathHandler).GetMethods(BindingFlags.Public | BindingFlags.Static)
            .Where(m => m.Name.StartsWith(prefix)).Select(m => (string)m.Invoke(null, null)).ToArray();

        /// <summary>
        /// Calls one parameterless GET_Path_ method by its name suffix.
        /// </summary>
        static string Call(string name) => (string)typeof(Helper_ApplicationPathHandler).GetMethod("GET_Path_" + name).Invoke(null, null);

        [Fact]
        public void Folders_StartUnderTheAppFolder_ThenMoveUnderTheDeviceSerialAndAreCreated()
        {
            // Confirms the environment variable redirected ApplicationData into the temp folder.
            Assert.StartsWith(AppData, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            string root = Path.Combine(AppData, "GardaTra\\BRINOBEX");
            // Before initialising, every roaming path lies under the app folder.
            Assert.All(Get("GET_Path_AppRoaming"), p => Assert.StartsWith(root, p));
            Assert.Equal(Path.Combine(AppContext.BaseDirectory, "Firmware"), Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName());

            // After this call the same getters return paths under the serial subfolder, and the
            // folders exist on disk.
            Helper_ApplicationPathHandler.InitialiseDirectoryPath("SN42");

            string device = root + "\\SN42";
            Assert.Equal(device, Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderName());
            Assert.All(Get("GET_Path_AppRoaming"), p => Assert.StartsWith(device, p));
            foreach (var name in typeof(Helper_ApplicationPathHandler).GetMethods().Select(m => m.Name)
                         .Where(n => n.StartsWith("GET_Path_AppRoaming") && n.EndsWith("FolderName")))
            {
                // Strips GET_Path_ and the final Name, e.g. GET_Path_AppRoamingTempFolderName
                // gives AppRoamingTempFolder. Its Path form must equal its Name form plus a
                // backslash.
                string folder = name.Substring("GET_Path_".Length, name.Length - "GET_Path_".Length - "Name".Length);
                Assert.Equal(Call(folder + "Name") + "\\", Call(folder + "Path"));
            }
            Assert.Equal(device + "\\BRINOBEX.cfg", Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName());
            Assert.Equal(device + "\\SlavesConfiguration\\slavesConfiguration.zip", Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName());
            // These five folders must have been created by InitialiseDirectoryPath.
            foreach (var dir in new[] { "AppRoamingFolderPath", "AppRoamingSlaveFolderPath", "AppRoamingSlavesConfigurationFolderPath", "AppRoamingTempFolderPath", "AppRoamingResourcesFolderPath" })
                Assert.True(Directory.Exists(Call(dir)), dir);
        }
    }

    public class FirmwarePathHandlerTests
    {
        [Fact]
        public void DevicePaths_FolderPathsEndInSlash_AndFilesLieInTheirFolders()
        {
            // Keys drop the GET_Path_ prefix, e.g. SchedulerFolderPath.
            var all = typeof(Helper_FirmwarePathHandler).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .ToDictionary(m => m.Name.Substring("GET_Path_".Length), m => (string)m.Invoke(null, null));
            // name[..^4] drops Name, so SchedulerFolderName is paired with SchedulerFolderPath,
            // which must add a forward slash.
            foreach (var name in all.Keys.Where(k => k.EndsWith("FolderName")))
                Assert.Equal(all[name] + "/", all[name[..^4] + "Path"]);
            // The SD card is drive A:, and every other device path is on D:.
            Assert.Equal("A:/", all["SDCardFolderPath"]);
            Assert.All(all.Where(kv => kv.Key != "SDCardFolderName" && kv.Key != "SDCardFolderPath"), kv => Assert.StartsWith("D:/", kv.Value));
            // Each file path must begin with its folder's path.
            Assert.StartsWith(all["AccessorySlavesConfigurationFolderPath"], all["AccessoryZippedSlavesConfigurationFilePathAndName"]);
            foreach (var file in new[] { "SchedulerTaskListFilePathAndName", "SchedulerTaskGroupListFilePathAndName", "SchedulerDayGroupListFilePathAndName", "SchedulerZippedUIConfigurationFilePathAndName" })
                Assert.StartsWith(all["SchedulerFolderPath"], all[file]);
            Assert.StartsWith(all["DaylightSavingsFolderPath"], all["DaylightSavingsFilePathAndName"]);
            Assert.StartsWith(all["MetadataFolderPath"], all["MetadataFilePathAndName"]);
            Assert.Equal("D:/BRINOBEX.CFG", all["Z624FilePathAndName"]);
        }
    }
}
