using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using PelteNia.Helpers;
using PelteNia.Repository;
using Xunit;

// The slave folders lie under Helper_ApplicationPathHandler's shared paths, which ApplicationPathHandlerTests
// sets up and removes: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelteNia.Tests
{
    // The default slave folder written when an offline wallpanel of a model is added to a slot.
    public class WallpanelHandlerTests
    {
        readonly string name = "T" + Guid.NewGuid().ToString("N")[..7];

        // Points ApplicationData at ApplicationPathHandlerTests' temporary folder before the handler's paths are first read;
        // the folders written there are removed when the run ends.
        static WallpanelHandlerTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ApplicationPathHandlerTests).TypeHandle);
            string appData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (Directory.Exists(appData)) Directory.Delete(appData, true); };
        }

        // Generators build the folder either as <slaves path> + name or as Combine(<device path>, "slaves\\" + name): one folder on Windows.
        string Read(string file) => File.ReadAllText(new[]
        {
            Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + name + "\\" + file,
            Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + name) + "\\" + file
        }.First(File.Exists));

        const string Encoder = "btn1 btn2 btn3 btn4 btnenc led1 led2 led3 led4 led_mute led_bg enc";
        const string FourButtons = "btn1 btn2 btn3 btn4 led1 led2 led3 led4";

        [Theory]
        [InlineData(RemoteControlEnumType.WP10, "btn1 btn2 btn3 btn4 btn5 btn6 btn7 btn8 btn9 btn10 led1 led2 led3 led4 led5 led6")]
        [InlineData(RemoteControlEnumType.WP4R, Encoder)]
        [InlineData(RemoteControlEnumType.WPVOL, Encoder)]
        [InlineData(RemoteControlEnumType.WP4R_EU, Encoder)]
        [InlineData(RemoteControlEnumType.WPVOL_EU, Encoder)]
        [InlineData(RemoteControlEnumType.Z624PS, "btn1 btn2 btn3 btn4 led1 led2 led3 led4 busyled chimeled")]
        [InlineData(RemoteControlEnumType.WP4S, FourButtons)]
        [InlineData(RemoteControlEnumType.WP4S_EU, FourButtons)]
        [InlineData(RemoteControlEnumType.WP4M, FourButtons)]
        [InlineData(RemoteControlEnumType.WP4M_EU, FourButtons)]
        public void OfflinePanel_GetsItsModelsFilesForTheSlot_AndAPlaceholderSerial(RemoteControlEnumType model, string files)
        {
            Assert.Equal("", Helper_WallpanelHandler.Helper_GenerateDefaultSlaveFolder(model, name, WallpanelZoneXEnum.C2));

            var version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(Read("version.json"));
            Assert.Equal((model.ToString(), "C2", "NSNN1234" + name), (version.ModelName, version.WallpanelIndex, version.SerialNumber));

            var buttons = files.Split(' ').Where(f => f.StartsWith("btn")).ToArray();
            for (int i = 0; i < buttons.Length; i++)
            {
                var btn = (JObject)JObject.Parse(Read(buttons[i] + ".json"))["Btn"];
                Assert.Equal(i + 1, (int)btn["BtnNum"]);
                // Only the paging station keeps its zone mask (button n pages zone n); the others leave it out.
                Assert.Equal(model == RemoteControlEnumType.Z624PS ? 1 << i : null, (int?)btn["Zones"]);
            }
            foreach (var led in files.Split(' ').Where(f => f.Contains("led")))
                Assert.True(Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(Read(led + ".json")).Led.LedNum > 0, led);
            if (files.Contains("enc"))
                Assert.Contains("vol up", Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(Read("enc.json")).Encoder.CommandRight);
        }
    }
}
