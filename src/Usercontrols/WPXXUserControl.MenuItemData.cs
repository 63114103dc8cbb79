/*
 * Defines MenuItemData, the value zone-selector MenuItems keep in Tag: a string code, which
 * MenuItemClicked needs to be at least two characters, and the accessory command the selection
 * stores.
 */
using PelteNia.Repository;
using System;
using Xceed.Wpf.Toolkit;
using ToggleSwitch;
using System.Windows;
using static System.Boolean;
using System.Windows.Controls;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl
    {
        public struct MenuItemData
        {
            private string tag;

            public string Tag
            {
                get { return tag; }
                set { tag = value; }
            }


            public RepoConfig.AccessoryCommand_Properties_Struct Command;
        }
    }

    internal class WPXXUserControl_Extensions
    {
    }
}
