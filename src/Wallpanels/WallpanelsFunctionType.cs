using System;

namespace PelteNia.Wallpanels
{
    public class WallpanelsFunctionType // Determines Function of Single Wallpanel. This type is not a configuration value. WallpanelsFunctionType is used for User control GUI simplification.
    {
        public WallpanelsFunctionEnum wallpanelsFunctionEnum { get; set; }
    }
}
