/*
 * Checks the strings the accessory command builder returns for wallpanel buttons, encoders and
 * LEDs. Each test calls one builder method with zero-based zone, input, tone or preset values. It
 * then asserts the one-based display name, the SEND_CMD device text, and the status request and
 * status-processing scripts. Two theories run once per value of the model flag to show which LED
 * state marks a muted output or input.
 */
using PelteNia.Helpers;
using Xunit;

namespace PelteNia.Tests
{
    public class AccessoryCommandBuilderTests
    {
        /// <summary>
        /// xUnit builds a fresh class instance for each test, so every test gets its own builder
        /// and only reads what it returns.
        /// </summary>
        readonly Helper_AccessoryCommandBuilder b = new Helper_AccessoryCommandBuilder();

        [Theory]
        [InlineData(true, "UPDATE_STATUS \"red\"")]
        [InlineData(false, "UPDATE_STATUS \"off\"")]
        public void EnableDisableZoneInput_PollsAndTogglesThatMixerMute(bool wp4x, string mutedLed)
        {
            // Zone index 1 and input index 2 become "Zone 2 Input 3" and mixer channel mixout2in3,
            // so both indices are zero-based and shifted up by one.
            var c = b.Helper_GetCommand_EnableDisableZoneXInputY(1, 2, wp4x);
            Assert.Equal("Enable/Disable Zone 2 Input 3", c.btn_command_name);
            Assert.Equal("CMD_EXECUTE_REQUEST", c.btn_command_cmd);
            // The status request ends in a newline, and the status script must end with the
            // muted-LED line and END. With the flag set a muted input shows red; otherwise its LED
            // is turned off.
            Assert.Equal("SEND_CMD \"get active mixout2in3 mute\"\n", c.btn_command_statusRequest);
            Assert.EndsWith(": " + mutedLed + "\nEND\n", c.btn_command_statusProcess);
            // The execute script holds both directions: it mutes, and its GREEN branch unmutes, so
            // one button covers mute and unmute.
            Assert.Contains("set active mixout2in3 mute true", c.btn_command_execute);
            Assert.Contains("GREEN: SEND_CMD \"set active mixout2in3 mute false\"", c.btn_command_execute);
        }

        [Fact]
        public void ZoneInputSelect_SetsTheMixerSource()
        {
            // Zone 0 and input 3 map to Zone 1 Input 4 and mixout1in4. The command clears the
            // source and the GREEN branch sets it true.
            var c = b.Helper_GetCommand_ZoneXInputYSelect(0, 3);
            Assert.Equal("Zone 1 Input 4 Select", c.btn_command_name);
            Assert.Contains("set active mixout1in4 source false", c.btn_command_execute);
            Assert.Contains("GREEN: SEND_CMD \"set active mixout1in4 source true\"", c.btn_command_execute);
        }

        [Fact]
        public void VolumeAndMute_EncoderTurnsAndButtonMutes_MasterAndInput()
        {
            // Zone index 2 addresses out3. Each encoder line appends STR$(val) after "vol down" or
            // "vol up" so the turn amount is sent, and the level LED polls the output volume.
            var m = b.Helper_GetCommand_VolumeAndMuteZoneXMaster(2);
            Assert.Equal("Volume and Mute Zone 3 Master", m.btn_command_name);
            Assert.Equal("SEND_CMD \"set active out3 vol down\",STR$(val)\n", m.encoder_command_left);
            Assert.Equal("SEND_CMD \"set active out3 vol up\",STR$(val)\n", m.encoder_command_right);
            Assert.Equal("SEND_CMD \"get active out3 vol\"\n", m.level_command_statusRequest);
            Assert.Contains("set active out3 mute true", m.btn_command_execute);

            // Same pattern for a zone input: zone 3 and input 0 map to mixout4in1, and the button
            // polls that channel's mute.
            var i = b.Helper_GetCommand_VolumeAndMuteZoneXInputY(3, 0);
            Assert.Equal("SEND_CMD \"set active mixout4in1 vol down\",STR$(val)\n", i.encoder_command_left);
            Assert.Equal("SEND_CMD \"set active mixout4in1 vol up\",STR$(val)\n", i.encoder_command_right);
            Assert.Equal("SEND_CMD \"get active mixout4in1 vol\"\n", i.level_command_statusRequest);
            Assert.Equal("SEND_CMD \"get active mixout4in1 mute\"\n", i.btn_command_statusRequest);
        }

