/*
 * Lets the user pick which of four output zones each remote button drives, and writes the slave
 * configuration files. One click handler serves every zone-enable button of every remote layout.
 * It toggles the clicked button's style and reads the four sibling styles as a bitmask. It then
 * stores that mask, plus a matching command script, in the `MenuItemData` kept on the button row's
 * ComboBox `Tag`. Saving works on the folder named by `configurations.slaveFolderName` under the
 * roaming slave path. One method can delete that folder; another dispatches on
 * `ActiveRemoteControlType` to a per-model generator that writes the JSON files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Subscribes all zone-enable buttons to the single handler `ZoneSelector_Clicked`: four
        /// zone buttons per remote button, across every layout. Call it once per control. Each
        /// extra call adds the handler again, so one click would run the toggle several times.
        /// </summary>
        private void Helper_AddCallbackHandlerZoneSelectors()
        {
            this.button_remote_4ButtonsWithVol_button1_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button2_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button3_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button4_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable4.Click += this.ZoneSelector_Clicked;


            // The 10-button layout has ten rows of four zone buttons. The handler tells rows and
            // zones apart by their grid position, not by these field names.
            this.button_remote_10Buttons_button1_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button1_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button1_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button1_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button2_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button2_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button2_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button2_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button3_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button3_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button3_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button3_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button4_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button4_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button4_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button4_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button5_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button5_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button5_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button5_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button6_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button6_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button6_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button6_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button7_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button7_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button7_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button7_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button8_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button8_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button8_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button8_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button9_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button9_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button9_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button9_enable4.Click += this.ZoneSelector_Clicked;

            this.button_remote_10Buttons_button10_enable1.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button10_enable2.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button10_enable3.Click += this.ZoneSelector_Clicked;
            this.button_remote_10Buttons_button10_enable4.Click += this.ZoneSelector_Clicked;



            // The WP4R_EU layout reuses the four-row shape of the 4-buttons-with-volume layout.
            this.button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Click += this.ZoneSelector_Clicked;




            // WP4S, WP4S_EU, WP4M and WP4M_EU each add four more rows of four zone buttons. These
            // are the types that later get the on/off script instead of the green/off/red script.
            this.button_remote_4Buttons_button1_enable1_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable2_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable3_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable4_WP4S.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button2_enable1_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable2_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable3_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable4_WP4S.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button3_enable1_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable2_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable3_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable4_WP4S.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button4_enable1_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable2_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable3_WP4S.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable4_WP4S.Click += this.ZoneSelector_Clicked;



            this.button_remote_4Buttons_button1_enable1_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable2_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable3_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable4_WP4S_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button2_enable1_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable2_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable3_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable4_WP4S_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button3_enable1_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable2_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable3_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable4_WP4S_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button4_enable1_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable2_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable3_WP4S_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable4_WP4S_EU.Click += this.ZoneSelector_Clicked;



            this.button_remote_4Buttons_button1_enable1_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable2_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable3_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable4_WP4M.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button2_enable1_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable2_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable3_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable4_WP4M.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button3_enable1_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable2_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable3_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable4_WP4M.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button4_enable1_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable2_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable3_WP4M.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable4_WP4M.Click += this.ZoneSelector_Clicked;


            
            this.button_remote_4Buttons_button1_enable1_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable2_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable3_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button1_enable4_WP4M_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button2_enable1_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable2_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable3_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button2_enable4_WP4M_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button3_enable1_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable2_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable3_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button3_enable4_WP4M_EU.Click += this.ZoneSelector_Clicked;

            this.button_remote_4Buttons_button4_enable1_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable2_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable3_WP4M_EU.Click += this.ZoneSelector_Clicked;
            this.button_remote_4Buttons_button4_enable4_WP4M_EU.Click += this.ZoneSelector_Clicked;
        }
        /// <summary>
        /// Handles a click on any zone-enable button. The zone state lives only in each button's
        /// `Style`: the "ButtonZoneEnableActiveStyle" resource means on, and anything else counts
        /// as off. Styles are compared by reference to the resource, so a button styled any other
        /// way reads as off. The handler toggles the clicked zone, unless that would turn off the
        /// last active zone. It then recomputes the row's 4-bit zone mask and writes the mask and a
        /// new command script back into the row's `MenuItemData`.
        /// </summary>
        private void ZoneSelector_Clicked(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            string zoneEnableID = button.Tag.ToString();

            // The layout must be fixed. `g1` is the first enclosing Grid and holds the row's four
            // zone buttons as its first four children. `g2` is the Grid above that, and its first
            // child must be the row's ComboBox. Changing the XAML nesting or child order breaks
            // this lookup.
            Grid g1 = FindVisualParent<Grid>((DependencyObject)sender);
            Grid g2 = FindVisualParent<Grid>((DependencyObject)g1);
            ComboBox selectedComboBox = g2.Children[0] as ComboBox;

            int dec = 0;

            try
            {
                Button zone1Button = g1.Children[0] as Button;
                Button zone2Button = g1.Children[1] as Button;
                Button zone3Button = g1.Children[2] as Button;
                Button zone4Button = g1.Children[3] as Button;

                // Counts the zones that are active before the toggle. The guard below uses this
                // count to decide whether a zone may be switched off.
                int numZonesEnabled = 0;
                bool isClickStateEnabled = false;

                if (zone1Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    numZonesEnabled++;
                }
                if (zone2Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    numZonesEnabled++;
                }
                if (zone3Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    numZonesEnabled++;
                }
                if (zone4Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    numZonesEnabled++;
                }
                // `isClickStateEnabled` is true when this click will turn the zone on, that is,
                // when the button is not currently active.
                if (button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    isClickStateEnabled = false;
                }
                else
                {
                    isClickStateEnabled = true;
                }

                // Turning off a zone is refused with an alert when it is the only active one, so
                // each row keeps at least one zone. If the count came out as zero, zone 1 is
                // forced active instead of showing the alert, and the toggle below then runs as
                // usual.
                if (isClickStateEnabled == false && numZonesEnabled <= 1)
                {
                    if(numZonesEnabled == 0)
                    {
                        zone1Button.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                    } else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one zone must be selected.", "Invalid Action", PromptAlertWindowButtonEnum.OK);
                        return;
                    }
                }


                //set the new enable status
                if (button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    // Toggling the style is the only stored on/off state. The mask below is read
                    // back from the styles, so it must run after this toggle.
                    button.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                } else
                {
                    button.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                }

                // Builds the mask with zone 1 as bit value 1, zone 2 as 2, zone 3 as 4 and zone 4
                // as 8. For example, zones 1 and 3 active gives 1 + 4 = 5, and all four give 15.
                // The guard above keeps the result within 1 to 15 unless the guard returned early.
                if (zone1Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    dec += 1;
                }
                if (zone2Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    dec += 2;
                }
                if (zone3Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    dec += 4;
                }
                if (zone4Button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    dec += 8;
                }

                // The ComboBox `Tag` must hold a `MenuItemData`. If it holds anything else, the
                // cast throws and the catch below only logs it. In that case the style toggle
                // above has already taken effect, but the mask is not saved.
                MenuItemData passeddata = (MenuItemData)selectedComboBox.Tag;
                passeddata.Command.btn_activateOutputs = dec;
                // The script is rebuilt from the mask just stored, so the order of these two steps
                // matters. For WP4S, WP4S_EU, WP4M and WP4M_EU, it branches on "on" or "off" in
                // `led$`. For the other types, it branches on "green", "off" or "red". In both
                // forms the off branch sends a play command with `zones=` set to the decimal mask
                // (for example `zones=5`) and the button's file name in doubled quotes. The on or
                // green branch sends stop, and red does nothing.
                if (ActiveRemoteControlType == RemoteControlEnumType.WP4S || ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ||
                    ActiveRemoteControlType == RemoteControlEnumType.WP4M || ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
                    passeddata.Command.btn_command_execute = "IF INSTR(led$,\"on\",1) <> 0 THEN ON:\nIF INSTR(led$,\"off\",1) <> 0 THEN OFF:\nEND\n" +
                        "ON: SEND_CMD \"cmd=stop\"\nEND\nOFF: SEND_CMD \"cmd=play,zones=" + passeddata.Command.btn_activateOutputs + ",name=\"\"" + passeddata.Command.btn_filename + "\"\"\"\nEND\n";
                else
                    passeddata.Command.btn_command_execute = "IF INSTR(led$,\"green\",1) <> 0 THEN GREEN:\nIF INSTR(led$,\"off\",1) <> 0 THEN OFF:\nIF INSTR(led$,\"red\",1) <> 0 THEN RED:\nEND\nGREEN: SEND_CMD \"cmd=stop\"\nEND\nRED: END\nOFF: SEND_CMD \"cmd=play,zones=" + passeddata.Command.btn_activateOutputs +",name=\"\""+passeddata.Command.btn_filename+"\"\"\"\nEND\n";
                //forces tagged combobox to update the structure. this saves this one back to the comobox
                selectedComboBox.Tag = passeddata;

                return;

            } catch (Exception ex)
            {
                // Every failure inside the try block is only written to the console. The user sees
                // no alert, and the event is otherwise treated as handled.
                Console.WriteLine("Error in ZoneSelector_Clicked, error: " + ex.Message.ToString());
                return;
            }

           
        }


        /// <summary>
        /// This function removes the existing generated files of the defined slave configuration folder.
        /// </summary>
        /// <returns>Blank string if OK. Otherwise, if encounters error during removal will return error message string text. </returns>
        public string Helper_RemoveExistingSlaveConfiguration()
        {
            // Returns an empty string on success, or "ERROR: " followed by the exception message.
            // A folder that does not exist also counts as success.
            string ret = string.Empty;

            try
            {
                // `Path.Combine` with a single string adds no separator, so the folder path is the
                // base path joined directly to the folder name. The base path must therefore
                // already end with a separator.
                string gen_serialnumber = gZoneX_WallpanelY.configurations.slaveFolderName;

                //get its full generation folder path
                string generatedFolderName = Path.Combine(new[] { Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + gen_serialnumber });
                //we have existing json files, it may mess with the auto-sort and spacing, delete folder
                if(Directory.Exists(generatedFolderName))
                {
                    // The recursive delete removes the folder with every file and subfolder in it.
                    // Old files from an earlier generation are not left next to new ones.
                    Directory.Delete(generatedFolderName, true);
                }
                
            }
            catch (Exception ex)
            {
                // On failure the user gets a Continue alert. The same message, with the "ERROR: "
                // prefix, is also returned for the caller to check.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in removing existing slave configuration. Error was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                ret = "ERROR: " + ex.Message.ToString();
            }
            return ret;
        }

        /// <summary>
        /// This function runs the needed generation functions based on the type of remote to be created.
        /// It references the Helper Class to generate the files for the active remote type.
        /// This needs to be extended if new remote type support is added.
        /// </summary>
        /// <returns>Blank string if OK. Otherwise, if encounters error during file creation will return error message string text. </returns>
        public string Helper_ConfigFiles_GenerateFunctionalConfig()
        {
            // Stays empty when the active type matches none of the branches below. In that case no
            // files are written and the caller still sees success.
            string ret = string.Empty;


            // Every generator receives the same folder name, and configuration version 0.
            string gen_serialnumber = gZoneX_WallpanelY.configurations.slaveFolderName;

            // Exactly one branch runs. It is picked by the active remote type, and each type has
            // its own generator. Only the WP10 generator is in this file; for the others, only the
            // call is here.
            if (this.ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                ret = Helper_GenerateWP10ConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                ret = Helper_GenerateWP4RConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                ret = Helper_GenerateWPVOLConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                ret = Helper_GenerateWPBTConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                ret = Helper_GenerateWP4SConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                ret = Helper_GenerateWP4S_EUConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                ret = Helper_GenerateWP4MConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                ret = Helper_GenerateWP4M_EUConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                ret = Helper_GenerateWP4R_EUConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                ret = Helper_GenerateWPVOL_EUConfigurationFiles(0, gen_serialnumber);
            }
            else if (this.ActiveRemoteControlType == RemoteControlEnumType.WPBT_EU)
            {
                ret = Helper_GenerateWPBT_EUConfigurationFiles(0, gen_serialnumber);
            }

           return ret;

        }

       
        /// <summary>
        /// Generates the JSON files needed for a WP10-configured remote device.
        /// This places the files into the defined slave configuration folder. 
        /// </summary>
        /// <param name="configVersionNumber">Version number to add to the files, has no affect. leave at zero for now.</param>
        /// <param name="serialNumber">Serial number is the name of the cfg to identify which remote this slave is imaged on</param>
        /// <returns>Blank string if OK. Otherwise, if encounters error during file creation will return error message string text. </returns>
        public string Helper_GenerateWP10ConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            // Writes the button files first, then the LED files, then the version file, into one
            // folder. The folder is created if missing. Existing files with the same names are
            // overwritten, but other files already in the folder stay. Each failed write adds one
            // "ERROR: ..." line to the result and shows an alert, and the method carries on with
            // the next file. A run with three failed writes therefore returns three lines.
            string ret = string.Empty;
            // The array index is 0-based but file names are 1-based. `i` = 0 writes `btn1.json`,
            // and `i` = 9 writes `btn10.json`. There are ten buttons here and six LEDs below.
            string[] buttonFileNameStringArr = new string[] { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btn5.json", "btn6.json", "btn7.json", "btn8.json", "btn9.json", "btn10.json" };
            string[] ledFileNameStringArr = new string[] { "led1.json", "led2.json", "led3.json", "led4.json", "led5.json", "led6.json" };

            //generate path
            string fullPathForGenerationFolder = Path.Combine(new[] { Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber });
            //create directory
            Directory.CreateDirectory(fullPathForGenerationFolder);

            //write button files
            for (int i = 0; i < buttonFileNameStringArr.Length; i++)
            {
                // The config is built outside the try block, so an exception from
                // `Helper_GenerateButtonXConfig` is not caught here and ends the whole generation.
                Config_Button configButton = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP10);

                try
                {
                    // The writer builds the path with a hard-coded backslash. A new `StreamWriter`
                    // replaces any existing file at that path.
                    using (StreamWriter writer = new StreamWriter(fullPathForGenerationFolder + "\\" + buttonFileNameStringArr[i]))
                    {
                        //flavor to remove Chime setting due to WP10GUI Limitations
                        JObject converted = JObject.FromObject(configButton);
                        // The object goes through a `JObject` so one property can be removed
                        // before writing. `Formatting.None` writes the JSON on a single line, like
                        // the `SerializeObject` calls below. If "Btn" is not a JSON object, the
                        // cast throws and this file is reported as a write error.
                        JObject converted_sub1 = (JObject)converted["Btn"];

                        converted_sub1.Remove("Chime"); 

                        string final_output = converted.ToString(Newtonsoft.Json.Formatting.None);

                        writer.Write(final_output);
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Only this file is skipped. The loop goes on, so one bad file does not stop
                    // the other buttons or the LEDs from being written.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    ret += "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }

            }

            //write led files
            for (int i = 0; i < ledFileNameStringArr.Length; i++)
            {
                // LED configs are generated for indexes 0 to 5, and index `i` goes to
                // `led(i+1).json`.
                Config_Led configLed = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP10);

                try
                {
                    using (StreamWriter writer = new StreamWriter(fullPathForGenerationFolder + "\\" + ledFileNameStringArr[i]))
                    {
                        // LED configs are written in full with no properties removed, unlike the
                        // button files.
                        string final_output = Newtonsoft.Json.JsonConvert.SerializeObject(configLed);

                        writer.Write(final_output);
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    ret += "ERROR: Could not write file. Original error: " + ex.Message + "\n";
                }

            }

            //write version/info file
            Config_Version configVersion = Helper_GenerateVersionConfig(WallpanelZoneX, AccJSONVersion, configVersionNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(3), gZoneX_WallpanelY.properties.name, gZoneX_WallpanelY.properties.serial, gZoneX_WallpanelY.properties.app, gZoneX_WallpanelY.properties.boot, gZoneX_WallpanelY.properties.model);

            try
            {
                using (StreamWriter writer = new StreamWriter(fullPathForGenerationFolder + "\\" + "version.json"))
                {
                    string final_output = Newtonsoft.Json.JsonConvert.SerializeObject(configVersion);

                    writer.Write(final_output);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                ret += "ERROR: Could not write file. Original error: " + ex.Message + "\n";
            }
            // Returns an empty string only when all seventeen writes succeeded. Otherwise it
            // returns one error line per failed file.
            return ret;
        }
    }
}
