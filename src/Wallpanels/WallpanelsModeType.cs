/*
 * Holds one wallpanel mode enum value in a settable property.
 */
namespace PelteNia.Wallpanels
{
    public class WallpanelsModeType
    {
        /// <summary>
        /// Reads as the enum's zero value until assigned.
        /// </summary>
        public WallpanelsModeEnum wallpanelsModeEnum { get; set; }
    }
}
