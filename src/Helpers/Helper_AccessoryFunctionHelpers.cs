/*
 * Manages accessories paired to a connected console over a text command link. It lists registered
 * serial numbers and filters them against a set of accepted two-letter codes, then compares each
 * online accessory's firmware reply with the expected version. It pushes firmware and
 * configuration to accessories and keeps a local per-serial folder of version.json files in step
 * with the device. Four tolerant JSON parsers fill config objects field by field, falling back to
 * defaults. Every device call goes through Application.Current.MainWindow cast to MainWindow, and
 * configuration changes end by zipping the local slave folder and, when online, sending it back by
 * XMODEM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows;
using PelteNia;
using PelteNia.DialogBoxes;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;
using System.Text.Json;

namespace PelteNia.Helpers
{
    /// <summary>
    /// Holds only static helpers and no fields. All shared state lives in the MainWindow instance
    /// (comms link, progress bar, updater, offline flag) and in the local slave folder on disk.
    /// </summary>
    public class Helper_AccessoryFunctionHelpers
    {
        #region Accessory Handling Functions
        /// <summary>
        /// Returns the paired accessory serials reported by the print slaves command, with every
        /// unsupported entry removed and announced in a popup. Returns an empty list in offline
        /// mode, on an empty reply, or when the reply is neither a comma list nor a single
        /// eight-character serial. Several popups may appear, one per rejected entry, so callers
        /// should expect blocking UI while it runs.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_GetRegisteredSerialNumbers()
        {
            List<string> slaveSerialNumbers = new List<string>();
            string tempRetVal = "";

            // Don't do anything if in offline mode
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                // Offline mode returns before any command is sent, so no popup appears and callers
                // simply see no registered devices.
                return slaveSerialNumbers;
            }

            // Get all registered slave serial numbers
            tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("print slaves");

            // If nothing is returned, return with error
            if (tempRetVal == string.Empty)
            {
                // An empty reply is treated as a communication failure. The popup is shown here,
                // so callers only receive an empty list and cannot tell it apart from having no
                // paired devices.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve registered devices due to communication error. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return slaveSerialNumbers;
            }

            // Remove response characters if exists
            tempRetVal = tempRetVal.Trim().Replace("\r\nSUCCESS", "");

            // Split and clean up serial numbers to list
            if (tempRetVal.Contains(","))
            {
                // Example of the comma form: "EH123456,GK654321\r\nSUCCESS" becomes
                // "EH123456,GK654321" after trimming and removing the status suffix, then splits
                // into two entries. Entries are not trimmed one by one, so an entry with a stray
                // space becomes nine characters long and is rejected by the length test below.
                slaveSerialNumbers = tempRetVal.Trim().Split(',').ToList<string>();
            }
            else if (tempRetVal.Length == 8)
            {
                // Without a comma, only a reply of exactly eight characters counts as one serial.
                // Any other text, including the no-slaves message handled next, leaves the list
                // empty.
                slaveSerialNumbers.Add(tempRetVal);
            }
            else if (tempRetVal.Contains("No slaves paired"))
            {
                // Do nothing
            }

            // Check for any remote that does not contain accepted prefix and delete it
            foreach (string slaveSerialNumber in slaveSerialNumbers.ToList<string>())
            {
                // The loop walks a ToList copy, so entries can be removed from slaveSerialNumbers
                // without invalidating the enumerator. Anything not exactly eight characters long
                // goes to the else branch and is rejected.
                if (slaveSerialNumber.Length == 8)
                {
                    // Get prefix
                    string prefixStr = slaveSerialNumber.Substring(0, 2);
                    // An entry is kept when any of the 23 listed two-letter codes appears anywhere
                    // in its eight characters, because Contains is used rather than a
                    // start-of-string test. The same codes appear in the remote filter, the
                    // firmware version mapping and the update-all prefix check, so a new accessory
                    // code has to be added to each of these lists.
                    if (!slaveSerialNumber.Contains("EH") && !slaveSerialNumber.Contains("FP")
                        && !slaveSerialNumber.Contains("EJ") && !slaveSerialNumber.Contains("FN")
                        && !slaveSerialNumber.Contains("FM") && !slaveSerialNumber.Contains("FQ")
                        && !slaveSerialNumber.Contains("EW") && !slaveSerialNumber.Contains("FR")
                        && !slaveSerialNumber.Contains("GC") && !slaveSerialNumber.Contains("GT")
                        && !slaveSerialNumber.Contains("GU") && !slaveSerialNumber.Contains("HB")
                        && !slaveSerialNumber.Contains("HC") && !slaveSerialNumber.Contains("GR")
                        && !slaveSerialNumber.Contains("GS") && !slaveSerialNumber.Contains("HD")
                        && !slaveSerialNumber.Contains("HE") && !slaveSerialNumber.Contains("GJ")
                        && !slaveSerialNumber.Contains("GH") && !slaveSerialNumber.Contains("GL")
                        && !slaveSerialNumber.Contains("GK") && !slaveSerialNumber.Contains("GN")
                        && !slaveSerialNumber.Contains("GM")
                        )
                    {
                        // Not a supported remote
                        slaveSerialNumbers.Remove(slaveSerialNumber);
                        // Each rejection raises its own OK popup, so a reply with three bad
                        // entries blocks the caller three times before the list is returned.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Registered device " + slaveSerialNumber + " is not supported and is being removed", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                }
                else
                {
                    // Not a supported remote
                    slaveSerialNumbers.Remove(slaveSerialNumber);
                    // Same popup as above for entries of the wrong length. The message shows the
                    // raw entry, including any whitespace left over from the split.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Registered device " + slaveSerialNumber + " is not supported and is being removed", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            // The list keeps the device's order, and no deduplication is done, so a serial the
            // device reports twice appears twice.
            return slaveSerialNumbers;
        }

        /// <summary>
        /// Returns the registered serials that match the accessory code list. It reuses
        /// Helper_AccessoryHandler_GetRegisteredSerialNumbers, so offline mode and reply failures
        /// give an empty list, and unsupported entries trigger that method's popups first.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers()
        {
            List<string> slaveSerialNumbers = Helper_AccessoryHandler_GetRegisteredSerialNumbers();
            List<string> remoteSerialNumbers = new List<string>();

            // Collect every registered device that contains an accepted prefix
            foreach (string slaveSerialNumber in slaveSerialNumbers)
            {
                // These 23 codes are the same set the previous method requires, so every serial
                // that survived that filter is copied across unchanged and in the same order.
                if (slaveSerialNumber.Contains("EH") || slaveSerialNumber.Contains("FP")
                    || slaveSerialNumber.Contains("EJ") || slaveSerialNumber.Contains("FN")
                    || slaveSerialNumber.Contains("FM") || slaveSerialNumber.Contains("FQ")
                    || slaveSerialNumber.Contains("EW") || slaveSerialNumber.Contains("FR")
                    || slaveSerialNumber.Contains("GC")
                    || slaveSerialNumber.Contains("GH") || slaveSerialNumber.Contains("GJ")
                    || slaveSerialNumber.Contains("GK") || slaveSerialNumber.Contains("GL")
                    || slaveSerialNumber.Contains("GM") || slaveSerialNumber.Contains("GN")
                    || slaveSerialNumber.Contains("GT") || slaveSerialNumber.Contains("GU")
                    || slaveSerialNumber.Contains("GR") || slaveSerialNumber.Contains("GS")
                    || slaveSerialNumber.Contains("HB") || slaveSerialNumber.Contains("HC")
                    || slaveSerialNumber.Contains("HD") || slaveSerialNumber.Contains("HE")
                    )
                {
                    // Supported remote
                    remoteSerialNumbers.Add(slaveSerialNumber);
                    continue;
                }
            }
            return remoteSerialNumbers;
        }

        /// <summary>
        /// Parses a button document of the form {"Btn":{...}} into a Config_Button. Each scalar
        /// field is read on its own: a missing or wrongly typed field is logged and left at the
        /// Config_ButtonX default, while structural failures replace the result with a fresh
        /// default pair. Bad JSON text never escapes as an exception, but a null argument throws at
        /// the Replace call, which sits before the try.
        /// </summary>
        public static Config_Button Helper_Button_ConvertJSONStringToObject(string jsonString)
        {
            Config_Button btn_cfg = new Config_Button();
            // Btn is assigned explicitly so that the field writes below always have a target
            // object.
            btn_cfg.Btn = new Config_ButtonX();

            // Remove unnecessary characters
            jsonString = jsonString.Replace("\0", "");

            // NUL characters are stripped before parsing because JsonDocument.Parse rejects them
            // outside string values. Without this, a reply padded with trailing NULs would fail to
            // parse and return defaults.
            try
            {
                // Parse throws JsonException on malformed text, which lands in the outer catch and
                // yields the default config.
                JsonDocument document = JsonDocument.Parse(jsonString);

                // Get root element
                JsonElement root = document.RootElement;

                // Get "Btn" JSON element root
                JsonElement Btn = new JsonElement();
                // If Btn is missing it stays a default JsonElement whose ValueKind is Undefined.
                // The next TryGetProperty on it throws InvalidOperationException, as it also does
                // when Btn is not an object (for example "Btn": 5). Either way control jumps to
                // the outer catch and defaults are returned.
                if (!root.TryGetProperty("Btn", out Btn))
                {
                    Console.WriteLine("Error in retrieving Btn JSON element");
                }

                JsonElement Used = new JsonElement();
                // A missing child property is only logged. Its out value is then a default
                // element, and the matching Get call below throws and is caught for that field
                // alone.
                if (!Btn.TryGetProperty("Used", out Used))
                {
                    Console.WriteLine("Error in retrieving \"Btn Used\" JSON element");
                }

                JsonElement BtnNum = new JsonElement();
                if (!Btn.TryGetProperty("BtnNum", out BtnNum))
                {
                    Console.WriteLine("Error in retrieving \"Btn BtnNum\" JSON element");
                }

                JsonElement Repeat = new JsonElement();
                if (!Btn.TryGetProperty("Repeat", out Repeat))
                {
                    Console.WriteLine("Error in retrieving \"Btn Repeat\" JSON element");
                }

                JsonElement RepeatDelay = new JsonElement();
                if (!Btn.TryGetProperty("RepeatDelay", out RepeatDelay))
                {
                    Console.WriteLine("Error in retrieving \"Btn RepeatDelay\" JSON element");
                }

                JsonElement ObeyMasterOverride = new JsonElement();
                if (!Btn.TryGetProperty("ObeyMasterOverride", out ObeyMasterOverride))
                {
                    Console.WriteLine("Error in retrieving \"Btn ObeyMasterOverride\" JSON element");
                }

                JsonElement StatusUsed = new JsonElement();
                if (!Btn.TryGetProperty("StatusUsed", out StatusUsed))
                {
                    Console.WriteLine("Error in retrieving \"Btn StatusUsed\" JSON element");
                }

                JsonElement Command = new JsonElement();
                if (!Btn.TryGetProperty("Command", out Command))
                {
                    Console.WriteLine("Error in retrieving \"Btn Command\" JSON element");
                }

                JsonElement Zones = new JsonElement();
                if (!Btn.TryGetProperty("Zones", out Zones))
                {
                    Console.WriteLine("Error in retrieving \"Btn Zones\" JSON element");
                }

                JsonElement Chime = new JsonElement();
                if (!Btn.TryGetProperty("Chime", out Chime))
                {
                    Console.WriteLine("Error in retrieving \"Btn Chime\" JSON element");
                }

                JsonElement Filename = new JsonElement();
                if (!Btn.TryGetProperty("Filename", out Filename))
                {
                    Console.WriteLine("Error in retrieving \"Btn Filename\" JSON element");
                }

                // Save BRINOBEX Configuration values from file to object
                try
                {
                    try
                    {
                        // Each field has its own try, so one bad value does not discard the
                        // others. GetBoolean accepts only the JSON literals true and false; a
                        // string "true" or the number 1 throws and the default stays.
                        btn_cfg.Btn.Used = Used.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Used not found, use default value.");
                    }

                    try
                    {
                        // GetInt32 throws FormatException for numbers that are fractional or
                        // outside Int32 range, for example 3.5 or 3000000000, leaving BtnNum at
                        // its default.
                        btn_cfg.Btn.BtnNum = BtnNum.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn BtnNum not found, use default value.");
                    }

                    try
                    {
                        btn_cfg.Btn.Repeat = Repeat.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Repeat not found, use default value.");
                    }

                    try
                    {
                        btn_cfg.Btn.RepeatDelay = RepeatDelay.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn RepeatDelay not found, use default value.");
                    }

                    try
                    {
                        btn_cfg.Btn.ObeyMasterOverride = ObeyMasterOverride.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn ObeyMasterOverride not found, use default value.");
                    }

                    try
                    {
                        btn_cfg.Btn.StatusUsed = StatusUsed.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn StatusUsed not found, use default value.");
                    }

                    try
                    {
                        // Zones and Chime follow the same Int32 rule. A value sent as a string,
                        // such as "3", throws because GetInt32 requires a JSON number.
                        btn_cfg.Btn.Zones = Zones.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Zones not found, use default value.");
                    }

                    try
                    {
                        btn_cfg.Btn.Chime = Chime.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Chime not found, use default value.");
                    }

                    try
                    {
                        // GetString returns null for a JSON null, so Filename can become null here
                        // without an exception. Any other non-string kind throws and the default
                        // is kept.
                        btn_cfg.Btn.Filename = Filename.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Filename not found, use default value.");
                    }

                    // Command has no per-field catch. If it is missing or not an array,
                    // EnumerateArray throws, and the enclosing catch replaces btn_cfg with a fresh
                    // default, discarding the nine fields parsed above. A non-string element also
                    // throws through GetString and resets the whole result, while JSON null
                    // elements are added as null.
                    foreach (JsonElement el in Command.EnumerateArray())
                    {
                        btn_cfg.Btn.Command.Add(el.GetString());
                    }
                }
                catch
                {
                    // Error in parsing; return default config
                    btn_cfg = new Config_Button();
                    // Both objects are recreated so callers get the same shape as at the start of
                    // the method.
                    btn_cfg.Btn = new Config_ButtonX();
                }
            }
            catch
            {
                // Error in parsing; return default config
                btn_cfg = new Config_Button();
                // Reached on Parse failures and when Btn is missing or not an object.
                btn_cfg.Btn = new Config_ButtonX();
            }

            return btn_cfg;
        }

        /// <summary>
        /// Applies the same tolerant pattern as the button parser to a {"Led":{...}} document with
        /// LedNum, StatusUsed, StatusRequest and StatusProcess. No array is read here, so once the
        /// Led object exists, each field failure stays local and is only logged.
        /// </summary>
        public static Config_Led Helper_Led_ConvertJSONStringToObject(string jsonString)
        {
            Config_Led led_cfg = new Config_Led();
            led_cfg.Led = new Config_LedX();

            // Remove unnecessary characters
            jsonString = jsonString.Replace("\0", "");

            try
            {
                JsonDocument document = JsonDocument.Parse(jsonString);

                // Get root element
                JsonElement root = document.RootElement;

                // Get "Led" JSON element root
                JsonElement Led = new JsonElement();
                // A missing or non-object Led makes the following TryGetProperty throw. Control
                // then goes to the outer catch, which returns a default Config_Led with a fresh
                // Config_LedX.
                if (!root.TryGetProperty("Led", out Led))
                {
                    Console.WriteLine("Error in retrieving Led JSON element");
                }

                JsonElement LedNum = new JsonElement();
                if (!Led.TryGetProperty("LedNum", out LedNum))
                {
                    Console.WriteLine("Error in retrieving \"Led Used\" JSON element");
                }

                JsonElement StatusUsed = new JsonElement();
                if (!Led.TryGetProperty("StatusUsed", out StatusUsed))
                {
                    Console.WriteLine("Error in retrieving \"Led StatusUsed\" JSON element");
                }

                JsonElement StatusRequest = new JsonElement();
                if (!Led.TryGetProperty("StatusRequest", out StatusRequest))
                {
                    Console.WriteLine("Error in retrieving \"Led StatusRequest\" JSON element");
                }

                JsonElement StatusProcess = new JsonElement();
                if (!Led.TryGetProperty("StatusProcess", out StatusProcess))
                {
                    Console.WriteLine("Error in retrieving \"Led StatusProcess\" JSON element");
                }

                // Save BRINOBEX Configuration values from file to object
                try
                {
                    try
                    {
                        // A fractional or out-of-range LedNum, for example 2.5, makes GetInt32
                        // throw, and the default remains.
                        led_cfg.Led.LedNum = LedNum.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led LedNum not found, use default value.");
                    }

                    try
                    {
                        led_cfg.Led.StatusUsed = StatusUsed.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusUsed not found, use default value.");
                    }

                    try
                    {
                        // StatusRequest and StatusProcess take any JSON string, or null for JSON
                        // null. Numbers or booleans throw, and the defaults are kept.
                        led_cfg.Led.StatusRequest = StatusRequest.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusRequest not found, use default value.");
                    }

                    try
                    {
                        led_cfg.Led.StatusProcess = StatusProcess.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusProcess not found, use default value.");
                    }
                }
                catch
                {
                    // Error in parsing; return default config
                    led_cfg = new Config_Led();
                    led_cfg.Led = new Config_LedX();
                }
            }
            catch
            {
                // Error in parsing; return default config
                led_cfg = new Config_Led();
                led_cfg.Led = new Config_LedX();
            }

            return led_cfg;
        }

        /// <summary>
        /// Parses a {"Encoder":{...}} document into a Config_Encoder with Used, CommandLeft and
        /// CommandRight, using the same field-by-field fallback as the other parsers. A missing
        /// Encoder object or malformed JSON returns a fresh default with a new Config_EncoderX.
        /// </summary>
        public static Config_Encoder Helper_Encoder_ConvertJSONStringToObject(string jsonString)
        {
            Config_Encoder ecd_cfg = new Config_Encoder();
            ecd_cfg.Encoder = new Config_EncoderX();

            // Remove unnecessary characters
            jsonString = jsonString.Replace("\0", "");

            try
            {
                JsonDocument document = JsonDocument.Parse(jsonString);

                // Get root element
                JsonElement root = document.RootElement;

                // Get "Encoder" JSON element root
                JsonElement Encoder = new JsonElement();
                if (!root.TryGetProperty("Encoder", out Encoder))
                {
                    Console.WriteLine("Error in retrieving Encoder JSON element");
                }

                JsonElement Used = new JsonElement();
                if (!Encoder.TryGetProperty("Used", out Used))
                {
                    Console.WriteLine("Error in retrieving \"Encoder Used\" JSON element");
                }

                JsonElement CommandLeft = new JsonElement();
                if (!Encoder.TryGetProperty("CommandLeft", out CommandLeft))
                {
                    Console.WriteLine("Error in retrieving \"Encoder CommandLeft\" JSON element");
                }

                JsonElement CommandRight = new JsonElement();
                if (!Encoder.TryGetProperty("CommandRight", out CommandRight))
                {
                    Console.WriteLine("Error in retrieving \"Encoder CommandRight\" JSON element");
                }

                // Save BRINOBEX Configuration values from file to object
                try
                {
                    try
                    {
                        // Used must be a JSON boolean. CommandLeft and CommandRight below must be
                        // strings, or null when the JSON holds null.
                        ecd_cfg.Encoder.Used = Used.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder Used not found, use default value.");
                    }

                    try
                    {
                        ecd_cfg.Encoder.CommandLeft = CommandLeft.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder CommandLeft not found, use default value.");
                    }

                    try
                    {
                        ecd_cfg.Encoder.CommandRight = CommandRight.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder CommandRight not found, use default value.");
                    }
                }
                catch
                {
                    // Error in parsing; return default config
                    ecd_cfg = new Config_Encoder();
                    ecd_cfg.Encoder = new Config_EncoderX();
                }
            }
            catch
            {
                // Error in parsing; return default config
                ecd_cfg = new Config_Encoder();
                ecd_cfg.Encoder = new Config_EncoderX();
            }

            return ecd_cfg;
        }

        /// <summary>
        /// Parses a flat version document whose fields sit directly on the root, unlike the button,
        /// LED and encoder parsers. Because nothing is nested, a missing field is only logged. The
        /// root must still be an object; otherwise the first TryGetProperty throws and a default
        /// Config_Version is returned.
        /// </summary>
        public static Config_Version Helper_Version_ConvertJSONStringToObject(string jsonString)
        {
            Config_Version vsn_cfg = new Config_Version();

            // Remove unnecessary characters
            jsonString = jsonString.Replace("\0", "");

            try
            {
                JsonDocument document = JsonDocument.Parse(jsonString);

                // Get root element
                JsonElement root = document.RootElement;

                // Get "AccJSONVersion" JSON element root
                JsonElement AccJSONVersion = new JsonElement();
                // Lookup failures in this block all share one console message. The parse messages
                // further down are the ones that name the field.
                if (!root.TryGetProperty("AccJSONVersion", out AccJSONVersion))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement ConfigVersionNumber = new JsonElement();
                if (!root.TryGetProperty("ConfigVersionNumber", out ConfigVersionNumber))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement UIVersion = new JsonElement();
                if (!root.TryGetProperty("UIVersion", out UIVersion))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement DeviceName = new JsonElement();
                if (!root.TryGetProperty("DeviceName", out DeviceName))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement SerialNumber = new JsonElement();
                if (!root.TryGetProperty("SerialNumber", out SerialNumber))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement AppVersion = new JsonElement();
                if (!root.TryGetProperty("AppVersion", out AppVersion))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement Bootloader = new JsonElement();
                if (!root.TryGetProperty("Bootloader", out Bootloader))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement ModelName = new JsonElement();
                if (!root.TryGetProperty("ModelName", out ModelName))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                JsonElement WallpanelIndex = new JsonElement();
                if (!root.TryGetProperty("WallpanelIndex", out WallpanelIndex))
                {
                    Console.WriteLine("Error in retrieving JSON version");
                }

                // Save version number to variable
                try
                {
                    try
                    {
                        // ConfigVersionNumber is read as a 16-bit integer. Values outside -32768
                        // to 32767, such as 40000, and fractional values throw, and the default
                        // stays.
                        vsn_cfg.ConfigVersionNumber = ConfigVersionNumber.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, ConfigVersionNumber Used not found, use default value.");
                    }

                    try
                    {
                        // The remaining fields are strings or null.
                        // Helper_AccessoryHandler_UpdateSlaveVersionJSON overwrites AppVersion
                        // with the live firmware reply after parsing, so the parsed AppVersion is
                        // replaced on that path.
                        vsn_cfg.UIVersion = UIVersion.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, UIVersion Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.DeviceName = DeviceName.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, DeviceName Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.SerialNumber = SerialNumber.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, SerialNumber Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.AppVersion = AppVersion.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, AppVersion Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.Bootloader = Bootloader.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, Bootloader Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.ModelName = ModelName.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, ModelName Used not found, use default value.");
                    }

                    try
                    {
                        vsn_cfg.WallpanelIndex = WallpanelIndex.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, WallpanelIndex Used not found, use default value.");
                    }
                }
                catch
                {
                    // Error in parsing; return default config
                    vsn_cfg = new Config_Version();
                }
            }
            catch
            {
                // Error in parsing; return default config
                vsn_cfg = new Config_Version();
            }

            return vsn_cfg;
        }

        /// <summary>
        /// Parses a flat slave descriptor from the root object into a Config_Slave: address,
        /// firmware major, minor and build, cfg_ver, model, protocol_version, tx_switch, bus and
        /// slot. Numeric fields go through GetInt16, so each must be a JSON integer within Int16
        /// range. Failures are handled per field, while malformed JSON or a non-object root returns
        /// a default Config_Slave.
        /// </summary>
        public static Config_Slave Helper_SlaveCfg_ConvertJSONStringToObject(string jsonString)
        {
            Config_Slave slv_cfg = new Config_Slave();

            // Remove unnecessary characters
            jsonString = jsonString.Replace("\0", "");

            try
            {
                JsonDocument document = JsonDocument.Parse(jsonString);
                // Every lookup below is made on root, so a non-object root such as a JSON array is
                // the only lookup case that throws.
                JsonElement root = document.RootElement;

                // Get slave configuration settings
                JsonElement address = new JsonElement();
                if (!root.TryGetProperty("address", out address))
                {
                    Console.WriteLine("Error in retrieving slave config: address");
                }

                JsonElement fw_ver_major = new JsonElement();
                if (!root.TryGetProperty("fw_ver_major", out fw_ver_major))
                {
                    Console.WriteLine("Error in retrieving slave config: fw_ver_major");
                }

                JsonElement fw_ver_minor = new JsonElement();
                if (!root.TryGetProperty("fw_ver_minor", out fw_ver_minor))
                {
                    Console.WriteLine("Error in retrieving slave config: fw_ver_minor");
                }

                JsonElement fw_ver_build = new JsonElement();
                if (!root.TryGetProperty("fw_ver_build", out fw_ver_build))
                {
                    Console.WriteLine("Error in retrieving slave config: fw_ver_build");
                }

                JsonElement cfg_ver = new JsonElement();
                if (!root.TryGetProperty("cfg_ver", out cfg_ver))
                {
                    Console.WriteLine("Error in retrieving slave config: cfg_ver");
                }

                JsonElement model = new JsonElement();
                if (!root.TryGetProperty("model", out model))
                {
                    Console.WriteLine("Error in retrieving slave config: model");
                }

                JsonElement protocol_version = new JsonElement();
                if (!root.TryGetProperty("protocol_version", out protocol_version))
                {
                    Console.WriteLine("Error in retrieving slave config: protocol_version");
                }

                JsonElement tx_switch = new JsonElement();
                if (!root.TryGetProperty("tx_switch", out tx_switch))
                {
                    Console.WriteLine("Error in retrieving slave config: tx_switch");
                }

                JsonElement bus = new JsonElement();
                if (!root.TryGetProperty("bus", out bus))
                {
                    Console.WriteLine("Error in retrieving slave config: bus");
                }

                JsonElement slot = new JsonElement();
                if (!root.TryGetProperty("slot", out slot))
                {
                    Console.WriteLine("Error in retrieving slave config: slot");
                }

                // Save slave cfg values to variable
                try
                {
                    try
                    {
                        slv_cfg.address = address.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, address not found, use default value.");
                    }

                    try
                    {
                        // Example: "fw_ver_major": 2 stores 2, while "fw_ver_major": "2" throws
                        // because GetInt16 requires a JSON number, leaving the default.
                        slv_cfg.fw_ver_major = fw_ver_major.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, fw_ver_major not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.fw_ver_minor = fw_ver_minor.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, fw_ver_minor not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.fw_ver_build = fw_ver_build.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, fw_ver_build not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.cfg_ver = cfg_ver.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, cfg_ver not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.model = model.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, model not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.protocol_version = protocol_version.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, protocol_version not found, use default value.");
                    }

                    try
                    {
                        // tx_switch accepts only the true or false literals; 0 or 1 keep the
                        // default.
                        slv_cfg.tx_switch = tx_switch.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, tx_switch not found, use default value.");
                    }

                    try
                    {
                        slv_cfg.bus = bus.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, bus not found, use default value.");
                    }

                    try
                    {
                        // bus and slot, like the version fields, must fit in Int16. A value such
                        // as 70000 throws and keeps the default.
                        slv_cfg.slot = slot.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Slave Parse error, slot not found, use default value.");
                    }
                }
                catch
                {
                    // Error in parsing; return default config
                    slv_cfg = new Config_Slave();
                }
            }
            catch
            {
                // Error in parsing; return default config
                slv_cfg = new Config_Slave();
            }

            return slv_cfg;
        }

        /// <summary>
        /// Checks every registered accessory against the expected firmware, pushes firmware to each
        /// one found out of date, and then lists offline ones for manual follow-up. The updater is
        /// stopped first so background polling does not share the comms link with the long update
        /// sequence. Returns false only when the out-of-date lists cannot be built; exceptions
        /// raised while updating are caught, shown, and still return true.
        /// </summary>
        public static bool Helper_AccessoryHandler_Accessories_SynchroniseAndUpdateFirmwareIfRequired(bool flag_RestartUpdater)
        {
            try
            {
                // Stop updater
                ((MainWindow)Application.Current.MainWindow).StopUpdater();
                // Need to Get Serial Number of Remote
                List<string> remotesSerialNumbersRequiringUpdates = new List<string>();
                // The four lists are passed by ref and replaced with new lists by the callee, so
                // these instances only serve to satisfy the ref arguments.
                List<string> pagersSerialNumbersRequiringUpdates = new List<string>();
                List<string> offlineRemotesSerialNumbersRequiringUpdates = new List<string>();
                List<string> offlinePagersSerialNumbersRequiringUpdates = new List<string>();

                // On failure the callee has usually shown its own error already, so the user sees
                // that popup and then this one. The updater is started again before returning.
                if (Helper_AccessoryHandler_Accessories_GetSerialNumbersRequiringUpdates(ref remotesSerialNumbersRequiringUpdates, ref pagersSerialNumbersRequiringUpdates, ref offlineRemotesSerialNumbersRequiringUpdates, ref offlinePagersSerialNumbersRequiringUpdates) == false)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There are some issues in retrieving accessories serial numbers required to be updated.\nPlease visit the remotes and pagers window to update them.",
                        "Attention", PromptAlertWindowButtonEnum.OK);
                    // Start Update
                    ((MainWindow)Application.Current.MainWindow).StartUpdater();
                    return false;
                }

                // Determine if remote serial numbers exist for remote, if they do adapt the message and then update the relevant remotes
                bool foundRemotes = false;
                // Message example: with remotes EH123456 and GK654321 out of date, the text gains
                // a blank line, the remotes heading and one serial per line. The pagers section is
                // appended only when that list is not empty.
                string remotesFoundString = "The following accessories must be updated to ensure they are compatible.\n";

                if (remotesSerialNumbersRequiringUpdates.Count > 0)
                {
                    foundRemotes = true;
                    remotesFoundString += "\nRemotes with serial number:\n";
                    foreach (string remote in remotesSerialNumbersRequiringUpdates)
                    {

                        remotesFoundString = remotesFoundString + remote + "\n";
                    }
                }
                if (pagersSerialNumbersRequiringUpdates.Count > 0)
                {
                    foundRemotes = true;
                    remotesFoundString += "\nPagers with serial number:\n";
                    foreach (string pager in pagersSerialNumbersRequiringUpdates)
                    {
                        remotesFoundString = remotesFoundString + pager + "\n";
                    }
                }

                // Prompt user/updating
                if (foundRemotes)
                {
                    // The Continue popup blocks until it is dismissed, so updates start only after
                    // the user has seen the list. Remotes are updated before pagers, one at a
                    // time, and each call waits for its device to come back online.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(remotesFoundString, "Attention", PromptAlertWindowButtonEnum.Continue);
                    for (int i = 0; i < remotesSerialNumbersRequiringUpdates.Count; i++)
                    {
                        // The index and last index are passed, so three remotes give (0,2), (1,2)
                        // and (2,2). Each call's bool result is not checked, so a failed device
                        // does not stop the next one.
                        Helper_AccessoryHandler_UpdateSlaveFirmware(remotesSerialNumbersRequiringUpdates[i], i, remotesSerialNumbersRequiringUpdates.Count - 1);
                    }
                    for (int i = 0; i < pagersSerialNumbersRequiringUpdates.Count; i++)
                    {
                        Helper_AccessoryHandler_UpdateSlaveFirmware(pagersSerialNumbersRequiringUpdates[i], i, pagersSerialNumbersRequiringUpdates.Count - 1);
                    }

                }

                // Prepare offline accessories list message
                string offlineRemotesFoundString = "The following devices are OFFLINE and cannot be updated.\n" +
                    "Please check the accessories' wiring.\n" +
                    "\nPlease update them manually from the remotes and pagers window once back online.\n";

                // Prepare offline remotes and pagers string message
                foundRemotes = false;
                // foundRemotes is reused for the offline section, and it was reset just above, so
                // the first section's result cannot trigger the offline popup.
                if (offlineRemotesSerialNumbersRequiringUpdates.Count > 0)
                {
                    foundRemotes = true;
                    offlineRemotesFoundString += "\nOffline remotes with serial number:\n";
                    foreach (string remote in offlineRemotesSerialNumbersRequiringUpdates)
                    {
                        offlineRemotesFoundString = offlineRemotesFoundString + remote + "\n";
                    }
                }
                if (offlinePagersSerialNumbersRequiringUpdates.Count > 0)
                {
                    foundRemotes = true;
                    offlineRemotesFoundString += "\nOffline pagers with serial number:\n";
                    foreach (string pager in offlinePagersSerialNumbersRequiringUpdates)
                    {
                        offlineRemotesFoundString = offlineRemotesFoundString + pager + "\n";
                    }
                }

                // Prompt user if any accessory was skipped
                if (foundRemotes)
                {
                    // Shown after all updates have finished, so offline devices are reported last.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(offlineRemotesFoundString, "Attention", PromptAlertWindowButtonEnum.Continue);
                }
            }
            catch
            {
                // Any exception from the update calls lands here, including a zip failure thrown
                // from the version JSON step. Devices already updated keep their new firmware, and
                // the method still returns true below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There are some issues in automatically update accessory firmware.\nPlease visit the remotes and pagers window to update them.",
                        "Attention", PromptAlertWindowButtonEnum.OK);
            }
            return true;
        }

        /// <summary>
        /// Fills the out-of-date and offline lists by querying each registered remote. All four
        /// lists are replaced with new empty lists, so any content the caller passed in is
        /// discarded. Returns false only when the console's own version set cannot be read;
        /// per-device failures are sorted into the lists instead.
        /// </summary>
        public static bool Helper_AccessoryHandler_Accessories_GetSerialNumbersRequiringUpdates(ref List<string> remotesSerialNumbersRequiringUpdates, ref List<string> pagersSerialNumbersRequiringUpdates, ref List<string> offlineRemotesSerialNumbersRequiringUpdates, ref List<string> offlinePagersSerialNumbersRequiringUpdates)
        {
            string tempRetVal = string.Empty;
            // Called before the lists are reset, so any popups about unsupported registered
            // devices appear first.
            List<string> remoteSerialNumbers = Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();

            remotesSerialNumbersRequiringUpdates = new List<string>();
            pagersSerialNumbersRequiringUpdates = new List<string>();
            offlineRemotesSerialNumbersRequiringUpdates = new List<string>();
            offlinePagersSerialNumbersRequiringUpdates = new List<string>();

            // Get existing BRINOBEX firmware version
            VersionNumbers versions = new VersionNumbers();
            // Helper_VersionHandler returns an empty string on success and an error text
            // otherwise. That text is shown unchanged in the Cancel popup.
            if ((tempRetVal = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingBRINOBEX(ref versions)) != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(tempRetVal, "Error", PromptAlertWindowButtonEnum.Cancel);
                return false;
            }

            // Determine remote China / EU and adapt below
            foreach (string remoteSerialNumber in remoteSerialNumbers)
            {
                // A reply without the text ERROR counts as online. This covers the raw success
                // reply and any other non-empty text the console returns.
                if (Helper_AccessoryHandler_IsSlaveIsOnline(remoteSerialNumber).Contains("ERROR") == false)
                {
                    // Get current remote version numbers and prepare comparison
                    string tempRemoteVersion = string.Empty;
                    // An empty firmware reply, which comes from a failed query, sends the remote
                    // straight to the update list through the else branch below.
                    if ((tempRemoteVersion = Helper_AccessoryHandler_GetFirmwareVersion(remoteSerialNumber)) != string.Empty)
                    {
                        string accessoryFirmwareVersionString = string.Empty;
                        // The first matching code group selects which expected version to compare.
                        // For example, EH, FP, FM or FQ use WP4R_WPVOL; with Major 1, Minor 4 and
                        // Build 2 the expected text is "1.4.2".
                        if (remoteSerialNumber.Contains("EH") || remoteSerialNumber.Contains("FP") || remoteSerialNumber.Contains("FM") || remoteSerialNumber.Contains("FQ"))
                        {
                            accessoryFirmwareVersionString = versions.WP4R_WPVOL.Major.ToString() + "." +
                                                             versions.WP4R_WPVOL.Minor.ToString() + "." +
                                                             versions.WP4R_WPVOL.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("EJ") || remoteSerialNumber.Contains("FN"))
                        {
                            accessoryFirmwareVersionString = versions.WP10.Major.ToString() + "." +
                                                             versions.WP10.Minor.ToString() + "." +
                                                             versions.WP10.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("EW") || remoteSerialNumber.Contains("FR"))
                        {
                            accessoryFirmwareVersionString = versions.WPBT.Major.ToString() + "." +
                                                             versions.WPBT.Minor.ToString() + "." +
                                                             versions.WPBT.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GH") || remoteSerialNumber.Contains("GJ") || remoteSerialNumber.Contains("GK") || remoteSerialNumber.Contains("GL"))
                        {
                            accessoryFirmwareVersionString = versions.WP4R_WPVOL_EU.Major.ToString() + "." +
                                                             versions.WP4R_WPVOL_EU.Minor.ToString() + "." +
                                                             versions.WP4R_WPVOL_EU.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GT") || remoteSerialNumber.Contains("GU") || remoteSerialNumber.Contains("GR") || remoteSerialNumber.Contains("GS")
                            || remoteSerialNumber.Contains("HB") || remoteSerialNumber.Contains("HC") || remoteSerialNumber.Contains("HD") || remoteSerialNumber.Contains("HE"))
                        {
                            accessoryFirmwareVersionString = versions.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString() + "." +
                                                             versions.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString() + "." +
                                                             versions.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GM") || remoteSerialNumber.Contains("GN"))
                        {
                            accessoryFirmwareVersionString = versions.WPBT_EU.Major.ToString() + "." +
                                                             versions.WPBT_EU.Minor.ToString() + "." +
                                                             versions.WPBT_EU.Build.ToString();
                        }

                        // The comparison is a substring test on the first line of the reply, so
                        // "1.4.2" matches a reply of "v1.4.2". Any reply that does not contain the
                        // expected text marks the remote for update.
                        if (tempRemoteVersion.Contains(accessoryFirmwareVersionString) == false)
                        {
                            remotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                        }
                    }
                    else
                    {
                        remotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                    }
                }
                else
                {
                    // Offline remotes are never queried for their version. They are reported
                    // separately and skipped by the automatic update.
                    offlineRemotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the console whether the accessory is running its application, with one retry after
        /// 500 ms. Returns the raw reply, or the fixed text "ERROR: Slave is not online." when both
        /// attempts get an empty reply. Callers therefore test for the substring ERROR rather than
        /// for an empty string.
        /// </summary>
        public static string Helper_AccessoryHandler_IsSlaveIsOnline(string serialNumberShort)
        {
            string tempRetVal = string.Empty;
            if ((tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("slave isinapp " + serialNumberShort)) == string.Empty)
            {
                tempRetVal = string.Empty;
                // A single 500 ms pause separates the two attempts, so an absent device costs
                // about half a second plus two command round trips per call.
                MainWindowHelper.Helper_WaitForXMilliSeconds(500);
                if ((tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console_NoErrorReporting("slave isinapp " + serialNumberShort)) == string.Empty)
                {
                    Console.WriteLine("Slave is not online.");
                    tempRetVal = "ERROR: Slave is not online.";
                }
            }
            return tempRetVal;
        }

        /// <summary>
        /// Returns the first line of the fw ver reply, so "1.4.2\r\nSUCCESS" gives "1.4.2". A reply
        /// with no carriage return makes IndexOf return -1 and Substring throw; the catch then
        /// returns the whole reply untrimmed.
        /// </summary>
        public static string Helper_AccessoryHandler_GetFirmwareVersion(string serialNumberShort)
        {
            string tempRetVal = string.Empty;
            try
            {
                // After this popup the code carries on: Substring(0, -1) on the empty string
                // throws, the exception is swallowed, and an empty string is returned.
                if ((tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fw ver " + serialNumberShort)) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot get the firmware version.", "Error", PromptAlertWindowButtonEnum.Continue);
                }

                // Ensure reading is complete
                tempRetVal = tempRetVal.Substring(0, tempRetVal.IndexOf("\r"));
            }
            catch
            {
                // Do nothing;
            }

            return tempRetVal;
        }

        /// <summary>
        /// Deletes a file on the console file system with fs del_f, wrapping the path in quotes so
        /// spaces survive. Returns the console reply; an empty reply is only logged, and callers
        /// decide whether to act on it.
        /// </summary>
        public static string Helper_AccessoryHandler_DeleteFile(string filepath)
        {
            string tempRetVal = string.Empty;
            tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f \"" + filepath + "\"");
            if (tempRetVal == string.Empty)
            {
                Console.WriteLine("Cannot delete file in firmware. Path is: " + filepath);
            }
            return tempRetVal;
        }

        /// <summary>
        /// Pushes firmware to one accessory in three phases. First, sendfw streams progress lines
        /// until a terminal line. Then slave update restarts the device, which is polled until it
        /// is back online. Finally a second slave update delivers configuration before the version
        /// JSON is refreshed. Returns false on a read exception, if the device never comes back, or
        /// if the final reply contains ERROR.
        /// </summary>
        public static bool Helper_AccessoryHandler_UpdateSlaveFirmware(string serialNumberShort, int currIndex, int totalCount)
        {
            string echo_recv;
            bool returnValue = true;

            // Stop updater
            ((MainWindow)Application.Current.MainWindow).StopUpdater();

            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("sendfw " + serialNumberShort);

            // Wait for command to be handled
            MainWindowHelper.Helper_WaitForXMilliSeconds(2000);

            // Reads one line per pass after a 100 ms pause. The loop ends only on the
            // no-later-version line, on a SUCCESS line, or through the exception path; lines
            // matching no branch are ignored and the next line is read.
            while (true)
            {
                MainWindowHelper.Helper_WaitForXMilliSeconds(100);
                try
                {
                    echo_recv = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                    // Branch order matters. The no-later-version check comes first so an
                    // up-to-date device ends immediately. starting is checked before % so a start
                    // line carrying a percent sign opens the progress bar instead of being parsed
                    // as a number.
                    Console.WriteLine("Firmware Update Echo: " + echo_recv);

                    // After reading line, validate for % and update accordingly
                    // What to look out for:
                    // 1) words including starting / finished
                    if (echo_recv.Contains("No later version of firmware found") == true)
                    {
                        // Dont do anything as no update required
                        break;
                    }
                    else if (echo_recv.Contains("starting") == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating Accessory Firmware");
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
                        continue;
                    }
                    // 2) words including xx%
                    else if (echo_recv.Contains("%") == true)
                    {
                        // If contains % sign, its a progress update
                        string[] splitStr = System.Text.RegularExpressions.Regex.Split(echo_recv, "%");
                        // Set progress
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(Int32.Parse(splitStr[0]));
                        // For the percent parse above: "45% sent" splits into "45" and sets the
                        // bar to 45. The text before the first % must be a plain integer;
                        // "Progress 45%" makes Int32.Parse throw, which ends the update through
                        // the catch with false.
                        continue;
                    }
                    // 3) words including "finished "
                    else if (echo_recv.Contains("finished") == true ||
                             echo_recv == "")
                    {
                        // Either the receiving device timed out or we got a response from host
                        // "finished"
                        // do nothing and continue, do not finish before we get a response of that
                        continue;
                    }
                    // 4) words including "SUCCESS" - end process
                    else if (echo_recv.Contains("SUCCESS") == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(100);
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        // Lines containing finished, and empty lines, are consumed by the branch
                        // above, so only a line with SUCCESS but without finished reaches this
                        // branch and ends the transfer phase.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    // The exception message is passed as detail text to the popup, so the raw port
                    // error is visible to the user.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error. Unexpected comms failure during accessory firmware update", "Error", PromptAlertWindowButtonEnum.Continue, "Comport response is: " + ex.Message.ToString());
                    return false;
                }
            }

            // Send update command with the USB accessory
            Console.WriteLine("Send command: slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + serialNumberShort);

            ((MainWindow)Application.Current.MainWindow).ProgressStart("Waiting for accessory to come back online.\nThis will take around 15 seconds");
            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);

            // After a short pause one reply line is read and only logged; its content does not
            // change the flow.
            MainWindowHelper.Helper_WaitForXMilliSeconds(100);
            // Wait for reply
            Console.WriteLine("REPLY: " + ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine());

            // Wait for the accessory to come back online
            MainWindowHelper.Helper_WaitForXMilliSeconds(4000);
            bool flag_IsSlaveInApp = false;
            // Polls up to 15 times, waiting 1 s after each miss. Each miss also includes the 500
            // ms retry inside IsSlaveIsOnline, so together with the 4 s wait above, the worst case
            // is roughly 4 + 15 × 1.5 = 26.5 s plus command time.
            for (int i = 0; i < 15; i++)
            {
                if (Helper_AccessoryHandler_IsSlaveIsOnline(serialNumberShort).Contains("ERROR") == false)
                {
                    flag_IsSlaveInApp = true;
                    break;
                }
                else
                {
                    // Letting the UI update between polls keeps the progress window responsive
                    // during the blocking waits.
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    MainWindowHelper.Helper_WaitForXMilliSeconds(1000);
                }
            }

            // If accessory is not online, then something went wrong
            if (flag_IsSlaveInApp == false)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                // A device that never answers has had its firmware phase run, but the
                // configuration push and the version JSON refresh are skipped.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wall panel did not come online after serial number written", "Error", PromptAlertWindowButtonEnum.Continue);
                returnValue = false;
                return returnValue;
            }

            // Else, accesory is back online, so assume firmware update is successful and call write configuration
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            // Send update command with the USB accessory
            Console.WriteLine("Send command again: slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + serialNumberShort);
            // The second slave update is sent once the device is back. Its reply is read after 1
            // s, and ERROR anywhere in it, in any letter case, returns false before the version
            // JSON step.
            MainWindowHelper.Helper_WaitForXMilliSeconds(1000);
            string recvAccJSONString = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
            Console.WriteLine("REPLY: " + recvAccJSONString);

            if (recvAccJSONString.ToUpper().Contains("ERROR"))
            {
                // Could not send config, fcn is broken
                return false;
            }

            // Done
            Helper_AccessoryHandler_UpdateSlaveVersionJSON(serialNumberShort, false);
            // The version JSON refresh runs without its own progress bar. It can throw when
            // zipping fails; that exception is not caught here and propagates to the caller.
            return returnValue;
        }

        /// <summary>
        /// Sends slave update to one accessory to push its configuration, waits for the device to
        /// restart and come back, then checks the follow-up reply. Returns false only when that
        /// reply contains ERROR. A device that stays offline produces a popup and a resend, but the
        /// method still goes on to read a reply.
        /// </summary>
        public static bool Helper_AccessoryHandler_UpdateSlaveXConfiguration(string serialNumberShort)
        {
            // Stop updater
            ((MainWindow)Application.Current.MainWindow).StopUpdater();

            // Send update command with the USB accessory
            Console.WriteLine("Send command: slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("slave update " + serialNumberShort + " \n");
            // The three-second wait with the Updating... caption gives the device time to act
            // before pending input is drained with ReadExisting.
            MainWindowHelper.Helper_WaitForXSeconds(3, "Updating...", true);

            string recvAccJSONString;
            // Wait for reply
            Console.WriteLine("REPLY: " + ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadExisting());
            MainWindowHelper.Helper_WaitForXSeconds(1, "Updating...", true);

            // Wait for the accessory to come back online
            bool flag_IsSlaveInApp = false;
            // Polls up to 10 times, waiting 2 s after each miss. With the 500 ms retry inside each
            // check, an absent device costs about 10 × 2.5 = 25 s before the popup.
            for (int i = 0; i < 10; i++)
            {
                if (Helper_AccessoryHandler_IsSlaveIsOnline(serialNumberShort).Contains("ERROR") == false)
                {
                    flag_IsSlaveInApp = true;
                    break;
                }
                else
                {
                    MainWindowHelper.Helper_WaitForXSeconds(2, "", false);
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                }
            }

            // If accessory is not online, then something went wrong
            if (flag_IsSlaveInApp == false)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                // After the popup the command is sent again and the code falls through to read a
                // reply rather than returning, so the final ERROR check decides the result.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wall panel did not come online after slave update is called.", "Error", PromptAlertWindowButtonEnum.Continue);
                Console.WriteLine("Send command again: slave update " + serialNumberShort);
                ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("slave update " + serialNumberShort + " \n");
            }

            MainWindowHelper.Helper_WaitForXSeconds(1, "", false);
            // ToUpper makes the check case-insensitive, so a reply containing "Error" also returns
            // false.
            recvAccJSONString = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
            Console.WriteLine("REPLY: " + recvAccJSONString);

            if (recvAccJSONString.ToUpper().Contains("ERROR"))
            {
                // Could not send config, fcn is broken
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes one accessory's version.json. It downloads the file from the device, parses
        /// it, replaces AppVersion with the live fw ver reply and rewrites the local copy. It then
        /// deletes and re-sends the device copy, and re-zips and uploads the whole slave folder.
        /// Returns false only if the local rewrite fails; a missing local file throws from the
        /// FileStream, and a zip failure throws an Exception.
        /// </summary>
        public static bool Helper_AccessoryHandler_UpdateSlaveVersionJSON(string serialNumberShort, bool showProgress)
        {
            bool returnValue = true;

            // Start/Update Progress Bar
            if (showProgress)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating accessory version configuration");
                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
            }

            // Get version JSON from accessory
            Helper_AccessoryHandler_DownloadVersionJSONFromDevice(serialNumberShort);

            // Local path of the downloaded version.json: app path \slave\<serialnumber>\version.json
            string serialNumberSlaveint = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath(), serialNumberShort)
                + @"/" + "version.json";

            // This object is replaced by the parser result below. The parser returns defaults for
            // empty or invalid content, so an empty version.json yields a default Config_Version.
            Config_Version slaveVersionNumber = new Config_Version();

            // Open the file
            FileStream fs = new FileStream(serialNumberSlaveint, FileMode.Open, FileAccess.Read);

            // Read the file contents
            StreamReader sr = new StreamReader(fs, UTF8Encoding.UTF8);
            // Trim removes surrounding whitespace here; NUL characters are removed later by the
            // parser.
            string jsonString = sr.ReadToEnd().Trim();
            sr.Close();
            fs.Close();

            // Convert from JSON string to object and save
            slaveVersionNumber = Helper_Version_ConvertJSONStringToObject(jsonString);
            // AppVersion comes from the device's fw ver reply, not from the file, so the stored
            // value tracks the running firmware. If that query fails, it becomes an empty string.
            slaveVersionNumber.AppVersion = Helper_AccessoryHandler_GetFirmwareVersion(serialNumberShort);

            try
            {
                // Create a file
                using (StreamWriter outputFile = new StreamWriter(serialNumberSlaveint))
                {
                    // Non-indent output
                    string output = Newtonsoft.Json.JsonConvert.SerializeObject(slaveVersionNumber);
                    // The object is serialised with Newtonsoft on a single line. StreamWriter
                    // truncates the existing file, so the downloaded content is fully replaced.
                    outputFile.Write(output);
                    outputFile.Close();
                }
            }
            catch (Exception ex)
            {
                // A write failure is reported and recorded in the return value. The method still
                // deletes the device copy, sends the local file and zips below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                returnValue = false;
            }

            // Send back version.json to firmware
            string accessoryVersionJsonFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath()
                + serialNumberShort + "/" + "version.json";
            // The remote path mirrors the local one: the serial folder under the accessory folder,
            // then version.json.
            string accessoryVersionJsonRemoteFilepath = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath()
                + serialNumberShort + "/" + "version.json";

            // Delete existing version.json in firmware accessory folder
            Helper_AccessoryHandler_DeleteFile(accessoryVersionJsonRemoteFilepath);

            // Send to device
            Helper_ConfigurationController.Helper_AccessoryX_SendConfigToDevice(accessoryVersionJsonFilePath, accessoryVersionJsonRemoteFilepath, true);

            // Zipup config files again and upload it to firmware
            string zipContent = Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
            // Zip errors come back as strings starting with ERROR: and are turned into an
            // exception here with that prefix removed, so callers see them as thrown.
            if (zipContent.Contains("ERROR"))
            {
                throw new Exception("ERROR: Failed to save zip configurations.\n" + "Error was: " + zipContent.Replace("ERROR: ", ""));
            }

            // The progress bar is stopped only when this call started it.
            if (showProgress)
            {
                // Stop progress bar
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
            }

            return returnValue;
        }

        /// <summary>
        /// Rebuilds the console pairing table, then walks the local slave folders. For each folder
        /// named like a supported serial, it sends slave update and refreshes that accessory's
        /// version JSON. Finally it re-zips and uploads the slave folder. Returns an empty string
        /// on success, or an ERROR: text that is also shown in a popup.
        /// </summary>
        public static string Helper_AccessoryHandler_UpdateAllAccessoriesConfiguration()
        {
            string tempRetVal = string.Empty;

            try
            {
                // Rebuild the pairing table
                if ((tempRetVal = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave rebuild list")) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Rebuilding the pairing table failed", "Attention", PromptAlertWindowButtonEnum.OK);
                    // This failure returns before the progress bar starts, so there is nothing to
                    // stop.
                    return ("ERROR: Rebuilding the pairing table failed");
                }

                // Start progress bar
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating accessory configuration..");

                // Go through all accessory folders in app path and update configurations to device
                string[] slaveFolderName = System.IO.Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
                // Progress example: with four folders the bar shows 0, 25, 50 and 75 before each
                // folder. Integer division keeps it below 100, and the bar is stopped after the
                // loop.
                for (int i = 0; i < slaveFolderName.Length; i++)
                {
                    // Calculate progress and update (%)
                    int calculatedProgress = (i * 100) / slaveFolderName.Length;
                    ((MainWindow)Application.Current.MainWindow).ProgressUpdate(calculatedProgress);

                    // GetFileName on a directory path returns its last segment, which is the
                    // serial the folder is named after.
                    string tempDirPath = Path.GetFileName(slaveFolderName[i]);

                    // At this point, we need to validate prefix of the serialnumber
                    // This is due to the update all function sends to device and will fail / crash accessory app if prefix is not
                    // matched / wrong
                    if (tempDirPath != "" && tempDirPath.Length == 8)
                    {
                        // Here the code must be the first two characters, so a folder name must be
                        // exactly eight characters long and start with one of the 23 accepted
                        // codes. Other folders are skipped without any message.
                        if (tempDirPath.StartsWith("EH") || tempDirPath.StartsWith("FP")
                           || tempDirPath.StartsWith("EJ") || tempDirPath.StartsWith("FN")
                           || tempDirPath.StartsWith("FM") || tempDirPath.StartsWith("FQ")
                           || tempDirPath.StartsWith("EW") || tempDirPath.StartsWith("FR")
                           || tempDirPath.StartsWith("GC") || tempDirPath.StartsWith("GH")
                           || tempDirPath.StartsWith("GJ") || tempDirPath.StartsWith("GK")
                           || tempDirPath.StartsWith("GL") || tempDirPath.StartsWith("GT")
                           || tempDirPath.StartsWith("GU") || tempDirPath.StartsWith("GR")
                           || tempDirPath.StartsWith("GS") || tempDirPath.StartsWith("HB")
                           || tempDirPath.StartsWith("HC") || tempDirPath.StartsWith("HD")
                           || tempDirPath.StartsWith("HE") || tempDirPath.StartsWith("GM")
                           || tempDirPath.StartsWith("GN"))
                        {
                            // Send update command with the USB accessory
                            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + tempDirPath) != string.Empty)
                            {
                                // Set firmware JSON version and upload to firmware
                                Helper_AccessoryHandler_UpdateSlaveVersionJSON(tempDirPath, false);
                            }
                        }
                    }
                }

                // Stop progress bar
                ((MainWindow)Application.Current.MainWindow).ProgressStop();

                // Zipup config files again and upload it to firmware
                string zipContent = Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                // Zip failures inside the try become exceptions, so they share the single catch
                // and popup below.
                if (zipContent.Contains("ERROR"))
                {
                    throw new Exception("Failed to save zip configurations.\n" + "Error was: " + zipContent.Replace("ERROR: ", ""));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from directory enumeration, from UpdateSlaveVersionJSON (a missing
                // file or a zip error) and from the final zip all end here and are reported the
                // same way.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Failed to update all accessories configurations.\nError was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: Failed to update all accessories configurations.\nError was: " + ex.Message.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Fetches the device's version.json for one serial into the local slave folder by XMODEM.
        /// It first switches the console to the D: drive and into that serial's folder; if either
        /// command returns an empty reply, it shows a popup and returns false. A local empty file
        /// is prepared before the transfer.
        /// </summary>
        public static bool Helper_AccessoryHandler_DownloadVersionJSONFromDevice(string serialNumberShort)
        {
            ((MainWindow)Application.Current.MainWindow).StopUpdater();

            // Send command to set console to firmware folder
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:") == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + serialNumberShort) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            // Generate local empty file for config file
            string localFilePath = Helper_ConfigurationController.Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort + "\\" + "version.json");

            // Get remote filepath
            string remoteFilepath = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNumberShort + "/" + "version.json";

            // A transfer that returns false is only logged, and an exception shows a popup. Both
            // return false; the progress bar is stopped only on the success path.
            try
            {
                // Try retrieve single file using xmodem
                if (Helper_ConfigurationController.Helper_FileSystem_XMODEM_RetrieveSingleFile(remoteFilepath, localFilePath, true, false, false, false) == false)
                {
                    Console.WriteLine("Helper_AccessoryHandler_DownloadVersionJSONFromDevice error.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Accessory version configuration retrieval failed. " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            ((MainWindow)Application.Current.MainWindow).ProgressStop();
            return true;
        }

        /// <summary>
        /// Rebuilds the zipped copy of the local slave folder and, when doUploadFlag is set and the
        /// app is online, sends it to the device by XMODEM. Returns an ERROR: text when the folder
        /// is missing or zipping fails, each also shown as a popup. A failed send is shown but
        /// still returns an empty string.
        /// </summary>
        public static string Helper_ExportAndUploadAccessoryConfigurationToZipFile(bool doUploadFlag)
        {
            // First validate if existing slave folder Exists
            try
            {
                // Check slave folder exists
                if (System.IO.Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()) == false)
                {
                    // No folders, do nothing
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Slaves configuration directory could not be found. Please restart the application again if this happens.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Slaves configuration directory does not exist.";
                }

                // Else, Zip it up
                // First check and delete if existing zip file exists
                if (System.IO.File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                {
                    // ZipFile.CreateFromDirectory throws IOException if the destination file
                    // already exists, so the previous zip is deleted first.
                    System.IO.File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName());
                }

                // Ziup it
                System.IO.Compression.ZipFile.CreateFromDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName());
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot ZIP the Slaves configuration. Please try again.\nError is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                // The returned text is the same as for a missing folder; the actual exception
                // message appears only in the popup.
                return "ERROR: Slaves configuration directory does not exist.";
            }

            // Send to device
            if (doUploadFlag)
            {
                // In offline mode the zip is still rebuilt locally, but nothing is sent.
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false)
                {
                    if (Helper_ConfigurationController.Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), true, true, true) == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Restores the local slave folder from the zipped copy. When the zip exists, the current
        /// folder is deleted recursively, Helper_CreateDirectories is called, and the zip is
        /// extracted into the folder. Returns an empty string when no zip exists or on success, and
        /// an ERROR: text when extraction or the file checks throw.
        /// </summary>
        public static string Helper_UnzipAccessoryConfigurationZipFile()
        {
            try
            {
                // Check zip file exists
                if (System.IO.File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                {
                    // Slave folder exists, so delete it first
                    if (System.IO.Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                    {
                        // Try delete
                        try
                        {
                            // A failed delete is reported but not returned, and extraction is
                            // still attempted.
                            System.IO.Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the slave folder. \n" +
                                "Default configuration is used.\n" +
                                "Issue is: " + ex.Message.ToString(), "Default configuration",
                                PromptAlertWindowButtonEnum.Confirm);
                        }

                        // Create Directory
                        Helper_ApplicationPathHandler.Helper_CreateDirectories();
                    }

                    // Unzip it
                    try
                    {
                        // ExtractToDirectory without the overwrite option throws IOException when
                        // a file for an entry already exists. Leftovers from a failed delete can
                        // therefore make extraction fail and return an error.
                        System.IO.Compression.ZipFile.ExtractToDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
                    }
                    catch (Exception ex)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with extracting the slave zip file. \n" +
                                "Default configuration is used.\n" +
                                "Issue is: " + ex.Message.ToString(), "Default configuration",
                                PromptAlertWindowButtonEnum.Confirm);
                        return "ERROR: " + ex.Message.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the existence checks, or from Helper_CreateDirectories, are
                // returned as text without a popup.
                return "ERROR: " + ex.Message.ToString();
            }
            return string.Empty;
        }
        #endregion
    }
}
