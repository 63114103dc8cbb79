/*
 * Builds ready-made button and encoder definitions for accessory panels as
 * AccessoryCommand_Properties_Struct values whose string fields hold small BASIC-style scripts.
 * Every builder starts from Helper_CreateDefaultAccessoryCommandProperties and then overwrites
 * only the fields its command needs, so any field it leaves alone keeps the default. Zero-based
 * output, input and preset indices become the one-based numbers used in the device text. For some
 * commands, flag_isWP4X picks between two variants of the LED status script. No builder reads
 * instance state, so each result depends only on the call's arguments.
 */
using System.Collections.Generic;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Helpers
{
    public class Helper_AccessoryCommandBuilder
    {
        /// <summary>
        /// Upper bounds for zone outputs, zone inputs and presets. The builders below do not check
        /// their indices against them, so an outputIndex of 8 still yields "out9" in the command
        /// text.
        /// </summary>
        public const int MAX_NUM_OUTPUT = 8;
        public const int MAX_NUM_INPUT = 8;
        public const int MAX_NUM_PRESET = 10;
        List<AccessoryCommand_Properties_Struct> accessory_commandList = new List<AccessoryCommand_Properties_Struct>();

        // ***** The next section is all the methods to build 'smart' accessory commands *****
        public AccessoryCommand_Properties_Struct Helper_CreateDefaultAccessoryCommandProperties() {
            // The baseline every builder starts from: an execute request that obeys master
            // override, reports status and has every script empty. Fields a builder leaves alone
            // keep these values, so a volume-up button still carries btn_activateOutputs 1 and
            // btn_priority 0.
            AccessoryCommand_Properties_Struct newStruct = new AccessoryCommand_Properties_Struct();
            // The command kind for script buttons; only Helper_GetCommand_CustomMessage replaces
            // it.
            newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
            newStruct.btn_command_name = "";
            newStruct.btn_command_obeyMasterOverride = true;
            newStruct.btn_command_statusRequest = "";
            newStruct.btn_command_statusProcess = "";
            // Status polling is on by default; the one-shot builders (volume steps, preset recall)
            // turn it off.
            newStruct.btn_command_statusUsed = true;
            newStruct.btn_command_execute = "";
            newStruct.localgpo1_state = "";
            newStruct.localgpo2_state = "";
            newStruct.localgpo3_state = "";
            newStruct.level_command_statusProcess = "";
            newStruct.level_command_statusRequest = "";
            newStruct.encoder_command_left = "";
            newStruct.encoder_command_right = "";
            newStruct.btn_activateOutputs = 1;  // In binary form: ZO1 will come on when button is pressed
            newStruct.btn_activateChimes = 1;   // In binary form: Chime 1 will come on when button is pressed
            newStruct.btn_priority = 0;         // Set the priority to 0 (normal priority)
            newStruct.btn_filename = "";        // We start with no filename
            return newStruct;
        }
        /// <summary>
        /// Builds a toggle for one input feeding one zone mix, driven by that channel's mute flag.
        /// The status script lights green while the reply lacks "true", and the execute script
        /// flips the mute based on the current LED colour.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_EnableDisableZoneXInputY(int outputIndex, int inputIndex, bool flag_isWP4X) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            // Indices arrive zero-based and are shown one-based: outputIndex 0 and inputIndex 2
            // give "Zone 1 Input 3" here and "mixout1in3" in the device commands.
            newStruct.btn_command_name = "Enable/Disable Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString();
            newStruct.btn_command_statusRequest = "SEND_CMD \"get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute\"\n";
            if (flag_isWP4X) {
                // INSTR returns 0 when the text is absent, and THEN jumps to the label. A reply
                // holding "true" jumps to on: and shows red; any other reply falls through to
                // green.
                newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:\nUPDATE_STATUS \"green\"\nEND\non: UPDATE_STATUS \"red\"\nEND\n";
            } else {
                // Same test, but a reply holding "true" shows off instead of red.
                newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            }
            // With the LED not green the script jumps to GREEN: and sends mute false; with it
            // green it falls through and sends mute true. The LED colour is the only input, so the
            // status script decides what a press does.
            newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute true\"\nEND\nGREEN: SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute false\"\nEND\n";
            return newStruct;
        }
        /// <summary>
        /// The status request asks for the channel's mute flag, while the execute script sends
        /// source true or false.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXInputYSelect(int outputIndex, int inputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString() + " Select";
            newStruct.btn_command_statusRequest = "SEND_CMD \"get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute\"\n";
            // A reply holding "true" jumps to on: and shows off; any other reply shows green.
            newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:\nUPDATE_STATUS \"green\"\nEND\non: UPDATE_STATUS \"off\"\nEND\n";
            // Not green jumps to GREEN: and sends source true; green sends source false.
            newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " source false\"\nEND\nGREEN: SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " source true\"\nEND\n";
            return newStruct;
        }
        /// <summary>
        /// Fills both halves of a volume knob for a zone's master out: encoder scripts that step
        /// the level, a level status pair that reads it back, and a push-button mute toggle.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeAndMuteZoneXMaster(int outputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            // Left turn lowers and right turn raises. The amount is the script's val appended
            // through STR$, not a fixed number like the 3 used by the one-shot volume buttons.
            newStruct.encoder_command_left = "SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " vol down\",STR$(val)\n";
            newStruct.encoder_command_right = "SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " vol up\",STR$(val)\n";
            // The level reply is handed straight to GET_VOL; no parsing happens in this code.
            newStruct.level_command_statusProcess = "GET_VOL(reply$)\nEND\n";
            newStruct.level_command_statusRequest = "SEND_CMD \"get active out" + (outputIndex + 1).ToString() + " vol\"\n";
            newStruct.btn_command_name = "Volume and Mute Zone " + (outputIndex + 1).ToString() + " Master";
            newStruct.btn_command_statusRequest = "SEND_CMD \"get active out" + (outputIndex + 1).ToString() + " mute\"\n";
            // A reply holding "false" jumps to off: and shows off; any other reply shows green, so
            // green here means the out is muted.
            newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            // Not green jumps to GREEN: and sends mute true; green sends mute false, so each press
            // inverts the state the LED shows.
            newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute false\"\nEND\nGREEN: SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute true\"\nEND\n";
            return newStruct;
        }
        /// <summary>
        /// Same knob-and-mute layout as Helper_GetCommand_VolumeAndMuteZoneXMaster, aimed at one
        /// input of a zone mix ("mixoutXinY") instead of the zone's master out.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeAndMuteZoneXInputY(int outputIndex, int inputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.encoder_command_left = "SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol down\",STR$(val)\n";
            newStruct.encoder_command_right = "SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol up\",STR$(val)\n";
            newStruct.level_command_statusProcess = "GET_VOL(reply$)\nEND\n";
            newStruct.level_command_statusRequest = "SEND_CMD \"get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol\"\n";
            // The label names the zone only; the input number appears only in the device commands.
            newStruct.btn_command_name = "Volume and Mute Zone " + (outputIndex + 1).ToString() + " Inputs";
            newStruct.btn_command_statusRequest = "SEND_CMD \"get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute\"\n";
            newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute false\"\nEND\nGREEN: SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute true\"\nEND\n";
            return newStruct;
        }
        /// <summary>
        /// One-shot button: statusUsed is false and the status scripts keep their empty defaults,
        /// so nothing is polled. Each press raises the level by a fixed 3.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeUpZoneXInputY(int outputIndex, int inputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString() + " Vol Up";
            newStruct.btn_command_statusUsed = false;
            newStruct.btn_command_execute = "SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol up 3\"\n";
            return newStruct;
        }
        /// <summary>
        /// Mirror of the volume-up builder, lowering by a fixed 3.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeDownZoneXInputY(int outputIndex, int inputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString() + " Vol Down";
            newStruct.btn_command_statusUsed = false;
            newStruct.btn_command_execute = "SEND_CMD \"set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol down 3\"\n";
            return newStruct;
        }
        /// <summary>
        /// presetIndex 0 recalls preset 1; nothing here checks the index against MAX_NUM_PRESET.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_RecallGlobalPresetX(int presetIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Recall Global Preset " + (presetIndex + 1).ToString();
            newStruct.btn_command_statusUsed = false;
            newStruct.btn_command_execute = "SEND_CMD \"set device preset recall " + (presetIndex + 1).ToString() + "\"\n";
            return newStruct;
        }
        /// <summary>
        /// Builds a latching button for one of five contact-driven tones. The branches differ only
        /// in the tone word in the name and device commands, plus the flag_isWP4X variant. A
        /// toneType matching none of them returns the default with an empty name and empty scripts.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_TriggerPriorityTones(PriorityTones toneType, bool flag_isWP4X) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            if (toneType == PriorityTones.EVAC) {
                newStruct.btn_command_name = "Trigger EVAC Tone";
                // Tone buttons do not obey master override, unlike every other builder here.
                newStruct.btn_command_obeyMasterOverride = false;
                newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                newStruct.btn_command_statusUsed = true;
                // With the flag, a reply holding C gets its own flashing state, and the execute
                // script must tell that apart from steady green.
                if (flag_isWP4X) {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts evac state\"\n";
                    // Checks run in the order P, C, A, and the first match wins: P shows red, C a
                    // slow green flash, A green, and none of them off. A reply holding both P and
                    // A therefore shows red.
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    // Steady green jumps to ON: and sends state O; off jumps to OFF: and sends
                    // state A. Red or flashing matches neither test, reaches the first END and
                    // sends nothing.
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nON: SEND_CMD \"set device contacts evac state O\"\nEND";
                } else {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts evac state\"\n";
                    // Without the flag, C shows red rather than a slow flash, so the execute
                    // script below needs no slow_flash test.
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND";
                    // Green sends O, off sends A, and red reaches the first END, sending nothing.
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nGREEN: SEND_CMD \"set device contacts evac state O\"\nEND";
                }
            } else if (toneType == PriorityTones.ALERT) {
                // Same scheme as the EVAC branch, using the alert contact.
                newStruct.btn_command_name = "Trigger ALERT Tone";
                newStruct.btn_command_obeyMasterOverride = false;
                newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                newStruct.btn_command_statusUsed = true;
                if (flag_isWP4X) {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts alert state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nON: SEND_CMD \"set device contacts alert state O\"\nEND";
                } else {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts alert state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nGREEN: SEND_CMD \"set device contacts alert state O\"\nEND";
                }
            } else if (toneType == PriorityTones.INTRUDER) {
                // Same scheme as the EVAC branch, using the intruder contact.
                newStruct.btn_command_name = "Trigger INTRUDER Tone";
                newStruct.btn_command_obeyMasterOverride = false;
                newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                newStruct.btn_command_statusUsed = true;
                if (flag_isWP4X) {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nON: SEND_CMD \"set device contacts intruder state O\"\nEND";
                } else {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nGREEN: SEND_CMD \"set device contacts intruder state O\"\nEND";
                }
            } else if (toneType == PriorityTones.CHIME) {
                // Same scheme as the EVAC branch, using the chime contact.
                newStruct.btn_command_name = "Trigger CHIME Tone";
                newStruct.btn_command_obeyMasterOverride = false;
                newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                newStruct.btn_command_statusUsed = true;
                if (flag_isWP4X) {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts chime state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nON: SEND_CMD \"set device contacts chime state O\"\nEND";
                } else {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts chime state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nGREEN: SEND_CMD \"set device contacts chime state O\"\nEND";
                }
            } else if (toneType == PriorityTones.BELL) {
                // Same scheme as the EVAC branch, using the bell contact.
                newStruct.btn_command_name = "Trigger BELL Tone";
                newStruct.btn_command_obeyMasterOverride = false;
                newStruct.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                newStruct.btn_command_statusUsed = true;
                if (flag_isWP4X) {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts bell state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nON: SEND_CMD \"set device contacts bell state O\"\nEND";
                } else {
                    newStruct.btn_command_statusRequest = "SEND_CMD \"get device contacts bell state\"\n";
                    newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND";
                    newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nGREEN: SEND_CMD \"set device contacts bell state O\"\nEND";
                }
            }
            return newStruct;
        }
        /// <summary>
        /// Zone master counterpart of the input volume buttons: a fixed step of 3 on outN, with no
        /// status polling.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXVolUp(int outputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Vol Up";
            newStruct.btn_command_statusUsed = false;
            newStruct.btn_command_execute = "SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " vol up 3\"\n";
            return newStruct;
        }
        public AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXVolDown(int outputIndex) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Vol Down";
            newStruct.btn_command_statusUsed = false;
            newStruct.btn_command_execute = "SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " vol down 3\"\n";
            return newStruct;
        }
        /// <summary>
        /// Master mute toggle whose status colours depend on flag_isWP4X; the execute script is the
        /// same in both variants.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXMasterMuteUnmute(int outputIndex, bool flag_isWP4X) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            newStruct.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Master Mute";
            newStruct.btn_command_statusRequest = "SEND_CMD \"get active out" + (outputIndex + 1).ToString() + " mute\"\n";
            if (flag_isWP4X) {
                // A reply holding "true" jumps to on: and shows green; any other reply shows red.
                newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:\nUPDATE_STATUS \"red\"\nEND\non: UPDATE_STATUS \"green\"\nEND\n";
                // Not green jumps to OFF: and sends mute true; green sends mute false, so each
                // press inverts the state the LED shows.
                newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN OFF:\nSEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute false\"\nEND\nOFF: SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute true\"\nEND\n";
            } else {
                // Without the flag, a reply lacking "true" shows off instead of red; a reply
                // holding "true" still shows green.
                newStruct.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:\nUPDATE_STATUS \"off\"\nEND\non: UPDATE_STATUS \"green\"\nEND\n";
                newStruct.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN OFF:\nSEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute false\"\nEND\nOFF: SEND_CMD \"set active out" + (outputIndex + 1).ToString() + " mute true\"\nEND\n";
            }
            return newStruct;
        }
        /// <summary>
        /// Builds a message-playback button rather than a script button. No script field is set,
        /// and the caller's outputs, chimes, priority and file name replace the defaults.
        /// </summary>
        public AccessoryCommand_Properties_Struct Helper_GetCommand_CustomMessage(int selectedOutputs, int selectedChimes, int priority, string filename) {
            AccessoryCommand_Properties_Struct newStruct = Helper_CreateDefaultAccessoryCommandProperties();
            // The only builder that changes the command kind; every other builder keeps
            // CMD_EXECUTE_REQUEST.
            newStruct.btn_command_cmd = "CMD_REQUEST_TO_PLAY_MESSAGE";
            newStruct.btn_command_name = "Custom Message";
            // Values are stored as given, with no range check, and a null filename stays null.
            newStruct.btn_activateOutputs = selectedOutputs;
            newStruct.btn_activateChimes = selectedChimes;
            newStruct.btn_priority = priority;
            newStruct.btn_filename = filename;
            return newStruct;
        }
        // ***** End section of methods to build 'smart' accessory commands *****


    }
}
