/*
 * Serialises panel records with Newtonsoft.Json and pads them as a device download would. Each
 * convert helper must read every field back, keep defaults for absent keys, and turn unreadable
 * text into a default record instead of throwing.
 */
using Newtonsoft.Json;
using Xunit;
using static PelteNia.Repository.RepoConfig;
using H = PelteNia.Helpers.Helper_AccessoryFunctionHelpers;

namespace PelteNia.Tests
{
    // A wallpanel's files (btn*.json, led*.json, enc.json, version.json, slave.cfg) read back into the view.
    public class AccessoryFunctionHelpersTests
    {
        // Files fetched from the device by XMODEM come back padded with NULs.
        static string Padded(object o) => JsonConvert.SerializeObject(o) + "\0\0\0";

        [Fact]
        public void PanelFiles_ReadBackWhatTheViewWrote()
        {
            // StatusUsed and ObeyMasterOverride are false here, against their defaults of true, so
            // a field skipped on read would fail the check.
            var written = new Config_ButtonX { BtnNum = 3, Used = true, StatusUsed = false, Repeat = true, ObeyMasterOverride = false, RepeatDelay = 250, Zones = 5, Chime = 2, Filename = "hello.wav", Command = { "SEND_CMD \"a\"", "END" } };
            // The helper must parse the JSON despite the trailing NULs added by Padded.
            var b = H.Helper_Button_ConvertJSONStringToObject(Padded(new Config_Button { Btn = written })).Btn;
            Assert.Equal((3, true, false, true, false, 250, 5, 2, "hello.wav"), (b.BtnNum, b.Used, b.StatusUsed, b.Repeat, b.ObeyMasterOverride, b.RepeatDelay, b.Zones, b.Chime, b.Filename));
            // Command lines must come back in the same order.
            Assert.Equal(written.Command, b.Command);

            var l = H.Helper_Led_ConvertJSONStringToObject(Padded(new Config_Led { Led = new Config_LedX { LedNum = 6, StatusUsed = true, StatusRequest = "req", StatusProcess = "proc" } })).Led;
            Assert.Equal((6, true, "req", "proc"), (l.LedNum, l.StatusUsed, l.StatusRequest, l.StatusProcess));

            var e = H.Helper_Encoder_ConvertJSONStringToObject(Padded(new Config_Encoder { Encoder = new Config_EncoderX { Used = true, CommandLeft = "left", CommandRight = "right" } })).Encoder;
            Assert.Equal((true, "left", "right"), (e.Used, e.CommandLeft, e.CommandRight));
        }

        [Fact]
        public void VersionAndSlaveCfg_ReadEveryKeyTheProgramUses()
        {
            var v = H.Helper_Version_ConvertJSONStringToObject(Padded(new Config_Version { UIVersion = "1.2.0", DeviceName = "Hall", SerialNumber = "NSNN1234GTA12345", AppVersion = "1.0.4", Bootloader = "0.9.0", ModelName = "WP4S", WallpanelIndex = "B2", ConfigVersionNumber = 7 }));
            Assert.Equal(("1.2.0", "Hall", "NSNN1234GTA12345", "1.0.4", "0.9.0", "WP4S", "B2", 7), (v.UIVersion, v.DeviceName, v.SerialNumber, v.AppVersion, v.Bootloader, v.ModelName, v.WallpanelIndex, v.ConfigVersionNumber));

            // tx_switch false and protocol_version 2 are set against their defaults of true and 1,
            // so both are proven to be read.
            var s = H.Helper_SlaveCfg_ConvertJSONStringToObject(Padded(new Config_Slave { address = "GTA12345", model = "m", protocol_version = 2, fw_ver_major = 1, fw_ver_minor = 2, fw_ver_build = 3, cfg_ver = 4, tx_switch = false, bus = 3, slot = 4 }));
            Assert.Equal(("GTA12345", "m", 2, 1, 2, 3, 4, false, 3, 4), (s.address, s.model, s.protocol_version, s.fw_ver_major, s.fw_ver_minor, s.fw_ver_build, s.cfg_ver, s.tx_switch, s.bus, s.slot));
        }

        [Fact]
        public void MissingKeys_KeepTheirDefaults()
        {
            // Only BtnNum and Command are present, so the other fields keep their defaults: Used
            // false, StatusUsed true, ObeyMasterOverride true, Zones 0, empty Filename.
            var b = H.Helper_Button_ConvertJSONStringToObject("{\"Btn\":{\"BtnNum\":2,\"Command\":[\"x\"]}}").Btn;
            Assert.Equal((2, false, true, true, 0, ""), (b.BtnNum, b.Used, b.StatusUsed, b.ObeyMasterOverride, b.Zones, b.Filename));
            // A slave.cfg holding only bus keeps slot 0, protocol_version 1 and tx_switch true.
            var s = H.Helper_SlaveCfg_ConvertJSONStringToObject("{\"bus\":1}");
            Assert.Equal((1, 0, 1, true), (s.bus, s.slot, s.protocol_version, s.tx_switch));
            Assert.Equal("", H.Helper_Version_ConvertJSONStringToObject("{\"ModelName\":\"WP10\"}").WallpanelIndex);
        }

        [Fact]
        public void UnreadableFiles_GiveDefaultRecords()
        {
            // Empty text, non-JSON and an empty object all yield a non-null inner record with
            // BtnNum and LedNum -1 and an empty encoder command.
            foreach (string text in new[] { "", "not json", "{}" })
            {
                Assert.Equal(-1, H.Helper_Button_ConvertJSONStringToObject(text).Btn.BtnNum);
                Assert.Equal(-1, H.Helper_Led_ConvertJSONStringToObject(text).Led.LedNum);
                Assert.Equal("", H.Helper_Encoder_ConvertJSONStringToObject(text).Encoder.CommandLeft);
            }
            // The version and slave readers fall back to empty strings on text that is not JSON.
            Assert.Equal("", H.Helper_Version_ConvertJSONStringToObject("not json").SerialNumber);
            Assert.Equal("", H.Helper_SlaveCfg_ConvertJSONStringToObject("not json").address);
        }
    }
}
