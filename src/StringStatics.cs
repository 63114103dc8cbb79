/*
 * Fixed texts the views read with x:Static.
 */
namespace PelteNia
{
    public static class StringStatics
    {
        public const string STR_WallpanelUpdateRegistrationTitle = "Wallpanel Update Status";
        public const string EXIT = "Exit";
    }
}
