/*
 * Checks the default button, LED, encoder and version records each wallpanel model gets in a slot
 * from A1 to D4, or ZZ. Builders are reached through the Buttons lookup or called directly. The
 * slot's letter fixes both the zone bit and the output number in the generated SEND_CMD text, so a
 * C2 panel must carry mask 4 and address out3 and mixout3. An index past a model's last button or
 * LED must give a record numbered -1 with nothing set.
 */
using PelteNia.Repository;
using Xunit;
using static PelteNia.Repository.RepoConfig;
using D = PelteNia.Helpers.Helper_AccessoryDefaultConfig;
using Z = PelteNia.WallpanelZoneXEnum;

namespace PelteNia.Tests
{
    public class AccessoryDefaultConfigTests
    {
        /// <summary>
        /// Every slot except ZZ, which is checked on its own because it carries no zone.
        /// </summary>
        static readonly Z[] Slots = Enum.GetValues<Z>().Where(z => z != Z.ZZ).ToArray();

        // Zone group of a slot: A1-A4 give 0, ..., D1-D4 give 3.
        static int Group(Z z) => z.ToString()[0] - 'A';

        /// <summary>
        /// Maps an InlineData model name to its button builder so one test body covers all nine
        /// models; an unknown name throws at once instead of passing silently.
        /// </summary>
        static Func<int, Z, Config_Button> Buttons(string model) => model switch
        {
            "WP4R_WPVOL" => D.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX,
            "WP4R_WPVOL_Encoder" => D.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonEncoder,
            "WP10" => D.Helper_Z624GetDefaultConfig_WP10_ButtonX,
            "WP4S" => D.Helper_Z624GetDefaultConfig_WP4S_ButtonX,
            "WP4S_EU" => D.Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX,
            "WP4M" => D.Helper_Z624GetDefaultConfig_WP4M_ButtonX,
            "WP4M_EU" => D.Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX,
            "WP4R_EU_WPVOL_EU" => D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX,
            "WP4R_EU_WPVOL_EU_Encoder" => D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonEncoder,
            _ => throw new ArgumentException(model)
        };

