/*
 * Builds the WPF submenus that assign an action to a wall-panel button, and handles the
 * pre-recorded message flow that attaches a chosen audio file to a button. Each builder returns a
 * parent MenuItem whose children carry a MenuItemData tag, holding a short tag string and a
 * command object from helper_AccCmdBldr, and whose Click goes to MenuItemClicked. The "Browse..."
 * item instead goes to MenuItem_browseFile_Clicked. That handler obtains a file name either from a
 * modal name prompt (offline) or from a non-modal FileStorageWindow, and both routes end in
 * MenuItem_browseFile_CallbackHandler. The callback updates the button's text box, resets its zone
 * selector, rewrites the command's script strings and sets wallpanelHasChangedFlag. The methods
 * share ActiveRemoteControlType, gTemp_OfflineFileNameInput and fsWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Sockets;
using System.Windows.Threading;
using PelteNia.Repository;
using PelteNia.Helpers;
using System.Windows.Forms;
using static PelteNia.Repository.RepoConfig;
using System.Diagnostics;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using DataObject = System.Windows.DataObject;
using Application = System.Windows.Application;
using System.Windows.Media.Animation;
using Newtonsoft.Json;
using System.Windows.Markup;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {

        #region menus_generation

        /// <summary>
        /// Builds the "Enable/Disable Zone X Inputs" submenu with six children, one per input index
        /// 0–5. Each child's tag is "mu0" + zoneIndex + a two-digit input index, so zoneIndex 2
        /// with input index 4 gives "mu0204". zoneIndex goes unchanged to the command builder, and
        /// only the header letter falls back to "E" outside 0–3. An index of 10 or more makes the
        /// tag one character longer, for example "mu01000".
        /// </summary>
        private MenuItem MenuItem_Create_Sub_EnableDisableZoneXInputs(int zoneIndex)
        {
            // The WP4S, WP4S_EU, WP4M and WP4M_EU models are folded into one flag that is passed
            // to the command builder for every input, so all six commands are built for the same
            // model group.
            bool isS4M = (ActiveRemoteControlType == RemoteControlEnumType.WP4S || ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU || ActiveRemoteControlType == RemoteControlEnumType.WP4M || ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU) ? true : false;

            string zi = "";
            // Maps indices 0–3 to the letters A–D for the headers. Any other value, including a
            // negative one, shows as "E".
            switch (zoneIndex)
            {
                case 0:
                    zi = "A";
                    break;
                case 1:
                    zi = "B";
                    break;
                case 2:
                    zi = "C";
                    break;
                case 3:
                    zi = "D";
                    break;
                default:
                    zi = "E";
                    break;
            }

            MenuItem OI = new MenuItem() { Header = "Enable/Disable Zone " + zi.ToString() + " Inputs" };
            MenuItem I1 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 1",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "00",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 0, isS4M)
                }
            };
            MenuItem I2 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 2",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 1, isS4M)
                }
            };
            MenuItem I3 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 3",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 2, isS4M)
                }

            };
            MenuItem I4 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 4",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 3, isS4M)
                }
            };
            MenuItem I5 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 5",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 4, isS4M)
                }
            };
            MenuItem I6 = new MenuItem()
            {
                Header = "Enable/Disable Zone " + zi.ToString() + " Input 6",
                Tag = new MenuItemData()
                {
                    Tag = "mu0" + zoneIndex.ToString() + "05",
                    Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 5, isS4M)
                }
            };
            // All six children share one handler, so the only thing that tells them apart at click
            // time is the MenuItemData in their Tag.
            I1.Click += new RoutedEventHandler(MenuItemClicked);
            I2.Click += new RoutedEventHandler(MenuItemClicked);
            I3.Click += new RoutedEventHandler(MenuItemClicked);
            I4.Click += new RoutedEventHandler(MenuItemClicked);
            I5.Click += new RoutedEventHandler(MenuItemClicked);
            I6.Click += new RoutedEventHandler(MenuItemClicked);
            // Items are added in input order 1–6, and that order is the order in which they are
            // displayed.
            OI.Items.Add(I1);
            OI.Items.Add(I2);
            OI.Items.Add(I3);
            OI.Items.Add(I4);
            OI.Items.Add(I5);
            OI.Items.Add(I6);
            return OI;
        }

        /// <summary>
        /// Groups the input-select submenus for zones A–D (indices 0–3). No zone "E" submenu is
        /// created here, even though the sub-builder has that fallback.
        /// </summary>
        private MenuItem MenuItem_Create_All_ZoneXInputsSelect()
        {
            MenuItem OI = new MenuItem() { Header = "Zone Input Select" };
            MenuItem I1 = MenuItem_Create_Sub_ZoneXInputYSelect(0);
            MenuItem I2 = MenuItem_Create_Sub_ZoneXInputYSelect(1);
            MenuItem I3 = MenuItem_Create_Sub_ZoneXInputYSelect(2);
            MenuItem I4 = MenuItem_Create_Sub_ZoneXInputYSelect(3);
            OI.Items.Add(I1);
            OI.Items.Add(I2);
            OI.Items.Add(I3);
            OI.Items.Add(I4);
            return OI;
        }

        /// <summary>
        /// Has the same shape as the enable/disable builder, but uses the "ss0" tag prefix and
        /// Helper_GetCommand_ZoneXInputYSelect, which takes no model flag. For example, zoneIndex 1
        /// with the third input (index 2) gives tag "ss0102".
        /// </summary>
        private MenuItem MenuItem_Create_Sub_ZoneXInputYSelect(int zoneIndex)
        {
            string zi = "";
            // The cases are listed from D down to A, but the mapping is the same as in the
            // enable/disable builder: 0→A, 1→B, 2→C, 3→D, and anything else→E.
            switch (zoneIndex)
            {
                case 3:
                    zi = "D";
                    break;
                case 2:
                    zi = "C";
                    break;
                case 1:
                    zi = "B";
                    break;
                case 0:
                    zi = "A";
                    break;
                default:
                    zi = "E";
                    break;
            }

            MenuItem OI = new MenuItem() { Header = "Zone " + zi.ToString() + " Input Select" };
            MenuItem I1 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 1 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "00",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 0)
                }
            };
            MenuItem I2 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 2 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 1)
                }
            };
            MenuItem I3 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 3 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 2)
                }

            };
            MenuItem I4 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 4 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 3)
                }
            };
            MenuItem I5 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 5 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 4)
                }

            };
            MenuItem I6 = new MenuItem()
            {
                Header = "Zone " + zi.ToString() + " Input 6 Select",
                Tag = new MenuItemData()
                {
                    Tag = "ss0" + zoneIndex.ToString() + "05",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXInputYSelect(zoneIndex, 5)
                }

            };
            I1.Click += new RoutedEventHandler(MenuItemClicked);
            I2.Click += new RoutedEventHandler(MenuItemClicked);
            I3.Click += new RoutedEventHandler(MenuItemClicked);
            I4.Click += new RoutedEventHandler(MenuItemClicked);
            I5.Click += new RoutedEventHandler(MenuItemClicked);
            I6.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(I1);
            OI.Items.Add(I2);
            OI.Items.Add(I3);
            OI.Items.Add(I4);
            OI.Items.Add(I5);
            OI.Items.Add(I6);
            return OI;
        }

        /// <summary>
        /// Creates four items for zones A–D. Tag numbers are one-based ("vu01" for zone A) while
        /// the index passed to Helper_GetCommand_ZoneXVolUp is zero-based (0 for zone A), so the
        /// tag suffix is always the index plus one.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeUpZoneMaster()
        {
            MenuItem OI = new MenuItem() { Header = "Volume Up Zone Master" };
            MenuItem IA = new MenuItem()
            {
                Header = "Volume Up Zone A Master",
                Tag = new MenuItemData()
                {
                    Tag = "vu01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(0)
                }
            };
            MenuItem IB = new MenuItem()
            {
                Header = "Volume Up Zone B Master",
                Tag = new MenuItemData()
                {
                    Tag = "vu02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(1)
                }
            };
            MenuItem IC = new MenuItem()
            {
                Header = "Volume Up Zone C Master",
                Tag = new MenuItemData()
                {
                    Tag = "vu03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(2)
                }
            };
            MenuItem ID = new MenuItem()
            {
                Header = "Volume Up Zone D Master",
                Tag = new MenuItemData()
                {
                    Tag = "vu04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(3)
                }
            };
            IA.Click += new RoutedEventHandler(MenuItemClicked);
            IB.Click += new RoutedEventHandler(MenuItemClicked);
            IC.Click += new RoutedEventHandler(MenuItemClicked);
            ID.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(IA);
            OI.Items.Add(IB);
            OI.Items.Add(IC);
            OI.Items.Add(ID);
            return OI;
        }

        /// <summary>
        /// Mirrors the volume-up builder with the "vd" prefix and Helper_GetCommand_ZoneXVolDown.
        /// It keeps the same one-based tag against zero-based index offset, so "vd04" pairs with
        /// index 3.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeDownZoneMaster()
        {
            MenuItem OI = new MenuItem() { Header = "Volume Down Zone Master" };
            MenuItem IA = new MenuItem()
            {
                Header = "Volume Down Zone A Master",
                Tag = new MenuItemData()
                {
                    Tag = "vd01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(0)
                }
            };
            MenuItem IB = new MenuItem()
            {
                Header = "Volume Down Zone B Master",
                Tag = new MenuItemData()
                {
                    Tag = "vd02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(1)
                }
            };
            MenuItem IC = new MenuItem()
            {
                Header = "Volume Down Zone C Master",
                Tag = new MenuItemData()
                {
                    Tag = "vd03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(2)
                }
            };
            MenuItem ID = new MenuItem()
            {
                Header = "Volume Down Zone D Master",
                Tag = new MenuItemData()
                {
                    Tag = "vd04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(3)
                }
            };
            IA.Click += new RoutedEventHandler(MenuItemClicked);
            IB.Click += new RoutedEventHandler(MenuItemClicked);
            IC.Click += new RoutedEventHandler(MenuItemClicked);
            ID.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(IA);
            OI.Items.Add(IB);
            OI.Items.Add(IC);
            OI.Items.Add(ID);
            return OI;
        }

        /// <summary>
        /// Uses the "vm" prefix and Helper_GetCommand_VolumeAndMuteZoneXMaster, with the same
        /// offset as the volume builders: "vm01" goes with zone index 0.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeandMuteZoneMaster()
        {
            MenuItem OI = new MenuItem() { Header = "Volume and Mute Zone Master" };
            MenuItem IA = new MenuItem()
            {
                Header = "Volume and Mute Zone A Master",
                Tag = new MenuItemData()
                {
                    Tag = "vm01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(0)
                }
            };
            MenuItem IB = new MenuItem()
            {
                Header = "Volume and Mute Zone B Master",
                Tag = new MenuItemData()
                {
                    Tag = "vm02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(1)
                }
            };
            MenuItem IC = new MenuItem()
            {
                Header = "Volume and Mute Zone C Master",
                Tag = new MenuItemData()
                {
                    Tag = "vm03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(2)
                }
            };
            MenuItem ID = new MenuItem()
            {
                Header = "Volume and Mute Zone D Master",
                Tag = new MenuItemData()
                {
                    Tag = "vm04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(3)
                }
            };
            IA.Click += new RoutedEventHandler(MenuItemClicked);
            IB.Click += new RoutedEventHandler(MenuItemClicked);
            IC.Click += new RoutedEventHandler(MenuItemClicked);
            ID.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(IA);
            OI.Items.Add(IB);
            OI.Items.Add(IC);
            OI.Items.Add(ID);
            return OI;
        }

        /// <summary>
        /// Unlike the volume builders, these tags are zero-based and end in "master" ("mf00master"
        /// is zone A). The command builder also receives the model flag.
        /// </summary>
        private MenuItem MenuItem_Create_All_MuteFunction()
        {
            // The same four-model check as in the enable/disable builder. It is re-evaluated on
            // every call, so the menu reflects ActiveRemoteControlType at the moment it is built.
            bool isS4M = (ActiveRemoteControlType == RemoteControlEnumType.WP4S || 
                ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ||
                ActiveRemoteControlType == RemoteControlEnumType.WP4M || 
                ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU) ? true : false;

            MenuItem OI = new MenuItem() { Header = "Mute Zone Master" };
            MenuItem IA = new MenuItem()
            {
                Header = "Mute Zone A Master",
                Tag = new MenuItemData()
                {
                    Tag = "mf00master",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXMasterMuteUnmute(0, isS4M)
                    
                }
            };
            MenuItem IB = new MenuItem()
            {
                Header = "Mute Zone B Master",
                Tag = new MenuItemData()
                {
                    Tag = "mf01master",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXMasterMuteUnmute(1, isS4M)
                }
            };
            MenuItem IC = new MenuItem()
            {
                Header = "Mute Zone C Master",
                Tag = new MenuItemData()
                {
                    Tag = "mf02master",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXMasterMuteUnmute(2, isS4M)
                }
            };
            MenuItem ID = new MenuItem()
            {
                Header = "Mute Zone D Master",
                Tag = new MenuItemData()
                {
                    Tag = "mf03master",
                    Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXMasterMuteUnmute(3, isS4M)
                }
            };
            IA.Click += new RoutedEventHandler(MenuItemClicked);
            IB.Click += new RoutedEventHandler(MenuItemClicked);
            IC.Click += new RoutedEventHandler(MenuItemClicked);
            ID.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(IA);
            OI.Items.Add(IB);
            OI.Items.Add(IC);
            OI.Items.Add(ID);
            return OI;
        }

        /// <summary>
        /// Creates one item for each of the five PriorityTones values EVAC, ALERT, INTRUDER, BELL
        /// and CHIME, tagged "to01" to "to05" in that order. Each command is built with the model
        /// flag.
        /// </summary>
        private MenuItem MenuItem_Create_All_TriggerPriorityTone()
        {
            bool isS4M = (ActiveRemoteControlType == RemoteControlEnumType.WP4S || 
                ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ||
                ActiveRemoteControlType == RemoteControlEnumType.WP4M || 
                ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU) ? true : false;

            MenuItem OI = new MenuItem() { Header = "Trigger Priority Tone" };
            MenuItem IA = new MenuItem()
            {
                Header = "Trigger EVAC Tone",
                Tag = new MenuItemData()
                {
                    Tag = "to01",
                    Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.EVAC, isS4M)
                    
                }
            };
            MenuItem IB = new MenuItem()
            {
                Header = "Trigger ALERT Tone",
                Tag = new MenuItemData()
                {
                    Tag = "to02",
                    Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.ALERT, isS4M)
                }
            };
            MenuItem IC = new MenuItem()
            {
                Header = "Trigger INTRUDER Tone",
                Tag = new MenuItemData()
                {
                    Tag = "to03",
                    Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.INTRUDER, isS4M)
                }
            };
            MenuItem ID = new MenuItem()
            {
                Header = "Trigger BELL Tone",
                Tag = new MenuItemData()
                {
                    Tag = "to04",
                    Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.BELL, isS4M)
                }
            };
            MenuItem IE = new MenuItem()
            {
                Header = "Trigger CHIME Tone",
                Tag = new MenuItemData()
                {
                    Tag = "to05",
                    Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.CHIME, isS4M)
                }
            };
            IA.Click += new RoutedEventHandler(MenuItemClicked);
            IB.Click += new RoutedEventHandler(MenuItemClicked);
            IC.Click += new RoutedEventHandler(MenuItemClicked);
            ID.Click += new RoutedEventHandler(MenuItemClicked);
            IE.Click += new RoutedEventHandler(MenuItemClicked);
            OI.Items.Add(IA);
            OI.Items.Add(IB);
            OI.Items.Add(IC);
            OI.Items.Add(ID);
            OI.Items.Add(IE);
            return OI;
        }

        /// <summary>
        /// Holds a single "Browse..." child. Its command is created with zeros and an empty name,
        /// and MenuItem_browseFile_CallbackHandler later fills it in through the ComboBox's Tag
        /// once a file has been chosen.
        /// </summary>
        private MenuItem MenuItem_Create_All_CustomMessage()
        {
            MenuItem OI = new MenuItem() { Header = "Pre-recorded Message" };
            MenuItem I1 = new MenuItem()
            {
                Header = "Browse...",
                Tag = new MenuItemData()
                {
                    Tag = "mgzzzz",
                    Command = helper_AccCmdBldr.Helper_GetCommand_CustomMessage(0, 0, 0, "")
                }
            };
            // Goes to the browse handler rather than MenuItemClicked, so choosing this item opens
            // a file selection flow instead of assigning the command directly.
            I1.Click += MenuItem_browseFile_Clicked;

            OI.Items.Add(I1);
            return OI;
        }

        /// <summary>
        /// Serves as the performAction callback of FilenameInputWindow. It stores the trimmed name
        /// in gTemp_OfflineFileNameInput, which MenuItem_browseFile_Clicked reads after the modal
        /// dialog closes. Input made only of whitespace trims to "" and is treated as no name.
        /// </summary>
        public void MenuItem_OfflineFileNameInput(string name) 
        {
            gTemp_OfflineFileNameInput = name.Trim();
        }

        private void MenuItem_browseFile_Clicked(object sender, RoutedEventArgs e)
        {
            // The clicked menu item sits in a ComboBox's logical tree. The Grid around that
            // ComboBox has a Tag such as "w0" or "n3" that identifies the panel button being
            // configured, and this Tag is passed on as the grid reference.
            ComboBox buttonAssignment = FindLogicalParent<ComboBox>((DependencyObject)sender);
            Grid _prnt = FindVisualParent<Grid>(buttonAssignment);

            // Copies the Browse item's MenuItemData onto the ComboBox, so the callback can later
            // read and rewrite the command through comboBox.Tag.
            buttonAssignment.Tag = (sender as MenuItem).Tag;

            // The offline flag chooses between typing a file name by hand and picking a file in
            // the FileStorageWindow. Both routes end in MenuItem_browseFile_CallbackHandler.
            if (MainWindowRef.OfflineModeFlag)
            {
                // Clearing the field first means a cancelled or empty dialog leaves it "", which
                // skips the callback below rather than reusing a name from an earlier browse.
                gTemp_OfflineFileNameInput = "";
                File_Properties offLFile = new File_Properties();
                MainWindowHelper.Helper_Popup_ShowAlertMessage("PelteNia is working in the offline mode.\nPlease enter the filename manually (only WAV files are supported).", "Offline Mode", DialogBoxes.PromptAlertWindowButtonEnum.Continue);
                
                FilenameInputWindow fiw = new FilenameInputWindow() { 
                    TitleText = "Input file name", 
                    CaptionText="The file must be located at the root path of the SD card.\nFor example: 'test' or 'Tea-break announcement'", 
                    textInputValidatorEnum = TextInputValidatorEnum.AsciiPrintable, 
                    Length = 100 
                };

                // performAction is assigned before ShowDialog, so the dialog can report the name
                // while it is open. ShowDialog blocks until the dialog closes, so the check below
                // sees whatever name was stored.
                fiw.UpdateFormValues();
                fiw.performAction = MenuItem_OfflineFileNameInput;
                fiw.ShowDialog();

                if (gTemp_OfflineFileNameInput != "")
                {
                    // Only filename is set on this File_Properties, so in offline mode filepath
                    // keeps whatever default File_Properties gives it.
                    offLFile.filename = gTemp_OfflineFileNameInput;
                    MenuItem_browseFile_CallbackHandler(offLFile, _prnt.Tag.ToString(), buttonAssignment);
                }
            }
            else
            {
                // Only one FileStorageWindow is kept. A new one is created when none exists or the
                // previous one has closed (IsLoaded false). Otherwise the existing window is
                // brought to the front, and its AssignedComboBox and Data are left as they were
                // when it was opened.
                if (fsWindow == null || fsWindow.IsLoaded == false)
                {
                    fsWindow = new FileStorageWindow();
                    fsWindow.ShowInTaskbar = true;
                    // The window is owned by the main window and shown non-modally. This method
                    // returns at once, and the result arrives later through performSaveFileName.
                    fsWindow.Owner = Application.Current.MainWindow;
                    fsWindow.AssignedComboBox = buttonAssignment;
                    fsWindow.performSaveFileName = MenuItem_browseFile_CallbackHandler;
                    fsWindow.Data = _prnt.Tag.ToString();
                    fsWindow.UpdateFormValues();

                    if (fsWindow != null)
                        fsWindow.Show();
                }
                else
                {
                    fsWindow.Activate();
                }
            }
        }

        /// <summary>
        /// Receives the chosen file, the grid tag and the ComboBox whose Tag holds the Browse
        /// item's MenuItemData. The grid tag's second character gives the button index ("n7" → 7).
        /// The method then shows "Play: &lt;name&gt;" in that button's text box, resets the zone
        /// selector, rewrites the command's scripts and marks the wall panel as changed.
        /// </summary>
        public void MenuItem_browseFile_CallbackHandler(File_Properties fileprop, string gridReferenceTag, ComboBox comboBox)
        {
            Console.WriteLine("Selected file name is: " + fileprop.filename + " for Grid :" + gridReferenceTag.ToString());
            List<int> outputIndex = new List<int>();
            List<int> outputZones = new List<int>();
            List<string> outputFileName = new List<string>();

            //Display
            var newLogText = "Play: " + fileprop.filename;

            int _gridIndex = -1;

            // An empty tag returns before anything changes. Otherwise the tag needs at least two
            // characters, and its second character must be a digit.
            if (gridReferenceTag == "")
            {
                Console.WriteLine("GridReference Tag is empty.");
                return;
            }
            else
            {
                // Only the second character is parsed, so the index is a single digit, 0–9. A
                // non-digit logs and returns, leaving the text box and command untouched.
                if (Int32.TryParse(gridReferenceTag.Substring(1, 1), out _gridIndex) == false)
                {
                    Console.WriteLine("GridReference Tag is invalid. Expected integer but found: " + gridReferenceTag);
                    return;
                }
            }

            // The letter picks the remote layout and the digit picks the button. w is 4 buttons
            // with volume, n is 10 buttons, s and m are the 4-button WP4S and WP4M, p is WP4R_EU
            // with volume, and q and r are WP4S_EU and WP4M_EU. An unknown tag only logs, and the
            // rest of the method still runs.
            switch (gridReferenceTag)
            {
                //4 Buttons w/ vol
                case "w0":
                    textBox_remote_4ButtonsWithVol_button1.Text = newLogText;
                    break;
                case "w1":
                    textBox_remote_4ButtonsWithVol_button2.Text = newLogText;
                    break;
                case "w2":
                    textBox_remote_4ButtonsWithVol_button3.Text = newLogText;
                    break;
                case "w3":
                    textBox_remote_4ButtonsWithVol_button4.Text = newLogText;
                    break;

                //10
                case "n0":
                    textBox_remote_10Buttons_button1.Text = newLogText;
                    break;
                case "n1":
                    textBox_remote_10Buttons_button2.Text = newLogText;
                    break;
                case "n2":
                    textBox_remote_10Buttons_button3.Text = newLogText;
                    break;
                case "n3":
                    textBox_remote_10Buttons_button4.Text = newLogText;
                    break;
                case "n4":
                    textBox_remote_10Buttons_button5.Text = newLogText;
                    break;
                case "n5":
                    textBox_remote_10Buttons_button6.Text = newLogText;
                    break;
                case "n6":
                    textBox_remote_10Buttons_button7.Text = newLogText;
                    break;
                case "n7":
                    textBox_remote_10Buttons_button8.Text = newLogText;
                    break;
                case "n8":
                    textBox_remote_10Buttons_button9.Text = newLogText;
                    break;
                case "n9":
                    textBox_remote_10Buttons_button10.Text = newLogText;
                    break;

                //4 Buttons WP4S
                case "s0":
                    textBox_remote_4Buttons_button1_WP4S.Text = newLogText;
                    break;
                case "s1":
                    textBox_remote_4Buttons_button2_WP4S.Text = newLogText;
                    break;
                case "s2":
                    textBox_remote_4Buttons_button3_WP4S.Text = newLogText;
                    break;
                case "s3":
                    textBox_remote_4Buttons_button4_WP4S.Text = newLogText;
                    break;

                //4 Buttons WP4M
                case "m0":
                    textBox_remote_4Buttons_button1_WP4M.Text = newLogText;
                    break;
                case "m1":
                    textBox_remote_4Buttons_button2_WP4M.Text = newLogText;
                    break;
                case "m2":
                    textBox_remote_4Buttons_button3_WP4M.Text = newLogText;
                    break;
                case "m3":
                    textBox_remote_4Buttons_button4_WP4M.Text = newLogText;
                    break;

                //4 Buttons w/ vol WP4R_EU
                case "p0":
                    textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text = newLogText;
                    break;
                case "p1":
                    textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text = newLogText;
                    break;
                case "p2":
                    textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text = newLogText;
                    break;
                case "p3":
                    textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text = newLogText;
                    break;

                //4 Buttons WP4S_EU
                case "q0":
                    textBox_remote_4Buttons_button1_WP4S_EU.Text = newLogText;
                    break;
                case "q1":
                    textBox_remote_4Buttons_button2_WP4S_EU.Text = newLogText;
                    break;
                case "q2":
                    textBox_remote_4Buttons_button3_WP4S_EU.Text = newLogText;
                    break;
                case "q3":
                    textBox_remote_4Buttons_button4_WP4S_EU.Text = newLogText;
                    break;

                //4 Buttons WP4M_EU
                case "r0":
                    textBox_remote_4Buttons_button1_WP4M_EU.Text = newLogText;
                    break;
                case "r1":
                    textBox_remote_4Buttons_button2_WP4M_EU.Text = newLogText;
                    break;
                case "r2":
                    textBox_remote_4Buttons_button3_WP4M_EU.Text = newLogText;
                    break;
                case "r3":
                    textBox_remote_4Buttons_button4_WP4M_EU.Text = newLogText;
                    break;
                default:
                    Console.WriteLine("MenuItem_browseFile_CallbackHandler Switch param value not found, param was {0}", gridReferenceTag);
                    break;
            }

            //WP4x7 Zone Input selector
            Helper_ShowZoneSelector(ActiveRemoteControlType, _gridIndex);
            // Both zone selector helpers are called with the parsed button index, first show and
            // then reset, for the current remote type.
            Helper_ResetZoneSelector(ActiveRemoteControlType, _gridIndex);

            // Adds the full file path from File_Properties to this list, in contrast to the bare
            // file name that goes into the command below.
            outputFileName.Add(fileprop.filepath);

            /*Flexible command formatting & generation */
            MenuItemData _x = (MenuItemData)comboBox.Tag;
            // ".wav" is always appended, so a name entered as "test" becomes "test.wav", and a
            // name that already ends in ".wav" would get the extension twice.
            _x.Command.btn_filename = fileprop.filename + ".wav";

            // An outputs value of 0 is replaced with 1, so the play command always names at least
            // one zone value. A non-zero value set earlier is kept.
            if (_x.Command.btn_activateOutputs == 0)
                _x.Command.btn_activateOutputs = 1;

            // For the WP4S and WP4M families the script tests led$ for "on", and for other models
            // it tests for "green". In both cases a lit LED sends stop and "off" sends play. With
            // outputs 1 and "test.wav" the play line reads SEND_CMD
            // "cmd=play,zones=1,name=""test.wav""" (doubled quotes inside the script string). If
            // led$ matches neither test, the script reaches the first END and does nothing.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4S ||
                ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ||
                ActiveRemoteControlType == RemoteControlEnumType.WP4M ||
                ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                _x.Command.btn_command_execute = "IF INSTR(led$,\"on\",1) <> 0 THEN ON:\nIF INSTR(led$,\"off\",1) <> 0 THEN OFF:\nEND\n" +
                "ON: SEND_CMD \"cmd=stop\"\nEND\nOFF: SEND_CMD \"cmd=play,zones=" + _x.Command.btn_activateOutputs + ",name=\"\"" + _x.Command.btn_filename + "\"\"\"\nEND\n";
            }
            else
            {
                _x.Command.btn_command_execute = "IF INSTR(led$,\"green\",1) <> 0 THEN GREEN:\nIF INSTR(led$,\"off\",1) <> 0 THEN OFF:\nEND\n" +
                    "GREEN: SEND_CMD \"cmd=stop\"\nEND\nOFF: SEND_CMD \"cmd=play,zones=" + _x.Command.btn_activateOutputs + ",name=\"\"" + _x.Command.btn_filename + "\"\"\"\nEND\n";
            }

            // The status request queries play_status for the same file name, and the status
            // processor passes reply$ to UPDATE_STATUS. Because the name is embedded in all three
            // scripts, browsing again rewrites all of them together.
            _x.Command.btn_command_statusRequest = "PRINT EXTERN$(\"play_status \"\"" + _x.Command.btn_filename + "\"\"\")\n";
            _x.Command.btn_command_statusProcess = "UPDATE_STATUS reply$\nEND";
            
            // Writes the updated MenuItemData back to the ComboBox's Tag and raises
            // wallpanelHasChangedFlag, so the configuration is recorded as changed after the file
            // is assigned.
            comboBox.Tag = _x;
            wallpanelHasChangedFlag = true;
        }
        #endregion


    }
}
