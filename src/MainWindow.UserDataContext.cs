using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics; // To call process for other exe's
using System.Threading; // To Sleep()
using System.Windows.Threading; // dispatch timer to scroll console view
using System.Windows.Markup;
using System.Resources;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Xceed.Wpf.Toolkit;
using System.ServiceProcess;
using System.Windows.Media.Converters;
using ToggleSwitch;
using PelteNia.Wallpanels;
using PelteNia.Usercontrols;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.Json;

namespace PelteNia
{
    /// <summary>
    /// BRINOBEX Configuration Tool. Main Window
    /// </summary>
    public partial class MainWindow : Window
    {
        /// This type is not a configuration value.  
        ///  UserDataContext is used to make radio buttons easier to work with.
        ///  They are automatically updated, and automatically tied to the front panel GUI.
        public class UserDataContext
        {
            public PriorityVolumeType priorityVolumeType { get; set; }
            public PriorityPrecedenceType priorityPrecedenceType { get; set; }
            public PagingVolumeType pagingVolumeType { get; set; }
            public SourceSelectionType sourceSelectionType { get; set; }
            public PriorityModeType priorityModeType { get; set; }
        }
        public class EnumToBooleanConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value.Equals(parameter);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value.Equals(true) ? parameter : Binding.DoNothing;
            }
        }
        public struct CommandHandler
        {
            public String operation; // eg "Upgrade", "Factory", "Update" or the standard "Get, Set or Config" (properties should be set in wpf to case-insensitive)
            public String section; // 0-X eg zone 1-4
            public String group; // 0-X eg zone A, B, C or D
            public String param; // 0-X
            public String sub; // 0-X
            public String ssub; // 0-X
            public String value; // 0-X
            public ValueHandler valueHandler;
            public delegate bool ValueHandler(int sectionX, int groupX, int groupY, int paramX, string value);
        }
        public enum DeviceTypeEnum
        {
            BRINOBEX, // Three row Wallpanels, 130 protocol
            Unknown
        }
        public enum PcbRevisionIndex
        {
            PcbRevisionIndex_Micro,
            PcbRevisionIndex_Leds
        }
    }
}
