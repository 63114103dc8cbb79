/*
 * Holds the in-memory model of a device configuration as plain data types nested inside
 * RepoConfig, which callers reach as RepoConfig.TypeName. ActiveRepository is the root: its
 * constructor builds one instance of each sub-object, so a fresh repository never has a null
 * branch among the members it creates. Below it sit wallpanel lists and slots, per-button, LED and
 * encoder configuration, version records and small value-type settings structs. The code has no
 * logic beyond creating members and setting initial values; GetDeviceModeRepo returns a constant.
 * Unknown values are marked in more than one way: 9999, -1 or an empty string, depending on the
 * type.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using System.Collections.Generic;
using System.Windows;

namespace PelteNia.Repository
{
    public class RepoConfig
    {
        #region "Constants"

        /// <summary>
        /// Wallpanels_Paired_ZoneX pre-fills this same count of 16 entries and Zones_Wallpanels has
        /// 16 slots, but no code ties those to this constant, so changing it changes neither.
        /// </summary>
        public const int MAX_NUM_EXTERNAL_REMOTES = 16;
        public const int MAX_NUM_EXTERNAL_REMOTES_CONTROLS = 10;
        /// <summary>
        /// Sentinel used only by WallpanelX_Properties (pcbid, config); Config_Version.pcbid and
        /// the RS485 and version types use -1 instead, so an 'unknown' test has to match the type
        /// being checked.
        /// </summary>
        public const int DEFAULT_UNKNOWN_INT = 9999;
        /// <summary>
        /// Strings given this default are never null on a new object, unlike
        /// Device_Version.serial/model, Device_Rs485_SlaveX.serial and struct strings, which start
        /// null.
        /// </summary>
        public const string DEFAULT_UNKNOWN_STRING = "";

        /// <summary>
        /// Each unsuffixed prefix holds the same value as its _W variant, while _B differs, so a
        /// match by value cannot tell the unsuffixed and _W constants apart.
        /// </summary>
        public const string DEVICEPREFIX_WP10 = "EJ";
        public const string DEVICEPREFIX_WP10_W = "EJ";
        public const string DEVICEPREFIX_WP10_B = "FN";
        public const string DEVICEPREFIX_WP4R = "EH";
        public const string DEVICEPREFIX_WP4R_W = "EH";
        public const string DEVICEPREFIX_WP4R_B = "FP";
        public const string DEVICEPREFIX_WPVOL = "FM";
        public const string DEVICEPREFIX_WPVOL_W = "FM";
        public const string DEVICEPREFIX_WPVOL_B = "FQ";
        public const string DEVICEPREFIX_WPBT = "EW";
        public const string DEVICEPREFIX_WPBT_W = "EW";
        public const string DEVICEPREFIX_WPBT_B = "FR";
        public const string DEVICEPREFIX_ZMPS = "EG";
        public const string DEVICEPREFIX_Z624PS = "GC";
        public const string DEVICEPREFIX_BRINOBEX = "GA";
        public const string DEVICEPREFIX_WP4S = "GT";
        public const string DEVICEPREFIX_WP4S_W = "GT";
        public const string DEVICEPREFIX_WP4S_B = "GU";
        public const string DEVICEPREFIX_WP4S_EU = "GR";
        public const string DEVICEPREFIX_WP4S_EU_W = "GR";
        public const string DEVICEPREFIX_WP4S_EU_B = "GS";
        public const string DEVICEPREFIX_WP4M = "HB";
        public const string DEVICEPREFIX_WP4M_W = "HB";
        public const string DEVICEPREFIX_WP4M_B = "HC";
        public const string DEVICEPREFIX_WP4M_EU = "HD";
        public const string DEVICEPREFIX_WP4M_EU_W = "HD";
        public const string DEVICEPREFIX_WP4M_EU_B = "HE";
        public const string DEVICEPREFIX_WP4R_EU = "GJ";
        public const string DEVICEPREFIX_WP4R_EU_W = "GJ";
        public const string DEVICEPREFIX_WP4R_EU_B = "GH";
        public const string DEVICEPREFIX_WPVOL_EU = "GL";
        public const string DEVICEPREFIX_WPVOL_EU_W = "GL";
        public const string DEVICEPREFIX_WPVOL_EU_B = "GK";
        public const string DEVICEPREFIX_WPBT_EU = "GN";
        public const string DEVICEPREFIX_WPBT_EU_W = "GN";
        public const string DEVICEPREFIX_WPBT_EU_B = "GM";
        /// <summary>
        /// Unlike the two-character prefixes above, this value is eight characters long and
        /// DEVICEPREFIX_DUMMYSLAVEWP is three, so code that compares prefixes has to use each
        /// constant's own length.
        /// </summary>
        public const string DEVICEPREFIX_WALLPANELS = "NSNN1234";
        public const string DEVICEPREFIX_DUMMYSLAVEWP = "XXX";
        /// <summary>
        /// The sixteen postfixes form a letter A–D by digit 1–4 grid, the same pattern as the
        /// zoneA_wallpanel1…zoneD_wallpanel4 fields of Zones_Wallpanels.
        /// </summary>
        public const string DEVICEPOSTFIX_DUMMYWPA1 = "A1";
        public const string DEVICEPOSTFIX_DUMMYWPA2 = "A2";
        public const string DEVICEPOSTFIX_DUMMYWPA3 = "A3";
        public const string DEVICEPOSTFIX_DUMMYWPA4 = "A4";
        public const string DEVICEPOSTFIX_DUMMYWPB1 = "B1";
        public const string DEVICEPOSTFIX_DUMMYWPB2 = "B2";
        public const string DEVICEPOSTFIX_DUMMYWPB3 = "B3";
        public const string DEVICEPOSTFIX_DUMMYWPB4 = "B4";
        public const string DEVICEPOSTFIX_DUMMYWPC1 = "C1";
        public const string DEVICEPOSTFIX_DUMMYWPC2 = "C2";
        public const string DEVICEPOSTFIX_DUMMYWPC3 = "C3";
        public const string DEVICEPOSTFIX_DUMMYWPC4 = "C4";
        public const string DEVICEPOSTFIX_DUMMYWPD1 = "D1";
        public const string DEVICEPOSTFIX_DUMMYWPD2 = "D2";
        public const string DEVICEPOSTFIX_DUMMYWPD3 = "D3";
        public const string DEVICEPOSTFIX_DUMMYWPD4 = "D4";

        #endregion

        /// <summary>
        /// Reads no state and always returns true.
        /// </summary>
        public bool GetDeviceModeRepo()
        {
            return true;
        }

        #region "Wallpanels_Discovered Tree"

        /// <summary>
        /// Starts empty and grows as panels are added; ObservableCollection raises
        /// CollectionChanged on add, remove and replace, so WPF views bound to it update, but edits
        /// to an item's own properties raise nothing.
        /// </summary>
        public class Wallpanels_Discovered
        {
            public ObservableCollection<WallpanelX_Properties> wallpanels = new ObservableCollection<WallpanelX_Properties>();
        }

        #endregion

        #region "Wallpanels_Paired_ZoneA"

        /// <summary>
        /// Pre-filled with 16 default WallpanelX_Properties, so indexes 0–15 are valid at once; a
        /// slot counts as empty by its defaults (pcbid 9999, blank strings), not by null.
        /// ActiveRepository holds four separate instances, one per zone, so zones never share
        /// entries.
        /// </summary>
        public class Wallpanels_Paired_ZoneX
        {
            public ObservableCollection<WallpanelX_Properties> wallpanels = new ObservableCollection<WallpanelX_Properties>()
            {
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties(),
                new WallpanelX_Properties()
            };
        }
        #endregion

        #region "Zones_Wallpanels"

        /// <summary>
        /// Sixteen public fields, each initialised to its own ZoneX_WallpanelY, so writing through
        /// one slot never affects another. They are fields, not properties: WPF binding only
        /// resolves properties, and System.Text.Json skips public fields unless IncludeFields is
        /// set.
        /// </summary>
        public class Zones_Wallpanels
        {
            public ZoneX_WallpanelY zoneA_wallpanel1 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneA_wallpanel2 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneA_wallpanel3 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneA_wallpanel4 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneB_wallpanel1 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneB_wallpanel2 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneB_wallpanel3 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneB_wallpanel4 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneC_wallpanel1 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneC_wallpanel2 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneC_wallpanel3 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneC_wallpanel4 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneD_wallpanel1 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneD_wallpanel2 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneD_wallpanel3 = new ZoneX_WallpanelY();
            public ZoneX_WallpanelY zoneD_wallpanel4 = new ZoneX_WallpanelY();
        }
        #endregion

        #region "BRINOBEX_ZONEA"

        /// <summary>
        /// Pairs a panel's properties with its configuration; both are created per instance, so
        /// neither is null on a new slot.
        /// </summary>
        public class ZoneX_WallpanelY
        {
            public WallpanelX_Properties properties = new WallpanelX_Properties();
            public WallpanelX_Configurations configurations = new WallpanelX_Configurations();
        }
        #endregion

        #region "BRINOBEX_WPXX_WALLPANELX_PROPERTIES"

        /// <summary>
        /// wallpanelZoneXEnum starts at its enum's zero value and onlinestatus starts false. The
        /// three nested param collections start empty at both levels, so an inner collection has to
        /// be added before it can be indexed; for example, paramx[0][0] throws
        /// ArgumentOutOfRangeException on a new object.
        /// </summary>
        public class WallpanelX_Properties
        {
            public WallpanelZoneXEnum wallpanelZoneXEnum { get; set; }
            public bool onlinestatus { get; set; }
            public int pcbid { get; set; } = DEFAULT_UNKNOWN_INT;
            public string name { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string model { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string serial { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string app { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string boot { get; set; } = DEFAULT_UNKNOWN_STRING;
            public int config { get; set; } = DEFAULT_UNKNOWN_INT;
            public ObservableCollection<string> control { get; set; } = new ObservableCollection<string>();
            public ObservableCollection<ObservableCollection<int>> paramx { get; set; } = new ObservableCollection<ObservableCollection<int>>();
            public ObservableCollection<ObservableCollection<int>> paramy { get; set; } = new ObservableCollection<ObservableCollection<int>>();
            public ObservableCollection<ObservableCollection<string>> paramstring { get; set; } = new ObservableCollection<ObservableCollection<string>>();
            public bool identifymode { get; set; }
        }

        /// <summary>
        /// Every field starts at -1 as an unset marker, which differs from the 9999 sentinel on
        /// WallpanelX_Properties and from SerialRS232_Config, whose fields default to 0.
        /// </summary>
        public class WallpanelX_Properties_RS485
        {
            public int address { get; set; } = -1;
            public int baudrate { get; set; } = -1;
            public int databits { get; set; } = -1;
            public int stopbits { get; set; } = -1;
            public int parity { get; set; } = -1;
        }

        #endregion

        #region "BRINOBEX_WPXX_WALLPANELX_CONFIGURATIONS"

        /// <summary>
        /// configIsDirtyFlag starts false and nothing in this type sets it, so callers that change
        /// the configuration are the ones that must raise it.
        /// </summary>
        public class WallpanelX_Configurations
        {
            public string slaveFolderName { get; set; } = "";
            public bool configIsDirtyFlag { get; set; }
        }
        #endregion

        #region "Device_Version"

        /// <summary>
        /// Each property initializer runs per construction, so every instance gets its own arrays
        /// and edits to one object's app array never show in another. pcbrev has one element and
        /// the others three, all -1 until filled; serial and model start null.
        /// </summary>
        public class Device_Version
        {
            public int[] pcbrev { get; set; } = [-1];
            public string serial { get; set; }
            public string model { get; set; }
            public int[] app { get; set; } = [-1, -1, -1];
            public int[] boot { get; set; } = [-1, -1, -1];
            public int[] dsp { get; set; } = [-1, -1, -1];
            public int[] json { get; set; } = [-1, -1, -1];
        }
        #endregion

        #region "Device_Rs485"

        /// <summary>
        /// slaves.count and slave.Count are independent values: adding to the collection does not
        /// update count, and setting count does not resize the collection.
        /// </summary>
        public class Device_Rs485
        {
            public Device_Rs485_Slaves slaves = new Device_Rs485_Slaves();

            public ObservableCollection<Device_Rs485_SlaveX> slave { get; set; } =
                new ObservableCollection<Device_Rs485_SlaveX>();
        }

        public class Device_Rs485_Slaves
        {
            public int count { get; set; }
        }

        /// <summary>
        /// serial starts null, and bus and slot start at 0, which is also an ordinary-looking
        /// number, so 0 does not by itself mean the slot is unassigned.
        /// </summary>
        public class Device_Rs485_SlaveX
        {
            public string serial { get; set; }
            public bool isOnline { get; set; }
            public int bus { get; set; }
            public int slot { get; set; }
        }


        #endregion

        #region "Bluetooth Configurations"

        /// <summary>
        /// A value type: copying it to a local and editing the copy leaves ActiveRepository
        /// unchanged. Because ActiveRepository exposes it as a field, repo.Bluetooth_Config.BT_NAME
        /// = x edits it in place; a property there would make that assignment a compile error
        /// (CS1612). Defaults are null strings, false and 0.
        /// </summary>
        public struct Bluetooth_Config
        {
            public string CONFIG_VERSION { get; set; }
            public bool BT_ENABLED { get; set; }
            public string BT_NAME { get; set; }
            public bool PIN_ENABLED { get; set; }
            public string PIN { get; set; }
            public bool PHONE_ENABLED { get; set; }
            public bool PAIRING_TIMEOUT_ENABLED { get; set; }
            public int TIMEOUT_PERIOD { get; set; }
            public string PAIRING_MODE { get; set; }
            public bool STEREO_ENABLED { get; set; }
            public string SWITCH { get; set; }
        }
        #endregion

        #region "RS232 Settings"

        /// <summary>
        /// A value type with all fields defaulting to 0, unlike the -1 unset marker in
        /// WallpanelX_Properties_RS485, so 0 here cannot be told from an explicit zero setting.
        /// </summary>
        public struct SerialRS232_Config
        {
            public int baudrate { get; set; }
            public int databits { get; set; }
            public int stopbits { get; set; }
            public int parity { get; set; }
        }
        #endregion

        #region "Inputs Configuration"

        /// <summary>
        /// A single-field value type whose name starts null when created with default or new.
        /// </summary>
        public struct Input_In
        {
            public string name { get; set; }
        }
        #endregion

        #region "Mixer Configurations"

        /// <summary>
        /// Has the same shape as Output_Out but is a separate type, so values of one cannot be
        /// assigned to the other without copying member by member.
        /// </summary>
        public struct Mixer_Mix
        {
            public bool mute { get; set; }
            public float vol { get; set; }
        }
        #endregion

        #region "Output Configuration"

        /// <summary>
        /// Defaults are mute false and vol 0; like the other structs it is copied on each
        /// assignment.
        /// </summary>
        public struct Output_Out
        {
            public bool mute { get; set; }
            public float vol { get; set; }
        }
        #endregion

        #region "Active Repository"

        /// <summary>
        /// Root object of the repository. Sub-objects are public fields, so replacing one, for
        /// example assigning a new Wallpanels_Paired_ZoneA, raises no change notification, and any
        /// view bound to the old collection keeps showing it.
        /// </summary>
        public class ActiveRepository
        {
            /// <summary>
            /// Property initializers, including the Type_* objects declared further down, run
            /// before this body, which is why the default-value assignments below can use them
            /// without a null check.
            /// </summary>
            public ActiveRepository()
            {
                Device_Version = new Device_Version();
                Device_Rs485 = new Device_Rs485();
                // For a struct, new yields the all-default value (null strings, false, 0), the
                // same as leaving the field untouched.
                Bluetooth_Config = new Bluetooth_Config();
                AudioFiles = new List<string>();
                Wallpanels_Discovered = new Wallpanels_Discovered();
                Wallpanels_Paired_ZoneA = new Wallpanels_Paired_ZoneX();
                Wallpanels_Paired_ZoneB = new Wallpanels_Paired_ZoneX();
                Wallpanels_Paired_ZoneC = new Wallpanels_Paired_ZoneX();
                Wallpanels_Paired_ZoneD = new Wallpanels_Paired_ZoneX();
                Zones_Wallpanels = new Zones_Wallpanels();

                // Default Values
                Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PostMaster;
                // Assigning a member through a property getter compiles only when the property
                // returns a reference type, so the Type_* values are objects that are changed in
                // place rather than copied.
                Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging;
                Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PostMaster;
                Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MixerMode;
                // Type_PriorityMode is declared at the end of the class but is still created
                // before this line runs, because every initializer executes before the constructor
                // body.
                Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1ThenIn2; 
            }

            /// <summary>
            /// These members are fields while the scalar settings below are auto-properties, which
            /// affects data binding and System.Text.Json serialization by default.
            /// </summary>
            public Device_Version Device_Version;
            public Device_Rs485 Device_Rs485;
            public Bluetooth_Config Bluetooth_Config;
            /// <summary>
            /// A plain List, unlike the wallpanel collections, so adding files raises no
            /// notification for bound views.
            /// </summary>
            public List<string> AudioFiles;

            public Wallpanels_Discovered Wallpanels_Discovered;
            public Wallpanels_Paired_ZoneX Wallpanels_Paired_ZoneA;
            public Wallpanels_Paired_ZoneX Wallpanels_Paired_ZoneB;
            public Wallpanels_Paired_ZoneX Wallpanels_Paired_ZoneC;
            public Wallpanels_Paired_ZoneX Wallpanels_Paired_ZoneD;
            public Zones_Wallpanels Zones_Wallpanels;

            /// <summary>
            /// All offsets and levels start at 0 and all enables at false; the code gives no range
            /// or unit for them.
            /// </summary>
            public float Paging_Offset_ZoneA { get; set; }
            public float Paging_Offset_ZoneB { get; set; }
            public float Paging_Offset_ZoneC { get; set; }
            public float Paging_Offset_ZoneD { get; set; }
            public float Paging_Chime_Level { get; set; }
            public float Paging_Volume_Level { get; set; }
            public bool Paging_Chime_Enable { get; set; }
            public float ToneGenerator_Offset_Evac { get; set; }
            public float ToneGenerator_Offset_Alert { get; set; }
            public float ToneGenerator_Offset_Intruder { get; set; }
            public float ToneGenerator_Offset_Bell { get; set; }
            public float ToneGenerator_Offset_Chime { get; set; }
            public float ToneGenerator_Offset_Message { get; set; }
            public float ToneGenerator_Volume { get; set; }
            public bool LocalInput_Enable_ZoneA { get; set; }
            public bool LocalInput_Enable_ZoneB { get; set; }
            public bool LocalInput_Enable_ZoneC { get; set; }
            public bool LocalInput_Enable_ZoneD { get; set; }

            /// <summary>
            /// Each Type_* object is created per repository, so two repositories never share a
            /// setting object.
            /// </summary>
            public PriorityVolumeType Type_PriorityVolume { get; set; } = new PriorityVolumeType();
            public PriorityPrecedenceType Type_PriorityPrecedence { get; set; } = new PriorityPrecedenceType();
            public PagingVolumeType Type_PagingVolume { get; set; } = new PagingVolumeType();
            public SourceSelectionType Type_SourceSelection { get; set; } = new SourceSelectionType();


            public bool LockInput_In1 { get; set; }
            public bool LockInput_In2 { get; set; }
            public bool LockOutput_ZoneA { get; set; }
            public bool LockOutput_ZoneB { get; set; }
            public bool LockOutput_ZoneC { get; set; }
            public bool LockOutput_ZoneD { get; set; }
            /// <summary>
            /// Defaults to true, unlike the other bool settings here, which start false.
            /// </summary>
            public bool OverrideBackpanel { get; set; } = true;
            public bool EnablePagingInTonesMode { get; set; }
            public bool Priority_Enable_In1_ZoneA { get; set; }
            public bool Priority_Enable_In1_ZoneB { get; set; }
            public bool Priority_Enable_In1_ZoneC { get; set; }
            public bool Priority_Enable_In1_ZoneD { get; set; }
            public bool Priority_Enable_In2_ZoneA { get; set; }
            public bool Priority_Enable_In2_ZoneB { get; set; }
            public bool Priority_Enable_In2_ZoneC { get; set; }
            public bool Priority_Enable_In2_ZoneD { get; set; }
            /// <summary>
            /// Starts at 100, the only non-zero numeric default among the settings; the unit is not
            /// stated here.
            /// </summary>
            public int Priority_Release_Time { get; set; } = 100;

            public PriorityModeType Type_PriorityMode { get; set; } = new PriorityModeType();
        }
        #endregion

        #region "Accessory Command Struct"

        /// <summary>
        /// A large value type: each assignment or method argument copies all 24 members, and
        /// changes made to a copy do not reach the source. Every member starts null, 0 or false.
        /// </summary>
        public struct AccessoryCommand_Properties_Struct
        {
            public string btn_command_cmd { get; set; }
            public string btn_command_name { get; set; }
            public string btn_command_statusRequest { get; set; }
            public string btn_command_statusProcess { get; set; }
            public bool btn_command_statusUsed { get; set; }
            public string btn_command_execute { get; set; }
            public bool btn_command_obeyMasterOverride { get; set; }
            public string localgpo1_state { get; set; }
            public int localgpo1_active { get; set; }
            public int localgpo1_pulse { get; set; }
            public string localgpo2_state { get; set; }
            public int localgpo2_active { get; set; }
            public int localgpo2_pulse { get; set; }
            public string localgpo3_state { get; set; }
            public int localgpo3_active { get; set; }
            public int localgpo3_pulse { get; set; }
            public string level_command_statusRequest { get; set; }
            public string level_command_statusProcess { get; set; }
            public string encoder_command_left { get; set; }
            public string encoder_command_right { get; set; }
            public int btn_activateOutputs { get; set; }
            public int btn_activateChimes { get; set; }
            public int btn_priority { get; set; }
            public string btn_filename { get; set; }
        }
        #endregion

        #region "AccessoryVersions"

        /// <summary>
        /// All versions are strings that start null, not the -1 records used by Version_Object.
        /// </summary>
        public struct Accessory_FirmwareVersions
        {
            public string WP4R { get; set; }
            public string WPVOL { get; set; }
            public string WP10 { get; set; }
            public string WPBT { get; set; }
            public string ZMPS { get; set; }
        }
        #endregion
        #region "Id_WPXX_Button_X"

        /// <summary>
        /// Wraps one Config_ButtonX that is created with each wrapper, so the Btn field is never
        /// null on a new object.
        /// </summary>
        public class Config_Button
        {
            public Config_ButtonX Btn = new Config_ButtonX();
        }
        #endregion

        #region "Id_WPXX_Led_X"

        /// <summary>
        /// Wraps one Config_LedX, created per wrapper, so each LED configuration starts with its
        /// own defaults.
        /// </summary>
        public class Config_Led
        {
            public Config_LedX Led = new Config_LedX();
        }
        #endregion

        #region "Id_WPXX_Encoder"

        /// <summary>
        /// Wraps one Config_EncoderX, created per wrapper, so Encoder is non-null on a new object.
        /// </summary>
        public class Config_Encoder
        {
            public Config_EncoderX Encoder = new Config_EncoderX();
        }
        #endregion

        #region "ConfigVersion"

        /// <summary>
        /// pcbid uses -1 as its unknown marker here, not 9999, while AccJSONVersion,
        /// ConfigVersionNumber and TabIndex start at 0 with no separate marker.
        /// </summary>
        public class Config_Version
        {
            // Device Specific
            public string UIVersion { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string DeviceName { get; set; } = DEFAULT_UNKNOWN_STRING;
            public int pcbid { get; set; } = -1;
            public string SerialNumber { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string AppVersion { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string Bootloader { get; set; } = DEFAULT_UNKNOWN_STRING;
            public string ModelName { get; set; } = DEFAULT_UNKNOWN_STRING;
            public int AccJSONVersion { get; set; }
            public string WallpanelIndex { get; set; } = DEFAULT_UNKNOWN_STRING;
            public int ConfigVersionNumber { get; set; }
            public int TabIndex { get; set; }
        }
        #endregion

        #region "ButtonX"

        /// <summary>
        /// Defaults are BtnNum -1, Used false, and StatusUsed and ObeyMasterOverride true, so a new
        /// button counts as unused yet already follows both flags.
        /// </summary>
        public class Config_ButtonX
        {
            public int BtnNum { get; set; } = -1;

            public bool Used { get; set; } = false;

            public bool StatusUsed { get; set; } = true;

            public bool Repeat { get; set; } = false;

            public bool ObeyMasterOverride { get; set; } = true;

            public int RepeatDelay { get; set; } = 0;

            public string Cmd { get; set; } = "";
            public int Zones { get; set; } = 0;
            public int Chime { get; set; } = 0;
            public int Priority { get; set; } = 0;

            /// <summary>
            /// JsonIgnore from Newtonsoft.Json leaves the Gpo members out only when Newtonsoft.Json
            /// serializes this type; System.Text.Json does not read that attribute and writes them.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            public string Gpo1 { get; set; } = "";

            [Newtonsoft.Json.JsonIgnore]
            public int Gpo1Active { get; set; } = 1;

            /// <summary>
            /// The pulse defaults to 300 and the Active members to 1; the code gives no unit or
            /// meaning for these numbers.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            public int Gpo1Pulse { get; set; } = 300;

            [Newtonsoft.Json.JsonIgnore]
            public string Gpo2 { get; set; } = "";

            [Newtonsoft.Json.JsonIgnore]
            public int Gpo2Active { get; set; } = 1;

            [Newtonsoft.Json.JsonIgnore]
            public int Gpo2Pulse { get; set; } = 300;

            [Newtonsoft.Json.JsonIgnore]
            public string Gpo3 { get; set; } = "";

            [Newtonsoft.Json.JsonIgnore]
            public int Gpo3Active { get; set; } = 1;

            [Newtonsoft.Json.JsonIgnore]
            public int Gpo3Pulse { get; set; } = 300;

            /// <summary>
            /// Independent of Cmd: filling this list does not change Cmd, and Cmd does not change
            /// the list.
            /// </summary>
            public List<string> Command { get; set; } = new List<string>();

            public string Filename { get; set; } = "";
        }
        #endregion

        #region "EncoderX"

        /// <summary>
        /// A new encoder is unused with empty left and right commands, never null.
        /// </summary>
        public class Config_EncoderX
        {
            public bool Used { get; set; }
            public string CommandLeft { get; set; } = "";
            public string CommandRight { get; set; } = "";
        }
        #endregion

        #region "LedX"

        /// <summary>
        /// LedNum -1 marks an LED not yet numbered, matching BtnNum on Config_ButtonX.
        /// </summary>
        public class Config_LedX
        {
            public int LedNum { get; set; } = -1;
            public bool StatusUsed { get; set; }
            public string StatusRequest { get; set; } = "";
            public string StatusProcess { get; set; } = "";
        }
        #endregion

        #region "Slave"

        /// <summary>
        /// address is a string here, while WallpanelX_Properties_RS485 stores it as an int.
        /// protocol_version starts at 1 and tx_switch at true; the fw_ver and cfg_ver members start
        /// at 0, not the -1 used by Version_Object.
        /// </summary>
        public class Config_Slave
        {
            public string address { get; set; } = "";
            public string model { get; set; } = "";
            public int protocol_version { get; set; } = 1;
            public int fw_ver_major { get; set; }
            public int fw_ver_minor { get; set; }
            public int fw_ver_build { get; set; }
            public int cfg_ver { get; set; }
            public bool tx_switch { get; set; } = true;
            public int bus { get; set; }
            public int slot { get; set; }
        }
        #endregion

        #region "Version_Object"

        /// <summary>
        /// All four parts start at -1, so a record that was never filled can be told apart from a
        /// real version such as 0.0.0.0.
        /// </summary>
        public class Version_Object
        {
            public int Major { get; set; } = -1;
            public int Minor { get; set; } = -1;
            public int Build { get; set; } = -1;
            public int Revision { get; set; } = -1;
        }
        #endregion

        #region "VersionNumbers"

        /// <summary>
        /// Each member is a separate Version_Object created per instance and exposed as a public
        /// field, so every device family starts at -1.-1.-1.-1.
        /// </summary>
        public class VersionNumbers
        {
            public Version_Object UIVersion = new Version_Object();
            public Version_Object FirmwareVersion = new Version_Object();
            public Version_Object WP4R_WPVOL = new Version_Object();
            public Version_Object WP10 = new Version_Object();
            public Version_Object WPBT = new Version_Object();
            public Version_Object PagingStation = new Version_Object();
            public Version_Object ISCP = new Version_Object();
            public Version_Object WP4R_WPVOL_EU = new Version_Object();
            public Version_Object WP4S_WP4S_EU_WP4M_WP4M_EU = new Version_Object();
            public Version_Object WPBT_EU = new Version_Object();
        }
        #endregion

        #region "File Properties"

        /// <summary>
        /// All three members start as empty strings, never null.
        /// </summary>
        public class File_Properties
        {
            public string filename { get; set; } = "";
            public string filepath { get; set; } = "";
            public string filetype { get; set; } = "";
        }
        #endregion
    }
}
