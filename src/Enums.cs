/*
 * Enumerations and constants shared across the windows, helpers and repository: wallpanel slots,
 * remote models, tones, output masks, prompt buttons and the text tokens of device replies.
 */
namespace PelteNia
{
    using System;

    // A wallpanel slot: zone letter and position; ZZ is an unset slot.
    public enum WallpanelZoneXEnum { ZZ, A1, A2, A3, A4, B1, B2, B3, B4, C1, C2, C3, C4, D1, D2, D3, D4 }

    public enum PriorityTones { EVAC, ALERT, INTRUDER, BELL, CHIME }

    // Zone bitmask of a wallpanel action.
    [Flags]
    public enum OutputSelectorEnumType { Output1 = 1, Output2 = 2, Output3 = 4, Output4 = 8 }

    public enum WallpanelUpdateStatusEnum { NONE, WAITING, UPDATING, FAILED, SUCCESSFUL, OFFLINE, NOUPDATEREQUIRED }

    public enum TextInputValidatorEnum { AlphaNumeric, AsciiPrintable, Alphabets, Numbers }

    public enum CommsOperation { GET, SET, bAll_Filenames }

    public static class Constants
    {
        public const string STRING_FIRMWARE_OPEN_SQUARE_BRACKET = "[";
        public const string STRING_FIRMWARE_CLOSE_SQUARE_BRACKET = "]";
        public const string STRING_FILE_SYSTEM_QUOTE = "\"";
    }

    public static class Helper_EnumHelpers
    {
        public static bool Helper_EnumIsSet<T>(T value, T flag) where T : Enum
        {
            return value.HasFlag(flag);
        }
    }
}

namespace PelteNia.Repository
{
    // The member names are written as model names.
    public enum RemoteControlEnumType { None, Unknown, WP10, WP4R, WPVOL, WPBT, ZMPS, Z624PS, WP4S, WP4S_EU, WP4M, WP4M_EU, WP4R_EU, WPVOL_EU, WPBT_EU }
}

namespace PelteNia.DialogBoxes
{
    // The member name is the button caption.
    public enum PromptAlertWindowButtonEnum { OK, Continue, Confirm, Cancel }

    public enum PromptPopupWindowButtonEnum { YesNo, UpdateCancel, ContinueCancel }

    public enum PromptOptionsWindowButtonEnum { RetrieveSend, SendModifiedSendAll, RetrieveRemove, CommunicationsOption }

    // Closing the prompt cancels: CANCEL is the default result, and CENTER and Close are the same value.
    public enum PromptOptionsWindowButtonResultEnum { CANCEL, LEFT, RIGHT, CENTER = CANCEL, Close = CANCEL }
}

namespace PelteNia.Wallpanels
{
    public enum WallpanelsFunctionEnum { SourceSelection, MasterVolumeControls, MessagePlayer }

    public enum WallpanelsModeEnum { Disabled, Enabled }

    public enum PairingModeEnum { Off, On }

    public enum PairingHistoryEnum { AlwaysForget, RememberDevices }
}
