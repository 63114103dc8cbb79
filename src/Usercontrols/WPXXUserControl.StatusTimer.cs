/*
 * Refreshes this control's on-screen status each time it is raised as an event handler. On every
 * call it shows or hides the two Bluetooth-name hint labels and refreshes the statuses from the
 * identify-mode property. On every second call it also refreshes the remote online status. It
 * keeps `updateStatusCounter` as a field shared between calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        private void UpdateWindow(object sender, EventArgs e)
        {
            // Because of the `==` test, the label is shown only when the text is exactly "WPBT-",
            // with nothing typed after the prefix.
            if (textbox_bluetoothName.Text.StartsWith("WPBT-") && textbox_bluetoothName.Text == "WPBT-")
            {
                label_bluetoothNameLabel.Visibility = Visibility.Visible;
            } else
            {
                label_bluetoothNameLabel.Visibility = Visibility.Hidden;
            }

            if (textbox_bluetoothName_WPBT_EU.Text.StartsWith("WPBT-") && textbox_bluetoothName_WPBT_EU.Text == "WPBT-")
            {
                label_bluetoothNameLabel_WPBT_EU.Visibility = Visibility.Visible;
            }
            else
            {
                label_bluetoothNameLabel_WPBT_EU.Visibility = Visibility.Hidden;
            }

            // The counter alternates between 0 and 1. From 0, a call only increments it to 1. The
            // next call sees 1, refreshes the online status and resets it to 0. So the online
            // status is refreshed on every second call.
            if (updateStatusCounter > 0)
            {
                Helper_UpdateRemoteStatus(this.gZoneX_WallpanelY.properties.onlinestatus);
                updateStatusCounter = 0;
            }
            else
            {
                updateStatusCounter++;
            }

            Helper_UpdateStatuses(this.gZoneX_WallpanelY.properties.identifymode);
        }
    }
}