        [Fact]
        public void VolumeStepButtons_SendThreeStepsWithoutStatus()
        {
            // Step buttons send a fixed step of 3. Zone 1 and input 4 become mixout2in5, and zone
            // 3 becomes out4.
            Assert.Equal("SEND_CMD \"set active mixout2in5 vol up 3\"\n", b.Helper_GetCommand_VolumeUpZoneXInputY(1, 4).btn_command_execute);
            Assert.Equal("SEND_CMD \"set active mixout2in5 vol down 3\"\n", b.Helper_GetCommand_VolumeDownZoneXInputY(1, 4).btn_command_execute);
            var up = b.Helper_GetCommand_ZoneXVolUp(3);
            Assert.Equal("Zone 4 Vol Up", up.btn_command_name);
            Assert.Equal("SEND_CMD \"set active out4 vol up 3\"\n", up.btn_command_execute);
            // Step buttons use no status, so btn_command_statusUsed is false and no LED polling
            // applies.
            Assert.False(up.btn_command_statusUsed);
            Assert.Equal("SEND_CMD \"set active out4 vol down 3\"\n", b.Helper_GetCommand_ZoneXVolDown(3).btn_command_execute);
        }

        [Fact]
        public void RecallGlobalPreset_RecallsOneBasedPreset()
        {
            // Preset index 9 gives preset 10 in both the name and the recall command, and
            // recalling uses no status.
            var c = b.Helper_GetCommand_RecallGlobalPresetX(9);
            Assert.Equal("Recall Global Preset 10", c.btn_command_name);
            Assert.Equal("SEND_CMD \"set device preset recall 10\"\n", c.btn_command_execute);
            Assert.False(c.btn_command_statusUsed);
        }

        /// <summary>
        /// Each tone's enum name, lower-cased, is the device contact name, e.g. EVAC gives "evac".
        /// The model flag only changes the status script.
        /// </summary>
        [Theory]
        [InlineData(PriorityTones.EVAC, true)]
        [InlineData(PriorityTones.EVAC, false)]
        [InlineData(PriorityTones.ALERT, false)]
        [InlineData(PriorityTones.INTRUDER, true)]
        [InlineData(PriorityTones.BELL, false)]
        [InlineData(PriorityTones.CHIME, true)]
        public void TriggerTone_BuildsTheContactCommandForThatTone(PriorityTones tone, bool wp4x)
        {
            var c = b.Helper_GetCommand_TriggerPriorityTones(tone, wp4x);
            string contact = tone.ToString().ToLower();
            Assert.Equal("Trigger " + tone + " Tone", c.btn_command_name);
            // Tone triggers are built to ignore the master override and to poll the contact state.
            Assert.False(c.btn_command_obeyMasterOverride);
            Assert.True(c.btn_command_statusUsed);
            Assert.Equal("SEND_CMD \"get device contacts " + contact + " state\"\n", c.btn_command_statusRequest);
            // The execute script holds both contact states, A and O, so a press can switch either
            // way.
            Assert.Contains("SEND_CMD \"set device contacts " + contact + " state A\"", c.btn_command_execute);
            Assert.Contains("SEND_CMD \"set device contacts " + contact + " state O\"", c.btn_command_execute);
            // The slow green flash appears in the status script exactly when the model flag is
            // set.
            Assert.Equal(wp4x, c.btn_command_statusProcess.Contains("green_slow_flash"));
        }

        [Theory]
        [InlineData(true, "UPDATE_STATUS \"red\"")]
        [InlineData(false, "UPDATE_STATUS \"off\"")]
        public void ZoneMasterMute_ShowsMutedByModelAndToggles(bool wp4x, string mutedLed)
        {
            var c = b.Helper_GetCommand_ZoneXMasterMuteUnmute(0, wp4x);
            Assert.Equal("Zone 1 Master Mute", c.btn_command_name);
            // Zone 0 maps to out1. The status script first tests the reply for "true" and jumps to
            // label on, whose first line is the model's muted LED. Execute unmutes, and its OFF
            // branch mutes.
            Assert.StartsWith("IF INSTR(reply$,\"true\",1) <> 0 THEN on:\n" + mutedLed, c.btn_command_statusProcess);
            Assert.Contains("set active out1 mute false", c.btn_command_execute);
            Assert.Contains("OFF: SEND_CMD \"set active out1 mute true\"", c.btn_command_execute);
        }

        [Fact]
        public void CustomMessage_PlaysTheFileOnTheChosenOutputs()
        {
            // 0b1010 is 10, so bits 1 and 3 of the output mask are set. Mask, chime 2, priority 1
            // and file name pass unchanged into the play-message request.
            var c = b.Helper_GetCommand_CustomMessage(0b1010, 2, 1, "hello.wav");
            Assert.Equal("CMD_REQUEST_TO_PLAY_MESSAGE", c.btn_command_cmd);
            Assert.Equal("Custom Message", c.btn_command_name);
            Assert.Equal(10, c.btn_activateOutputs);
            Assert.Equal(2, c.btn_activateChimes);
            Assert.Equal(1, c.btn_priority);
            Assert.Equal("hello.wav", c.btn_filename);
        }
    }
}