        [Theory]
        [InlineData("WP4R_WPVOL")]
        [InlineData("WP4R_WPVOL_Encoder")]
        [InlineData("WP10")]
        [InlineData("WP4S")]
        [InlineData("WP4S_EU")]
        [InlineData("WP4M")]
        [InlineData("WP4M_EU")]
        [InlineData("WP4R_EU_WPVOL_EU")]
        [InlineData("WP4R_EU_WPVOL_EU_Encoder")]
        public void Buttons_CarryTheZoneMaskOfTheirSlot(string model)
        {
            var build = Buttons(model);
            // Worked case: slot C2 gives group 2, so its buttons carry zone mask 1 << 2 = 4. Only
            // button index 0 is checked per slot.
            foreach (var z in Slots)
                Assert.Equal(1 << Group(z), build(0, z).Btn.Zones);
            // ZZ lies outside the A to D groups, and its buttons carry mask 0.
            Assert.Equal(0, build(0, Z.ZZ).Btn.Zones);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WP4R_WPVOL_EveryPartAddressesTheSlotsOutput(bool eu)
        {
            foreach (var z in Slots)
            {
                // Output numbers are one-based: group 0 (the A slots) is out1 and group 3 (the D
                // slots) is out4.
                int o = Group(z) + 1;
                // Buttons and LEDs 0 to 3 are the four source selectors, numbered 1 to 4.
                for (int n = 0; n < 4; n++)
                {
                    // The eu flag picks the EU builders, which must produce the same command
                    // strings, so one loop checks both families.
                    var btn = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX(n, z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX(n, z);
                    var led = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX(n, z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX(n, z);
                    Assert.Equal(n + 1, btn.Btn.BtnNum);
                    Assert.True(btn.Btn.Used);
                    // Button n selects mixer input n + 3, so button 0 in an A slot selects
                    // mixout1in3. Assert.Single also requires the command list to hold just this
                    // one entry, command and END together.
                    Assert.Equal($"SEND_CMD \"set active mixout{o}in{n + 3} source true\"\nEND", Assert.Single(btn.Btn.Command));
                    Assert.Equal(n + 1, led.Led.LedNum);
                    // The LED with the same index polls the same source flag, so each LED follows
                    // its button's input.
                    Assert.Equal($"SEND_CMD \"get active mixout{o}in{n + 3} source\"\n", led.Led.StatusRequest);
                }
                // Index 4 is the encoder's push button, numbered 5. Its GREEN branch mutes the
                // zone output.
                var encBtn = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonEncoder(4, z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonEncoder(4, z);
                var enc = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_EncoderX(z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_EncoderX(z);
                var bg = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedBackgroundX(4, z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedBackgroundX(4, z);
                // Mute LED index 5 becomes LedNum 6, while the background LED at index 4 polls the
                // output volume.
                var mute = eu ? D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedMuteX(5, z) : D.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedMuteX(5, z);
                Assert.Equal(5, encBtn.Btn.BtnNum);
                Assert.Contains($"GREEN: SEND_CMD \"set active out{o} mute true\"", encBtn.Btn.Command[0]);
                Assert.Equal($"SEND_CMD \"set active out{o} vol down\",STR$(val)\n", enc.Encoder.CommandLeft);
                Assert.Equal($"SEND_CMD \"set active out{o} vol up\",STR$(val)\n", enc.Encoder.CommandRight);
                Assert.Equal($"SEND_CMD \"get active out{o} vol\"\n", bg.Led.StatusRequest);
                Assert.Equal($"SEND_CMD \"get active out{o} mute\"\n", mute.Led.StatusRequest);
                Assert.Equal(6, mute.Led.LedNum);
            }
        }

        /// <summary>
        /// On WP10 in slot C2 (out3), buttons 0 to 5 select mixer inputs 1 to 6. Buttons 6 and 7
        /// are unused, and 8 and 9 step the zone volume.
        /// </summary>
        [Fact]
        public void WP10_SixSourcesTwoBlanksAndVolumeStep()
        {
            for (int n = 0; n < 6; n++)
            {
                Assert.Equal($"SEND_CMD \"set active mixout3in{n + 1} source true\"\nEND", D.Helper_Z624GetDefaultConfig_WP10_ButtonX(n, Z.C2).Btn.Command[0]);
                Assert.Equal($"SEND_CMD \"get active mixout3in{n + 1} source\"\n", D.Helper_Z624GetDefaultConfig_WP10_LedX(n, Z.C2).Led.StatusRequest);
            }
            foreach (int n in new[] { 6, 7 })
            {
                var blank = D.Helper_Z624GetDefaultConfig_WP10_ButtonX(n, Z.C2).Btn;
                Assert.False(blank.Used);
                Assert.Equal(n + 1, blank.BtnNum);
                // A blank button keeps its number and holds one empty command string, unlike an
                // out-of-range index, whose list is empty.
                Assert.Equal("", Assert.Single(blank.Command));
            }
            // Button 8 steps the volume down and button 9 steps it up, by 3 each.
            Assert.Equal("SEND_CMD \"set active out3 vol down 3\"\n", D.Helper_Z624GetDefaultConfig_WP10_ButtonX(8, Z.C2).Btn.Command[0]);
            Assert.Equal("SEND_CMD \"set active out3 vol up 3\"\n", D.Helper_Z624GetDefaultConfig_WP10_ButtonX(9, Z.C2).Btn.Command[0]);
        }

        [Theory]
        [InlineData("WP4S")]
        [InlineData("WP4S_EU")]
        [InlineData("WP4M")]
        [InlineData("WP4M_EU")]
        public void TonePanels_ButtonsTriggerEvacAlertBellChime(string model)
        {
            // Picks the LED builder by model; the last arm stands for WP4M_EU, since only these
            // four models reach this test.
            Func<int, Z, Config_Led> leds = model switch
            {
                "WP4S" => D.Helper_Z624GetDefaultConfig_WP4S_LedX,
                "WP4S_EU" => D.Helper_Z624GetDefaultConfig_WP4S_EU_LedX,
                "WP4M" => D.Helper_Z624GetDefaultConfig_WP4M_LedX,
                _ => D.Helper_Z624GetDefaultConfig_WP4M_EU_LedX
            };
            // Button order on every tone panel is evac, alert, bell, chime.
            string[] tones = { "evac", "alert", "bell", "chime" };
            for (int n = 0; n < 4; n++)
            {
                var btn = Buttons(model)(n, Z.B3).Btn;
                Assert.Equal(n + 1, btn.BtnNum);
                // Each button holds one script whose OFF branch sets its contact to state A and
                // whose ON branch sets it to O.
                Assert.Contains($"OFF: SEND_CMD \"set device contacts {tones[n]} state A\"", Assert.Single(btn.Command));
                Assert.Contains($"ON: SEND_CMD \"set device contacts {tones[n]} state O\"", btn.Command[0]);
            }
            Assert.Equal("SEND_CMD \"get device contacts evac state\"\n", leds(0, Z.B3).Led.StatusRequest);
            Assert.Equal("SEND_CMD \"get device contacts alert state\"\n", leds(1, Z.B3).Led.StatusRequest);
            // LEDs 2 and 3 are compared as a set, so bell and chime may come in either order.
            var rest = new[] { leds(2, Z.B3).Led.StatusRequest, leds(3, Z.B3).Led.StatusRequest };
            Assert.Contains("SEND_CMD \"get device contacts bell state\"\n", rest);
            Assert.Contains("SEND_CMD \"get device contacts chime state\"\n", rest);
            // Only the evac LED's status script is checked for the slow green flash.
            Assert.Contains("green_slow_flash", leds(0, Z.B3).Led.StatusProcess);
        }

        [Fact]
        public void Z624PS_ButtonNPagesZoneNWhateverTheSlot()
        {
            for (int n = 0; n < 4; n++)
            {
                // Slot D4 shows the slot is ignored: paging-station button n pages zone mask 1 <<
                // n, e.g. button 2 pages mask 4.
                var btn = D.Helper_Z624GetDefaultConfig_Z624PS_ButtonX(n, Z.D4).Btn;
                Assert.Equal(1 << n, btn.Zones);
                // The command is the single word page, chime is 0, and the matching LEDs poll
                // nothing.
                Assert.Equal("page", Assert.Single(btn.Command));
                Assert.Equal(0, btn.Chime);
                Assert.False(D.Helper_Z624GetDefaultConfig_Z624PS_LedX(n, Z.D4).Led.StatusUsed);
            }
            // The chime and busy builders take a number (7 here) yet return LEDs 1 and 2 with
            // fixed device queries.
            var chime = D.Helper_Z624GetDefaultConfig_Z624PS_LedChime(7).Led;
            var busy = D.Helper_Z624GetDefaultConfig_Z624PS_LedBusy(7).Led;
            Assert.Equal(1, chime.LedNum);
            Assert.Equal("SEND_CMD \"do IsChimePlaying 0\"\n", chime.StatusRequest);
            Assert.Equal(2, busy.LedNum);
            Assert.Equal("SEND_CMD \"do IsPagingMessageChimeBusy 0\"\n", busy.StatusRequest);
        }

        [Fact]
        public void UnknownButtonOrLedIndex_ReturnsAnUnsetRecord()
        {
            // Index 4 is one past the last button on the four-button models, and 10 is one past
            // WP10's ten. The WPVOL panels are reached through their ButtonX builders.
            var buttons = new[] { "WP4R_WPVOL", "WP4S", "WP4S_EU", "WP4M", "WP4M_EU", "WP4R_EU_WPVOL_EU" }
                .Select(m => Buttons(m)(4, Z.A1))
                .Append(D.Helper_Z624GetDefaultConfig_WP10_ButtonX(10, Z.A1))
                .Append(D.Helper_Z624GetDefaultConfig_Z624PS_ButtonX(4, Z.A1));
            foreach (var b in buttons)
            {
                Assert.Equal(-1, b.Btn.BtnNum);
                Assert.False(b.Btn.Used);
                // An out-of-range record has an empty command list, not one empty string.
                Assert.Empty(b.Btn.Command);
            }
            // LED indices are chosen the same way; 6 is one past WP10's six source LEDs.
            var leds = new[]
            {
                D.Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX(4, Z.A1), D.Helper_Z624GetDefaultConfig_WP10_LedX(6, Z.A1),
                D.Helper_Z624GetDefaultConfig_Z624PS_LedX(4, Z.A1), D.Helper_Z624GetDefaultConfig_WP4S_LedX(4, Z.A1),
                D.Helper_Z624GetDefaultConfig_WP4S_EU_LedX(4, Z.A1), D.Helper_Z624GetDefaultConfig_WP4M_LedX(4, Z.A1),
                D.Helper_Z624GetDefaultConfig_WP4M_EU_LedX(4, Z.A1), D.Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX(4, Z.A1)
            };
            foreach (var l in leds)
            {
                // -1 marks an unset record for LEDs as for buttons, with an empty status request.
                Assert.Equal(-1, l.Led.LedNum);
                Assert.Equal("", l.Led.StatusRequest);
            }
        }

        [Fact]
        public void VersionRecords_NameTheirModelAndSlot()
        {
            // Pairs each version builder with the name it must report: twelve models, including
            // the WPBT variants that have no button builders here.
            var records = new (string model, Func<Z, Config_Version> build)[]
            {
                ("WP4R", D.Helper_Z624GetDefaultConfig_WP4R_Version), ("WPVOL", D.Helper_Z624GetDefaultConfig_WPVOL_Version),
                ("WP10", D.Helper_Z624GetDefaultConfig_WP10_Version), ("WPBT", D.Helper_Z624GetDefaultConfig_WPBT_Version),
                ("Z624PS", D.Helper_Z624GetDefaultConfig_Z624PS_Version), ("WP4S", D.Helper_Z624GetDefaultConfig_WP4S_Version),
                ("WP4S_EU", D.Helper_Z624GetDefaultConfig_WP4S_EU_Version), ("WP4M", D.Helper_Z624GetDefaultConfig_WP4M_Version),
                ("WP4M_EU", D.Helper_Z624GetDefaultConfig_WP4M_EU_Version), ("WP4R_EU", D.Helper_Z624GetDefaultConfig_WP4R_EU_Version),
                ("WPVOL_EU", D.Helper_Z624GetDefaultConfig_WPVOL_EU_Version), ("WPBT_EU", D.Helper_Z624GetDefaultConfig_WPBT_EU_Version),
            };
            foreach (var (model, build) in records)
            {
                var v = build(Z.C4);
                Assert.Equal(model, v.DeviceName);
                Assert.Equal(model, v.ModelName);
                // The model name must also parse as a RemoteControlEnumType member; the model
                // string serves as the failure message.
                Assert.True(Enum.TryParse<RemoteControlEnumType>(v.ModelName, out _), model);
                // WallpanelIndex is the slot's enum name, here C4.
                Assert.Equal("C4", v.WallpanelIndex);
                // New records carry AccJSONVersion 1 and ConfigVersionNumber 0.
                Assert.Equal(1, v.AccJSONVersion);
                Assert.Equal(0, v.ConfigVersionNumber);
            }
        }
    }
}
