/*
 * Builds the factory-default records for each wall panel and paging-station model: what each
 * button sends, what each encoder and LED does, and the version record. Every method is static,
 * creates new objects on each call and keeps no shared state, so calls can come in any order. A
 * public entry point per model and part maps the panel's letter group (A, B, C or D) to a
 * zero-based zone index 0 to 3 and a one-bit mask 1, 2, 4 or 8, then picks a private builder by
 * button or LED index. The builders fill every field and embed short SEND_CMD, INSTR and
 * UPDATE_STATUS scripts that run on a press or a status poll. An unknown index or a caught
 * exception is written to the console, and the method returns the object it created at the start,
 * whose inner record this class never set, rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Helpers
{
    // Provides default configurations for various accessory devices
    // This class handles the creation of default button and LED configurations
    // based on device type and wallpanel zone
    internal class Helper_AccessoryDefaultConfig
    {
        // WP4R - WPVOL Default Configurations
        #region Wallpanel Default Configs WP4R AND WPVOL

        // Returns the default configuration for WP4R or WPVOL buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned unchanged when buttonIndex is outside 0 to 3 or when an exception is
            // caught. Its Btn is never assigned in this method, so on those paths the caller gets
            // an empty wrapper with no usable button.
            Config_Button defaultConfig_Button = new Config_Button();
            try
            {
                // Two values come from one letter group. zoneIndex is zero-based and becomes the
                // mixer output number in the command text after adding one. zones is the one-bit
                // mask stored on the button. An enum value in none of the four groups leaves both
                // at 0: the command then addresses mixout1 and the mask is empty.
                int zoneIndex = 0;
                int zones = 0;

                // The four positions in a letter group all map to the same zone. Example: B3 gives
                // zones 2 and zoneIndex 1, so every button on that panel addresses mixout2 with
                // mask 2. Note that the mask always equals 1 << zoneIndex.
                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                    zoneIndex = 3;
                }

                // Button N selects mixer input N + 3. The builder gets inputIndex N + 2 and adds
                // one when it prints it, so the four buttons cover inputs 3 to 6.
                // Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX uses the same offsets, so LED N polls
                // the input that button N selects. Change both tables together.
                switch (buttonIndex)
                {
                    case 0:
                        // Trace for panel C1, button 0: zoneIndex 2, zones 4 and inputIndex 2 give
                        // the command set active mixout3in3 source true, and Zones is set to 4.
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 2);
                        break;
                    case 1:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 3);
                        break;
                    case 2:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 4);
                        break;
                    case 3:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 5);
                        break;
                    default:
                        // An index outside the four cases is only logged. Execution continues to
                        // the return, which hands back the empty object created at the top.
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               // Only ex.Message reaches the console; the stack trace is lost. Whatever
               // defaultConfig_Button held when the exception occurred is returned.
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX. Error is: " + ex.Message.ToString());
            }

            return defaultConfig_Button;
        }

        // Returns the default configuration for WP4R or WPVOL encoder buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonEncoder(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // The names here have the opposite roles from the other builders. zoneIndex holds the
            // mask 1, 2, 4 or 8, which goes into Zones. inputIndex holds 0 to 3, which becomes the
            // output number in the mute command. Swapping them in an edit would send the mask to
            // the mixer as an output number.
            int inputIndex = 0;
            int zoneIndex = 0;

            // A-group panels give mask 1 and out1; D-group panels give mask 8 and out4. An
            // unmatched enum value leaves mask 0, with the command still addressing out1.
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 1;
                inputIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 2;
                inputIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 4;
                inputIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 8;
                inputIndex = 3;
            }

            // This method has no try/catch, unlike the button and LED dispatchers. It only assigns
            // fields and builds one string, so it returns a fully populated record for every enum
            // value.
            Config_Button Button = new Config_Button();
            Button.Btn = new Config_ButtonX();
            Button.Btn.Used = true;
            // BtnNum is one-based: buttonIndex 0 is stored as button 1. The same plus-one rule
            // applies to LedNum in the LED builders.
            Button.Btn.BtnNum = buttonIndex + 1;
            Button.Btn.Repeat = false;
            Button.Btn.RepeatDelay = 0;
            Button.Btn.StatusUsed = true;
            Button.Btn.Command = new List<string>();
            // Toggles mute based on the LED's current state. If led$ does not contain green, the
            // script jumps to GREEN and sends mute true. If it does, the script falls through,
            // sends mute false and ends. The mute LED builder shows green when the reply lacks
            // false, so green means muted and a press on a green LED unmutes.
            Button.Btn.Command.Add($"IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active out{inputIndex + 1} mute false\"\nEND\nGREEN: SEND_CMD \"set active out{inputIndex + 1} mute true\"\nEND\n");
            // Zones receives the mask held in zoneIndex (1, 2, 4 or 8), not a zero-based index.
            // The source-select buttons store their mask the same way.
            Button.Btn.Zones = zoneIndex;
            Button.Btn.Chime = 1;
            Button.Btn.Priority = 0;
            Button.Btn.Filename = "";

            return Button;
        }

        // Returns the default configuration for WP4R or WPVOL encoders
        public static Config_Encoder Helper_Z624GetDefaultConfig_WP4RWPVOL_EncoderX(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Here zoneIndex is zero-based, 0 to 3, and only sets the output number. The encoder
            // record has no zone mask field to fill.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Encoder Encoder = new Config_Encoder();
            Encoder.Encoder = new Config_EncoderX();
            Encoder.Encoder.Used = true;
            // Turning left sends vol down and turning right sends vol up. Each command has
            // STR$(val) appended, so the step size comes from the panel's val when the script
            // runs, not from this class. A B-group panel gives out2 in both directions.
            Encoder.Encoder.CommandLeft = $"SEND_CMD \"set active out{zoneIndex + 1} vol down\",STR$(val)\n";
            Encoder.Encoder.CommandRight = $"SEND_CMD \"set active out{zoneIndex + 1} vol up\",STR$(val)\n";
            return Encoder;
        }

        // Returns the default configuration for WP4R or WPVOL LED background
        public static Config_Led Helper_Z624GetDefaultConfig_WP4RWPVOL_LedBackgroundX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Uses the same letter-group-to-index mapping as the encoder, so the background LED
            // reads the volume of the output the encoder changes. If the two mappings diverge, the
            // LED would show another output's level.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = ledIndex + 1;
            Led.Led.StatusUsed = true;
            // Polls the output's volume. The reply is passed whole to GET_VOL, and this record
            // does no INSTR test or parsing of its own.
            Led.Led.StatusRequest = $"SEND_CMD \"get active out{zoneIndex + 1} vol\"\n";
            Led.Led.StatusProcess = $"GET_VOL(reply$)\nEND\n";

            return Led;
        }

        // Returns the default configuration for WP4R or WPVOL LED mute
        public static Config_Led Helper_Z624GetDefaultConfig_WP4RWPVOL_LedMuteX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Zero-based mapping again: A gives 0 and D gives 3. This matches the inputIndex of
            // the encoder button, so for an A-group panel both the button and this LED address
            // out1.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = ledIndex + 1;
            Led.Led.StatusUsed = true;
            // Asks for the mute state of out zoneIndex + 1. This is the output the encoder button
            // mutes and unmutes, since both derive 0 to 3 from the same letter group.
            Led.Led.StatusRequest = $"SEND_CMD \"get active out{zoneIndex + 1} mute\"\n";
            // A reply containing false jumps to off and turns the LED off. Any other reply,
            // including true or unexpected text, falls through and sets green. So green means
            // muted, which is the state the encoder button's led$ test relies on.
            Led.Led.StatusProcess = $"IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";

            return Led;
        }

        // Returns the default configuration for WP4R or WPVOL LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an unknown ledIndex or after a caught exception. Its Led is never
            // assigned in this method.
            Config_Led ledConfig = new Config_Led();

            try
            {
                // Only the zero-based zoneIndex is needed here. LED records carry no zone mask, so
                // the mask values 1, 2, 4 and 8 do not appear in this method.
                int zoneIndex = 0;
                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zoneIndex = 3;
                }


                // The starting value of 1 is overwritten in every case, so it is never used. LED N
                // maps to inputIndex N + 2, the same offset as the button dispatcher, so each LED
                // watches its button's input.
                int inputIndex = 1;
                switch (ledIndex)
                {
                    case 0:
                        inputIndex = 2;
                        // Example: panel A, LED 0 gives zoneIndex 0 and inputIndex 2. The LED then
                        // polls get active mixout1in3 source, which is the flag that button 0 on
                        // the same panel sets.
                        ledConfig = Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 1:
                        inputIndex = 3;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 2:
                        inputIndex = 4;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 3:
                        inputIndex = 5;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4R version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4R_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Every version builder in this class fills the same fixed values and differs only in
            // the model string. All version fields start at 0.0.0, ConfigVersionNumber at 0 and
            // the serial number empty.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            // DeviceName and ModelName both receive the same literal. Changing one without the
            // other gives a record whose two names disagree.
            defaultConfig_Version.DeviceName = "WP4R";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4R";
            // Stores the enum member's name as text, for example B3 becomes "B3". Renaming a
            // member of WallpanelZoneXEnum therefore changes the value written into new version
            // records.
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        // Returns the default configuration for WPVOL version
        public static Config_Version Helper_Z624GetDefaultConfig_WPVOL_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fields as the WP4R version except the model string. WPVOL has no button,
            // encoder or LED builders of its own: those come from the shared WP4RWPVOL methods
            // above.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WPVOL";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WPVOL";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        

        // Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource
        private static Config_Button Helper_Z624GetDefaultConfig_WP4RWPVOL_ButtonX_SetSource(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // Builds one source-select button. The command turns on input inputIndex + 1 of mixout
            // zoneIndex + 1, and Zones stores the caller's mask unchanged. Callers pass zero-based
            // indexes; this method converts both to the one-based numbers in the text.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // The command only ever sends source true and reads no led$ state. A second press
            // repeats the same request instead of toggling it off. The trailing END closes the
            // script.
            button.Btn.Command.Add($"SEND_CMD \"set active mixout{ zoneIndex + 1 }in{ inputIndex + 1 } source true\"\nEND");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus
        private static Config_Led Helper_Z624GetDefaultConfig_WP4RWPVOL_LedX_GetStatus(int ledIndex, int zoneIndex, int inputIndex)
        {
            // Polls the source flag for the input and output that SetSource addresses, using the
            // same plus-one conversion. Keeping these two format strings identical is what pairs
            // each LED with its button.
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;
            led.Led.StatusRequest = $"SEND_CMD \"get active mixout{zoneIndex + 1}in{inputIndex + 1} source\"\n";
            // A reply containing true jumps to off and turns the LED off. Any reply without true
            // falls through to the green update. The green line is reached only by falling
            // through, so the order of the label lines matters.
            led.Led.StatusProcess = $"IF INSTR(reply$,\"true\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            return led;
        }

        #endregion

        // WP10 Default Configurations
        #region Wallpanel Default Configs WP10

        // Returns the default configuration for WP10 buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP10_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is when buttonIndex is outside 0 to 9 or an exception is caught. The
            // dispatcher never assigns its Btn.
            Config_Button defaultConfig_Button = new Config_Button();
            try
            {
                // Same mapping as the WP4R dispatcher. zones is the mask 1, 2, 4 or 8 and
                // zoneIndex is 0 to 3. Both stay 0 for an enum value outside the four groups.
                int zoneIndex = 0;
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                    zoneIndex = 3;
                }

                // Ten buttons in three groups. Buttons 0 to 5 select inputs 1 to 6 (inputIndex
                // equals buttonIndex). Buttons 6 and 7 get no command. Buttons 8 and 9 step the
                // volume of out zoneIndex + 1 down and up. Unlike WP4R, whose inputs start at 3,
                // this panel's inputs start at input 1.
                switch (buttonIndex)
                {
                    case 0:
                        // Example: panel D2, button 5 gives zoneIndex 3, zones 8 and inputIndex 5.
                        // The command is set active mixout4in6 source true.
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 0);
                        break;
                    case 1:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 1);
                        break;
                    case 2:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 2);
                        break;
                    case 3:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 3);
                        break;
                    case 4:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 4);
                        break;
                    case 5:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 5);
                        break;
                    case 6:
                        // NoAction reads only buttonIndex and zones. zoneIndex and the trailing 6
                        // or 7 are passed but ignored, so the button carries no zone- or
                        // input-specific text.
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_NoAction(buttonIndex, zones, zoneIndex, 6);
                        break;
                    case 7:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_NoAction(buttonIndex, zones, zoneIndex, 7);
                        break;
                    case 8:
                        // SetVolDown and SetVolUp take the output number from zoneIndex and ignore
                        // their last argument, 8 or 9. Button 8 on a C-group panel therefore
                        // lowers out3.
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolDown(buttonIndex, zones, zoneIndex, 8);
                        break;
                    case 9:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolUp(buttonIndex, zones, zoneIndex, 9);
                        break;

                    default:
                        // Indexes from 10 up, and any negative index, are only logged, and the
                        // empty wrapper is returned.
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP10_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP10_ButtonX. Error is: " + ex.Message.ToString());
            }

            return defaultConfig_Button;
        }

        // Returns the default configuration for WP10 LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP10_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an unknown ledIndex or after a caught exception. The method never
            // sets its Led.
            Config_Led ledConfig = new Config_Led();

            try
            {
                int zoneIndex = 0;
                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zoneIndex = 3;
                }


                // Only LEDs 0 to 5 get a status poll, one for each source-select button. Indexes 6
                // and up fall to the default case: they are logged and the empty wrapper is
                // returned.
                switch (ledIndex)
                {
                    case 0:
                        // LED N polls input N + 1 on mixout zoneIndex + 1, the same pair button N
                        // sets. Example: panel B1, LED 2 polls get active mixout2in3 source.
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 0);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 1);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 2);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 3);
                        break;
                    case 4:
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 4);
                        break;
                    case 5:
                        ledConfig = Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(ledIndex, zoneIndex, 5);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP10_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP10_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP10 version
        public static Config_Version Helper_Z624GetDefaultConfig_WP10_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP10 as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP10";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP10";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        // Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource
        private static Config_Button Helper_Z624GetDefaultConfig_WP10_ButtonX_SetSource(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // A separate copy of the WP4RWPVOL source-select builder with the same fields and
            // command format. Editing one copy does not change the other.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // Turns on input inputIndex + 1 of mixout zoneIndex + 1. Example: zoneIndex 0 and
            // inputIndex 0 give mixout1in1. No led$ test is made, so repeated presses resend the
            // same request.
            button.Btn.Command.Add($"SEND_CMD \"set active mixout{ zoneIndex + 1 }in{ inputIndex + 1 } source true\"\nEND");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP10_ButtonX_NoAction
        private static Config_Button Helper_Z624GetDefaultConfig_WP10_ButtonX_NoAction(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // Used is left at the Config_ButtonX default instead of being set to true as in the
            // other builders. Command holds a single empty string, so the button's record has
            // nothing to send. Zones still stores the panel's mask.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // The interpolated string has no holes, so this adds an empty string. The list holds
            // one element rather than none.
            button.Btn.Command.Add($"");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolDown
        private static Config_Button Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolDown(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // Sends a fixed step of 3 on each press. The encoders instead append STR$(val) and
            // take their step from the panel at run time.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // zoneIndex + 1 is the output number. Example: a D-group panel sends set active out4
            // vol down 3.
            button.Btn.Command.Add($"SEND_CMD \"set active out{ zoneIndex + 1 } vol down 3\"\n");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolUp
        private static Config_Button Helper_Z624GetDefaultConfig_WP10_ButtonX_SetVolUp(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // Mirror of SetVolDown with up in the command. Both read zoneIndex the same way, so
            // buttons 8 and 9 always act on the same output.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // Same fixed step of 3 as the down button. Changing the step in one of these two
            // commands makes the up and down buttons move the volume by different amounts.
            button.Btn.Command.Add($"SEND_CMD \"set active out{ zoneIndex + 1 } vol up 3\"\n");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus
        private static Config_Led Helper_Z624GetDefaultConfig_WP10_LedX_GetStatus(int ledIndex, int zoneIndex, int inputIndex)
        {
            // WP10 copy of the source-flag poll. It uses the same request and reply handling as
            // the WP4RWPVOL version, with its own string literals.
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;
            led.Led.StatusRequest = $"SEND_CMD \"get active mixout{ zoneIndex + 1 }in{ inputIndex + 1 } source\"\n";
            // A reply containing true turns the LED off, and any other reply falls through to
            // green. This matches the WP4RWPVOL source LED, so both panel families respond to the
            // same reply the same way.
            led.Led.StatusProcess = $"IF INSTR(reply$,\"true\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            return led;
        }

        #endregion

        // WPBT Default Configurations
        #region Wallpanel Default Configs WPBT

        // Returns the default configuration for WPBT version
        public static Config_Version Helper_Z624GetDefaultConfig_WPBT_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Builds the version record, which is the only default this class produces for WPBT.
            // The fixed fields match every other model.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WPBT";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WPBT";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #endregion

        // Z624PS Default Configurations
        #region Wallpanel Default Configs Z624PS

        // Returns the default configuration for Z624PS buttons
        public static Config_Button Helper_Z624GetDefaultConfig_Z624PS_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for a buttonIndex outside 0 to 3 or after a caught exception. Its Btn
            // is never assigned in this method.
            Config_Button Button = new Config_Button();
            try
            {
                // The wallpanel argument is never read. Paging button N gets the fixed mask 1 <<
                // N: button 0 gives 1, 1 gives 2, 2 gives 4 and 3 gives 8. Each button pages one
                // zone, whatever position the station is set to.
                switch (buttonIndex)
                {
                    case 0:
                        // Example: button 0 gives BtnNum 1 and Zones 1, so the first button pages
                        // the zone whose mask bit is 1.
                        Button = Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage(buttonIndex, 1);
                        break;
                    case 1:
                        Button = Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage(buttonIndex, 2);
                        break;
                    case 2:
                        Button = Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage(buttonIndex, 4);
                        break;
                    case 3:
                        Button = Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage(buttonIndex, 8);
                        break;
                    default:
                        // Any other index is only logged, so the station's record has no page
                        // button for it.
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_Z624PS_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_Z624PS_ButtonX. Error is: " + ex.Message.ToString());
            }

            return Button;
        }

        #region Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage
        /// <summary>
        /// Builds a paging button whose only command is the word page; the target comes from the
        /// Zones mask. This is the only button builder in the class that sets Chime to 0.
        /// </summary>
        private static Config_Button Helper_Z624GetDefaultConfig_Z624PS_ButtonX_DoPage(int buttonIndex, int zones)
        {
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // A bare keyword with no SEND_CMD, quoting or END. Whatever consumes this command must
            // recognise the plain word page rather than run it as a script like the other panels'
            // commands.
            button.Btn.Command.Add($"page");
            button.Btn.Zones = zones;
            button.Btn.Chime = 0;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        #endregion

        // Returns the default configuration for Z624PS chime LED
        public static Config_Led Helper_Z624GetDefaultConfig_Z624PS_LedChime(int ledIndex)
        {
            // LedNum is fixed at 1 and ledIndex is not read, so this method always describes LED 1
            // whatever index is passed.
            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = 1;
            Led.Led.StatusUsed = true;
            // Asks the mixer whether a chime is playing. The whole command, including its trailing
            // argument, is a literal, and nothing here varies by station position.
            Led.Led.StatusRequest = "SEND_CMD \"do IsChimePlaying 0\"\n";
            // A reply containing false sets the LED off. Otherwise, if owner$ contains true, the
            // script jumps to on and sets green. If owner$ lacks true, the script falls through
            // into the off line, so the LED also stays off in that case.
            Led.Led.StatusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nIF INSTR(owner$,\"true\",1) <> 0 THEN on:\noff: UPDATE_STATUS \"off\"\nEND\non: UPDATE_STATUS \"green\"\nEND\n";

            return Led;
        }

        // Returns the default configuration for Z624PS busy LED
        public static Config_Led Helper_Z624GetDefaultConfig_Z624PS_LedBusy(int ledIndex)
        {
            // LedNum is fixed at 2 and ledIndex is not read. Together with the chime LED, this
            // fills the station's first two LED numbers.
            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = 2;
            Led.Led.StatusUsed = true;
            Led.Led.StatusRequest = "SEND_CMD \"do IsPagingMessageChimeBusy 0\"\n";
            // Three possible results. A reply containing false gives off. Otherwise, owner$
            // containing true jumps to owner and gives green. Otherwise the script falls through
            // to red. Unlike the chime LED, the case where owner$ lacks true shows red instead of
            // off.
            Led.Led.StatusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nIF INSTR(owner$,\"true\",1) <> 0 THEN owner:\nUPDATE_STATUS \"red\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\nowner: UPDATE_STATUS \"green\"\nEND\n";

            return Led;
        }

        // Returns the default configuration for Z624PS LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_Z624PS_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an index outside 0 to 3 or after a caught exception. The
            // wallpanel argument is not used anywhere in this method.
            Config_Led ledConfig = new Config_Led();

            try
            {
                // All four valid indexes get the same disabled LED, differing only in LedNum. Four
                // cases are kept here even though each one makes the same call.
                switch (ledIndex)
                {
                    case 0:
                        ledConfig = Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction(ledIndex);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction(ledIndex);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction(ledIndex);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction(ledIndex);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_Z624PS_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_Z624PS_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        #region Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction
        /// <summary>
        /// StatusUsed is false and both scripts are empty strings, so the record carries only its
        /// one-based number. Example: ledIndex 3 is stored as LED 4.
        /// </summary>
        private static Config_Led Helper_Z624GetDefaultConfig_Z624PS_LedX_NoAction(int ledIndex)
        {
            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = ledIndex + 1;
            Led.Led.StatusUsed = false;
            Led.Led.StatusRequest = "";
            Led.Led.StatusProcess = "";

            return Led;
        }
        #endregion

        // Returns the default configuration for Z624PS version
        public static Config_Version Helper_Z624GetDefaultConfig_Z624PS_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with Z624PS as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "Z624PS";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "Z624PS";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #endregion

        // WP4S Default Configurations
        #region Wallpanel Default Configs WP4S

        // Returns the default configuration for WP4S buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4S_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an index outside 0 to 3 or after a caught exception. The
            // dispatcher never sets its Btn.
            Config_Button Button = new Config_Button();
            try
            {
                // Only the mask is derived. These buttons switch device contacts, whose commands
                // contain no output number, so there is no zoneIndex. An unmatched enum value
                // leaves the mask at 0.
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                }

                // The buttons map to tones in the order EVAC, ALERT, BELL, CHIME. The builder also
                // handles INTRUDER, but no button index here passes that value.
                switch (buttonIndex)
                {
                    case 0:
                        // Example: an A-group panel, button 0 gives BtnNum 1, Zones 1 and the evac
                        // contact script.
                        Button = Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.EVAC);
                        break;
                    case 1:
                        Button = Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.ALERT);
                        break;
                    case 2:
                        Button = Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.BELL);
                        break;
                    case 3:
                        Button = Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.CHIME);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4S_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4S_ButtonX. Error is: " + ex.Message.ToString());
            }

            return Button;
        }

        // Returns the default configuration for WP4S LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4S_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            Config_Led ledConfig = new Config_Led();

            try
            {
                switch (ledIndex)
                {
                    case 0:
                        // The LEDs map to tones in the order EVAC, ALERT, CHIME, BELL: index 2
                        // polls the chime contact and index 3 the bell contact. The wallpanel
                        // argument is not read, so every position gets the same LED polls.
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.EVAC);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.ALERT);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.CHIME);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.BELL);
                        break;
                    default:
                        // Indexes outside 0 to 3 are logged and return the empty wrapper created
                        // at the top.
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4S_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4S_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4S version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4S_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP4S as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP4S";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4S";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #region Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone
        /// <summary>
        /// Fills the fixed fields first, then picks one of five scripts that differ only in the
        /// contact name. A tone matching none of the five branches leaves Command as an empty list.
        /// </summary>
        private static Config_Button Helper_Z624GetDefaultConfig_WP4S_ButtonX_TriggerPriorityTone(int buttonIndex, int zones, PriorityTones priorityToneName)
        {
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            button.Btn.Command = new List<string>();
            if (priorityToneName == PriorityTones.EVAC)
            {
                // The script acts on the LED's current state. If led$ contains green but not
                // slow_flash, it jumps to ON and sends state O. If led$ contains off, it jumps to
                // OFF and sends state A. Any other state, such as red or green_slow_flash, ends
                // without sending. The slow_flash test is needed because green_slow_flash also
                // contains green.
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nON: SEND_CMD \"set device contacts evac state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nON: SEND_CMD \"set device contacts alert state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                // Built like the other tones with the intruder contact name. None of the public
                // dispatchers in this class passes INTRUDER.
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nON: SEND_CMD \"set device contacts intruder state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nON: SEND_CMD \"set device contacts bell state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nON: SEND_CMD \"set device contacts chime state O\"\nEND");
            }

            return button;
        }
        #endregion

        #region Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus
        /// <summary>
        /// The StatusProcess script is the same for every tone; only StatusRequest carries the
        /// contact name. A tone matching none of the five branches leaves StatusRequest at whatever
        /// default Config_LedX gives it.
        /// </summary>
        private static Config_Led Helper_Z624GetDefaultConfig_WP4S_LedX_GetTriggerToneStatus(int ledIndex, PriorityTones priorityToneName)
        {
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;

            // Letters are tested in the order P, C, A, so the first one found decides the colour.
            // P gives red, then C gives green_slow_flash, then A gives green, and anything else
            // gives off. The button script reads these colour words back through led$, so renaming
            // a status here changes how the buttons react.
            led.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
            if (priorityToneName == PriorityTones.EVAC)
            {
                // Polls the state of the evac contact. That state is what the button writes with
                // state A or state O.
                led.Led.StatusRequest = "SEND_CMD \"get device contacts evac state\"\n";
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts alert state\"\n";
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts bell state\"\n";
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts chime state\"\n";
            }
            return led;
        }
        #endregion

        #endregion

        // WP4S EU Default Configurations
        #region Wallpanel Default Configs WP4S_EU

        // Returns the default configuration for WP4S_EU buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same logic as the WP4S button dispatcher, calling its own private EU copy of the
            // tone scripts. A change made to one model's scripts leaves the other unchanged.
            Config_Button Button = new Config_Button();
            try
            {
                // Same letter-group-to-mask mapping as WP4S: A gives 1, B 2, C 4 and D 8, and an
                // unmatched value gives 0.
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                }

                // Tone order EVAC, ALERT, BELL, CHIME, the same as WP4S. INTRUDER is not assigned
                // to any button here.
                switch (buttonIndex)
                {
                    case 0:
                        Button = Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.EVAC);
                        break;
                    case 1:
                        Button = Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.ALERT);
                        break;
                    case 2:
                        Button = Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.BELL);
                        break;
                    case 3:
                        Button = Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.CHIME);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX. Error is: " + ex.Message.ToString());
            }

            return Button;
        }

        // Returns the default configuration for WP4S_EU LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4S_EU_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            Config_Led ledConfig = new Config_Led();

            try
            {
                // LED order EVAC, ALERT, CHIME, BELL, the same as WP4S. The wallpanel argument is
                // not read.
                switch (ledIndex)
                {
                    case 0:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.EVAC);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.ALERT);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.CHIME);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.BELL);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4S_EU_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4S_EU_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4S_EU version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4S_EU_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP4S_EU as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP4S_EU";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4S_EU";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #region Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone
        /// <summary>
        /// EU copy of the tone-button builder. A tone matching none of the five branches leaves
        /// Command empty.
        /// </summary>
        private static Config_Button Helper_Z624GetDefaultConfig_WP4S_EU_ButtonX_TriggerPriorityTone(int buttonIndex, int zones, PriorityTones priorityToneName)
        {
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            button.Btn.Command = new List<string>();
            if (priorityToneName == PriorityTones.EVAC)
            {
                // Same three-way led$ logic as the WP4S script: green without slow_flash sends
                // state O, off sends state A, and any other state sends nothing.
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nON: SEND_CMD \"set device contacts evac state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nON: SEND_CMD \"set device contacts alert state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nON: SEND_CMD \"set device contacts intruder state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nON: SEND_CMD \"set device contacts bell state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nON: SEND_CMD \"set device contacts chime state O\"\nEND");
            }

            return button;
        }
        #endregion

        #region Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus
        /// <summary>
        /// EU copy of the contact-status LED builder. It uses one shared StatusProcess script and a
        /// StatusRequest chosen by tone.
        /// </summary>
        private static Config_Led Helper_Z624GetDefaultConfig_WP4S_EU_LedX_GetTriggerToneStatus(int ledIndex, PriorityTones priorityToneName)
        {
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;

            // Letters are tested in the order P, C, A, so P has priority: red, then
            // green_slow_flash, then green, and off when none matches. The button script depends
            // on these exact colour words.
            led.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
            if (priorityToneName == PriorityTones.EVAC)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts evac state\"\n";
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts alert state\"\n";
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts bell state\"\n";
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts chime state\"\n";
            }
            return led;
        }
        #endregion

        #endregion

        // WP4M Default Configurations
        #region Wallpanel Default Configs WP4M

        // Returns the default configuration for WP4M buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4M_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an index outside 0 to 3 or after a caught exception. The
            // dispatcher never assigns its Btn.
            Config_Button Button = new Config_Button();
            try
            {
                // Only the contact mask is needed. A gives 1, B 2, C 4 and D 8; any other value
                // leaves 0.
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                }

                // Tone order EVAC, ALERT, BELL, CHIME, the same as WP4S. No button is given the
                // INTRUDER tone.
                switch (buttonIndex)
                {
                    case 0:
                        Button = Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.EVAC);
                        break;
                    case 1:
                        Button = Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.ALERT);
                        break;
                    case 2:
                        Button = Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.BELL);
                        break;
                    case 3:
                        Button = Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.CHIME);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4M_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4M_ButtonX. Error is: " + ex.Message.ToString());
            }

            return Button;
        }

        // Returns the default configuration for WP4M LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4M_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            Config_Led ledConfig = new Config_Led();

            try
            {
                // LED order EVAC, ALERT, CHIME, BELL. As in the other contact panels, the
                // wallpanel argument is not read.
                switch (ledIndex)
                {
                    case 0:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.EVAC);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.ALERT);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.CHIME);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.BELL);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4M_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4M_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4M version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4M_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP4M as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP4M";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4M";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #region Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone
        /// <summary>
        /// WP4M's own copy of the tone-button builder. The fields and scripts are identical to the
        /// WP4S copy, and a tone outside the five branches leaves Command empty.
        /// </summary>
        private static Config_Button Helper_Z624GetDefaultConfig_WP4M_ButtonX_TriggerPriorityTone(int buttonIndex, int zones, PriorityTones priorityToneName)
        {
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            button.Btn.Command = new List<string>();
            if (priorityToneName == PriorityTones.EVAC)
            {
                // If led$ contains green but not slow_flash, the script jumps to ON and sends
                // state O. If led$ contains off, it jumps to OFF and sends state A. Any other
                // state ends without sending anything.
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nON: SEND_CMD \"set device contacts evac state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nON: SEND_CMD \"set device contacts alert state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nON: SEND_CMD \"set device contacts intruder state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nON: SEND_CMD \"set device contacts bell state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nON: SEND_CMD \"set device contacts chime state O\"\nEND");
            }

            return button;
        }
        #endregion

        #region Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus
        /// <summary>
        /// WP4M's own copy of the contact-status LED builder. StatusProcess is shared across tones,
        /// and only StatusRequest changes.
        /// </summary>
        private static Config_Led Helper_Z624GetDefaultConfig_WP4M_LedX_GetTriggerToneStatus(int ledIndex, PriorityTones priorityToneName)
        {
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;

            // Same decision order as the other contact panels: P gives red, C gives
            // green_slow_flash, A gives green, and anything else gives off.
            led.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
            if (priorityToneName == PriorityTones.EVAC)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts evac state\"\n";
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts alert state\"\n";
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts bell state\"\n";
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts chime state\"\n";
            }
            return led;
        }
        #endregion

        #endregion

        // WP4M_EU Default Configurations
        #region Wallpanel Default Configs WP4M_EU

        // Returns the default configuration for WP4M_EU buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an index outside 0 to 3 or after a caught exception. The
            // dispatcher never assigns its Btn.
            Config_Button Button = new Config_Button();
            try
            {
                // Same mask mapping as the other contact panels: 1, 2, 4 or 8 for letter groups A
                // to D, and 0 otherwise.
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                }

                // Tone order EVAC, ALERT, BELL, CHIME. The EU builder it calls is a separate copy
                // from the WP4M builder.
                switch (buttonIndex)
                {
                    case 0:
                        Button = Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.EVAC);
                        break;
                    case 1:
                        Button = Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.ALERT);
                        break;
                    case 2:
                        Button = Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.BELL);
                        break;
                    case 3:
                        Button = Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone(buttonIndex, zones, PriorityTones.CHIME);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX. Error is: " + ex.Message.ToString());
            }

            return Button;
        }

        // Returns the default configuration for WP4M_EU LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4M_EU_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            Config_Led ledConfig = new Config_Led();

            try
            {
                // LED order EVAC, ALERT, CHIME, BELL, with no use of the wallpanel argument.
                switch (ledIndex)
                {
                    case 0:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.EVAC);
                        break;
                    case 1:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.ALERT);
                        break;
                    case 2:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.CHIME);
                        break;
                    case 3:
                        ledConfig = Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus(ledIndex, PriorityTones.BELL);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4M_EU_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4M_EU_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4M_EU version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4M_EU_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP4M_EU as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP4M_EU";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4M_EU";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #region Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone
        /// <summary>
        /// WP4M_EU copy of the tone-button builder. Its command strings match the other three
        /// contact-panel copies word for word.
        /// </summary>
        private static Config_Button Helper_Z624GetDefaultConfig_WP4M_EU_ButtonX_TriggerPriorityTone(int buttonIndex, int zones, PriorityTones priorityToneName)
        {
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            button.Btn.Command = new List<string>();
            if (priorityToneName == PriorityTones.EVAC)
            {
                // Green without slow_flash sends state O, off sends state A, and any other LED
                // state ends the script without sending a command.
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts evac state A\"\nEND\nON: SEND_CMD \"set device contacts evac state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts alert state A\"\nEND\nON: SEND_CMD \"set device contacts alert state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts intruder state A\"\nEND\nON: SEND_CMD \"set device contacts intruder state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts bell state A\"\nEND\nON: SEND_CMD \"set device contacts bell state O\"\nEND");
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                button.Btn.Command.Add("IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:\nIF INSTR(led$,\"off\",1)<>0 THEN OFF:\nEND\nOFF: SEND_CMD \"set device contacts chime state A\"\nEND\nON: SEND_CMD \"set device contacts chime state O\"\nEND");
            }

            return button;
        }
        #endregion

        #region Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus
        /// <summary>
        /// WP4M_EU copy of the contact-status LED builder. The request is chosen by tone, and the
        /// reply is read with the shared P, C, A script.
        /// </summary>
        private static Config_Led Helper_Z624GetDefaultConfig_WP4M_EU_LedX_GetTriggerToneStatus(int ledIndex, PriorityTones priorityToneName)
        {
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;

            // P is tested first, then C, then A, and off applies when none is found. A reply
            // containing several of these letters shows the colour of the first one in that order.
            led.Led.StatusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:\nIF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:\nIF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:\nUPDATE_STATUS \"off\"\nEND\nGREEN: UPDATE_STATUS \"green\"\nEND\nRED: UPDATE_STATUS \"red\"\nEND\nFLASH: UPDATE_STATUS \"green_slow_flash\"\nEND";
            if (priorityToneName == PriorityTones.EVAC)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts evac state\"\n";
            }
            else if (priorityToneName == PriorityTones.ALERT)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts alert state\"\n";
            }
            else if (priorityToneName == PriorityTones.INTRUDER)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts intruder state\"\n";
            }
            else if (priorityToneName == PriorityTones.BELL)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts bell state\"\n";
            }
            else if (priorityToneName == PriorityTones.CHIME)
            {
                led.Led.StatusRequest = "SEND_CMD \"get device contacts chime state\"\n";
            }
            return led;
        }
        #endregion

        #endregion

        // WP4R_EU-WPVOL_EU Default Configurations
        #region Wallpanel Default Configs WP4R_EU-WPVOL_EU

        // Returns the default configuration for WP4R_EU-WPVOL_EU buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is when buttonIndex is outside 0 to 3 or an exception is caught. The
            // dispatcher never sets its Btn.
            Config_Button defaultConfig_Button = new Config_Button();
            try
            {
                // Same two values as the WP4R dispatcher: zoneIndex 0 to 3 for the mixout number
                // and zones 1, 2, 4 or 8 for the mask.
                int zoneIndex = 0;
                int zones = 0;

                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zones = 1;
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zones = 2;
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zones = 4;
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zones = 8;
                    zoneIndex = 3;
                }

                // Button N selects input N + 3, covering inputs 3 to 6. The EU LED dispatcher uses
                // the same N + 2 offset, so each LED tracks its button.
                switch (buttonIndex)
                {
                    case 0:
                        // Example: panel A3, button 0 gives zoneIndex 0, zones 1 and inputIndex 2.
                        // The command is set active mixout1in3 source true.
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 2);
                        break;
                    case 1:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 3);
                        break;
                    case 2:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 4);
                        break;
                    case 3:
                        defaultConfig_Button = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource(buttonIndex, zones, zoneIndex, 5);
                        break;
                    default:
                        // The logged name differs slightly from this method's name, so search the
                        // console output by its text rather than by the method name.
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4R_EUWPVOL_EU_ButtonX. Param is: " + buttonIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4R_EUWPVOL_EU_ButtonX. Error is: " + ex.Message.ToString());
            }

            return defaultConfig_Button;
        }

        // Returns the default configuration for WP4R_EU-WPVOL_EU encoder buttons
        public static Config_Button Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonEncoder(int buttonIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // As in the WP4R encoder button, zoneIndex holds the mask 1, 2, 4 or 8 for Zones, and
            // inputIndex holds 0 to 3 for the output number.
            int inputIndex = 0;
            int zoneIndex = 0;

            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 1;
                inputIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 2;
                inputIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 4;
                inputIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 8;
                inputIndex = 3;
            }

            Config_Button Button = new Config_Button();
            Button.Btn = new Config_ButtonX();
            Button.Btn.Used = true;
            Button.Btn.BtnNum = buttonIndex + 1;
            Button.Btn.Repeat = false;
            Button.Btn.RepeatDelay = 0;
            Button.Btn.StatusUsed = true;
            Button.Btn.Command = new List<string>();
            // Toggles mute from led$. Without green, the script jumps to GREEN and sends mute
            // true; with green, it falls through and sends mute false. This pairs with the EU mute
            // LED, which is green while the output is muted.
            Button.Btn.Command.Add($"IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active out{inputIndex + 1} mute false\"\nEND\nGREEN: SEND_CMD \"set active out{inputIndex + 1} mute true\"\nEND\n");
            // Zones receives the mask (1 to 8) from zoneIndex. Example: a C-group panel stores 4
            // here and toggles out3.
            Button.Btn.Zones = zoneIndex;
            Button.Btn.Chime = 1;
            Button.Btn.Priority = 0;
            Button.Btn.Filename = "";

            return Button;
        }

        // Returns the default configuration for WP4R_EU-WPVOL_EU encoders
        public static Config_Encoder Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_EncoderX(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Zero-based zoneIndex, 0 to 3, used only in the output number of the two volume
            // commands.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Encoder Encoder = new Config_Encoder();
            Encoder.Encoder = new Config_EncoderX();
            Encoder.Encoder.Used = true;
            // Left turns send vol down and right turns send vol up on out zoneIndex + 1. Each
            // command has STR$(val) appended, so the step is set by the panel at run time.
            Encoder.Encoder.CommandLeft = $"SEND_CMD \"set active out{zoneIndex + 1} vol down\",STR$(val)\n";
            Encoder.Encoder.CommandRight = $"SEND_CMD \"set active out{zoneIndex + 1} vol up\",STR$(val)\n";
            return Encoder;
        }

        // Returns the default configuration for WP4R_EU-WPVOL_EU LED background
        public static Config_Led Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedBackgroundX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Uses the same mapping as the EU encoder, so this LED shows the volume of the output
            // the encoder adjusts.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = ledIndex + 1;
            Led.Led.StatusUsed = true;
            // Polls the output's volume. The reply goes unparsed to GET_VOL in the status script.
            Led.Led.StatusRequest = $"SEND_CMD \"get active out{zoneIndex + 1} vol\"\n";
            Led.Led.StatusProcess = $"GET_VOL(reply$)\nEND\n";

            return Led;
        }

        // Returns the default configuration for WP4R_EU-WPVOL_EU LED mute
        public static Config_Led Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedMuteX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Zero-based mapping, matching the inputIndex of the EU encoder button, so the LED and
            // the button address the same output.
            int zoneIndex = 0;
            if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 ||wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
            {
                zoneIndex = 0;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
            {
                zoneIndex = 1;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
            {
                zoneIndex = 2;
            }
            else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
            {
                zoneIndex = 3;
            }

            Config_Led Led = new Config_Led();
            Led.Led = new Config_LedX();
            Led.Led.LedNum = ledIndex + 1;
            Led.Led.StatusUsed = true;
            // Asks for the mute state of out zoneIndex + 1. Example: a D-group panel polls out4.
            Led.Led.StatusRequest = $"SEND_CMD \"get active out{zoneIndex + 1} mute\"\n";
            // A reply containing false sets the LED off. Anything else sets green, so green means
            // muted, which is the state the EU encoder button tests in led$.
            Led.Led.StatusProcess = $"IF INSTR(reply$,\"false\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";

            return Led;
        }

        // Returns the default configuration for WP4R_EU-WPVOL_EU LEDs
        public static Config_Led Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX(int ledIndex, WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Returned as is for an unknown ledIndex or after a caught exception. The method never
            // sets its Led.
            Config_Led ledConfig = new Config_Led();

            try
            {
                int zoneIndex = 0;
                if (wallpanelZoneXEnum == WallpanelZoneXEnum.A1 || wallpanelZoneXEnum == WallpanelZoneXEnum.A2 || wallpanelZoneXEnum == WallpanelZoneXEnum.A3 || wallpanelZoneXEnum == WallpanelZoneXEnum.A4)
                {
                    zoneIndex = 0;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.B1 || wallpanelZoneXEnum == WallpanelZoneXEnum.B2 || wallpanelZoneXEnum == WallpanelZoneXEnum.B3 || wallpanelZoneXEnum == WallpanelZoneXEnum.B4)
                {
                    zoneIndex = 1;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.C1 || wallpanelZoneXEnum == WallpanelZoneXEnum.C2 || wallpanelZoneXEnum == WallpanelZoneXEnum.C3 || wallpanelZoneXEnum == WallpanelZoneXEnum.C4)
                {
                    zoneIndex = 2;
                }
                else if (wallpanelZoneXEnum == WallpanelZoneXEnum.D1 || wallpanelZoneXEnum == WallpanelZoneXEnum.D2 || wallpanelZoneXEnum == WallpanelZoneXEnum.D3 || wallpanelZoneXEnum == WallpanelZoneXEnum.D4)
                {
                    zoneIndex = 3;
                }

                // The starting value of 1 is always overwritten. LED N maps to inputIndex N + 2 to
                // match the EU button offsets.
                int inputIndex = 1;
                switch (ledIndex)
                {
                    case 0:
                        inputIndex = 2;
                        // Example: panel C2, LED 0 gives zoneIndex 2 and inputIndex 2, so it polls
                        // get active mixout3in3 source.
                        ledConfig = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 1:
                        inputIndex = 3;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 2:
                        inputIndex = 4;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    case 3:
                        inputIndex = 5;
                        ledConfig = Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus(ledIndex, zoneIndex, inputIndex);
                        break;
                    default:
                        Console.WriteLine("Param not found in Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX. Param is: " + ledIndex.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
               Console.WriteLine("Error in Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX. Error is: " + ex.Message.ToString());
            }

            return ledConfig;
        }

        // Returns the default configuration for WP4R_EU version
        public static Config_Version Helper_Z624GetDefaultConfig_WP4R_EU_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Same fixed fields as the other version builders, with WP4R_EU as both the device and
            // the model name.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WP4R_EU";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WP4R_EU";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        // Returns the default configuration for WPVOL_EU version
        public static Config_Version Helper_Z624GetDefaultConfig_WPVOL_EU_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // WPVOL_EU shares the EU button, encoder and LED builders above. Only this version
            // record is specific to it.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WPVOL_EU";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WPVOL_EU";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }



        // Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource
        private static Config_Button Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_ButtonX_SetSource(int buttonIndex, int zones, int zoneIndex, int inputIndex)
        {
            // EU copy of the source-select button builder. It converts both zero-based indexes to
            // one-based numbers in the command and stores the caller's mask.
            Config_Button button = new Config_Button();
            button.Btn = new Config_ButtonX();
            button.Btn.Used = true;
            button.Btn.BtnNum = buttonIndex + 1;
            button.Btn.Repeat = false;
            button.Btn.RepeatDelay = 0;
            button.Btn.StatusUsed = true;
            button.Btn.Command = new List<string>();
            // Only ever sends source true, with no led$ test, so repeated presses send the same
            // request again.
            button.Btn.Command.Add($"SEND_CMD \"set active mixout{ zoneIndex + 1 }in{ inputIndex + 1 } source true\"\nEND");
            button.Btn.Zones = zones;
            button.Btn.Chime = 1;
            button.Btn.Priority = 0;
            button.Btn.Filename = "";

            return button;
        }

        // Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus
        private static Config_Led Helper_Z624GetDefaultConfig_WP4R_EU_WPVOL_EU_LedX_GetStatus(int ledIndex, int zoneIndex, int inputIndex)
        {
            // EU copy of the source-flag poll. Its format matches the EU SetSource command, so
            // each LED reads the flag its button sets.
            Config_Led led = new Config_Led();
            led.Led = new Config_LedX();
            led.Led.LedNum = ledIndex + 1;
            led.Led.StatusUsed = true;
            led.Led.StatusRequest = $"SEND_CMD \"get active mixout{zoneIndex + 1}in{inputIndex + 1} source\"\n";
            // A reply containing true jumps to off. Any other reply falls through to green, as in
            // the other source LEDs.
            led.Led.StatusProcess = $"IF INSTR(reply$,\"true\",1) <> 0 THEN off:\nUPDATE_STATUS \"green\"\nEND\noff: UPDATE_STATUS \"off\"\nEND\n";
            return led;
        }

        #endregion

        // WPBT_EU Default Configurations
        #region Wallpanel Default Configs WPBT_EU

        // Returns the default configuration for WPBT_EU version
        public static Config_Version Helper_Z624GetDefaultConfig_WPBT_EU_Version(WallpanelZoneXEnum wallpanelZoneXEnum)
        {
            // Builds the version record, the only default this class produces for WPBT_EU. Its
            // fixed fields match every other model's.
            Config_Version defaultConfig_Version = new Config_Version();
            defaultConfig_Version.AccJSONVersion = 1;
            defaultConfig_Version.ConfigVersionNumber = 0;
            defaultConfig_Version.UIVersion = "0.0.0";
            defaultConfig_Version.DeviceName = "WPBT_EU";
            defaultConfig_Version.SerialNumber = "";
            defaultConfig_Version.AppVersion = "0.0.0";
            defaultConfig_Version.Bootloader = "0.0.0";
            defaultConfig_Version.ModelName = "WPBT_EU";
            defaultConfig_Version.WallpanelIndex = wallpanelZoneXEnum.ToString();
            defaultConfig_Version.TabIndex = 0;
            return defaultConfig_Version;
        }

        #endregion
    }
}
