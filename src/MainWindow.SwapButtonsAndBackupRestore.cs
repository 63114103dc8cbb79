/*
 * Handles two kinds of work for the main window: swapping the configuration of two paired
 * wallpanels in one zone, and saving and restoring the device's mixer repository values through a
 * text file. Each swap handler checks that both panels in ActiveRepo are the same model and asks
 * for confirmation. It then reads each panel control's incompatible-cover state, calls the swap
 * helper, and applies those states crosswise. Next it swaps the two controls' unassigned-firmware
 * fields by reference, refreshes both forms, reports success and marks both positions dirty. The
 * backup sends get commands and writes the replies under a # header. The restore sends each non-#
 * line back after set, and both return an empty string on success or an ERROR: message.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.IO.Compression;

using PelteNia.Helpers;
using PelteNia.DialogBoxes;
using PelteNia.Repository;
using System.Collections.Generic;



namespace PelteNia
{
    public partial class MainWindow : Window
    {

    #region BUTTON EVENTS -------------------------------------------------------------------------------------------------------
        /*---------------------------------------------------*/
        /*------------------- BUTTON EVENTS -----------------*/
        /*---------------------------------------------------*/
        /*
            All button events should stay in the main window folder
        */

        #region Wallpanel Swap Buttons

        private void Button_Swap_C1_C2_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.model != ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.model)
            {
                // The model check runs before any prompt, so panels of different models are
                // refused without a confirmation dialog and neither the repository nor the two
                // controls is touched.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            // Only a result equal to true goes ahead; a No answer, or any other result from the
            // prompt, leaves both panels exactly as they were.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneC_WP1.Helper_GetStateIncompatibleCover();
                // Both cover states are captured before the swap call, so the values applied below
                // are the pre-swap ones whatever the swap helper changes on the controls.
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneC_WP2.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP1AndWP2(2);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    // The states are applied crosswise so each flag follows the configuration it
                    // belonged to. Example: WP1 true and WP2 false before the swap gives WP2
                    // enabled and WP1 disabled afterwards.
                    wallpanelPairedUserControl_ZoneC_WP2.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneC_WP2.Helper_SetDisableIncompatibleCover();
                }

                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneC_WP1.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneC_WP1.Helper_SetDisableIncompatibleCover();
                }

                // Passed by ref so the helper can exchange the values held in the two controls'
                // fields in place; it runs after the cover states are set and before the forms are
                // refreshed.
                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneC_WP1.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneC_WP2.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneC_WP1.UpdateFormValues();
                // The forms are refreshed only after every value has been exchanged, so each one
                // shows the swapped configuration rather than a half-updated one.
                wallpanelPairedUserControl_ZoneC_WP2.UpdateFormValues();

                // The success message is shown after the refresh, so the user sees the updated
                // panels behind it.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                // Both positions are flagged because each now holds different settings; the
                // changes reminder label handler below clears these flags again.
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.C1);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.C2);
            }
        }
        /// <summary>
        /// Same sequence as the C1/C2 handler, applied to zone D panels 1 and 2; the swap helper
        /// gets 3 here where the zone C handler passes 2.
        /// </summary>
        private void Button_Swap_D1_D2_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if(ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.model != ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            // Confirmation is asked only after the model check has passed, as in every swap
            // handler here.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneD_WP1.Helper_GetStateIncompatibleCover();
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneD_WP2.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP1AndWP2(3);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    // Panel 1's pre-swap cover state goes to panel 2 and panel 2's to panel 1,
                    // matching the swapped configuration.
                    wallpanelPairedUserControl_ZoneD_WP2.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneD_WP2.Helper_SetDisableIncompatibleCover();
                }

                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneD_WP1.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneD_WP1.Helper_SetDisableIncompatibleCover();
                }

                // The unassigned-firmware fields of the zone D controls are exchanged in place,
                // the same way as for zone C.
                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneD_WP1.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneD_WP2.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneD_WP1.UpdateFormValues();
                wallpanelPairedUserControl_ZoneD_WP2.UpdateFormValues();


                // Reached only after the swap helper has returned; an exception in any earlier
                // step skips this message and the dirty flags.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.D1);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.D2);
            }
        }
        /// <summary>
        /// Panels 3 and 4 use the WP3AndWP4 variant of the swap helper. Across these handlers the
        /// argument follows the zone letter: 0 for A, 1 for B, 2 for C, 3 for D.
        /// </summary>
        private void Button_Swap_A3_A4_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.model != ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            // Declining here leaves zone A panels 3 and 4 unchanged; no state is read before this
            // point.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneA_WP3.Helper_GetStateIncompatibleCover();
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneA_WP4.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP3AndWP4(0);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    // Crosswise again: WP3's former cover state is applied to WP4, and WP4's to
                    // WP3 just below.
                    wallpanelPairedUserControl_ZoneA_WP4.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneA_WP4.Helper_SetDisableIncompatibleCover();
                }

                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneA_WP3.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneA_WP3.Helper_SetDisableIncompatibleCover();
                }

                // Both ref arguments are fields of the WP3 and WP4 controls of zone A, so their
                // values trade places.
                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneA_WP3.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneA_WP4.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneA_WP3.UpdateFormValues();
                wallpanelPairedUserControl_ZoneA_WP4.UpdateFormValues();

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.A3);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.A4);
            }
        }
        /// <summary>
        /// Zone B panels 3 and 4, passing 1 to the WP3AndWP4 swap helper.
        /// </summary>
        private void Button_Swap_B3_B4_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.model != ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneB_WP3.Helper_GetStateIncompatibleCover();
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneB_WP4.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP3AndWP4(1);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    // The cover states were read before the swap call, so WP4 receives the state
                    // WP3 had before the swap.
                    wallpanelPairedUserControl_ZoneB_WP4.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneB_WP4.Helper_SetDisableIncompatibleCover();
                }

                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneB_WP3.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneB_WP3.Helper_SetDisableIncompatibleCover();
                }

                // The field exchange happens after the cover states are set and before the form
                // refresh, the same order as in the other handlers.
                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneB_WP3.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneB_WP4.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneB_WP3.UpdateFormValues();
                wallpanelPairedUserControl_ZoneB_WP4.UpdateFormValues();

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.B3);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.B4);
            }
        }
        /// <summary>
        /// Zone C panels 3 and 4, passing 2 to the WP3AndWP4 swap helper.
        /// </summary>
        private void Button_Swap_C3_C4_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.model != ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneC_WP3.Helper_GetStateIncompatibleCover();
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneC_WP4.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP3AndWP4(2);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneC_WP4.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneC_WP4.Helper_SetDisableIncompatibleCover();
                }

                // If both panels had the same cover state, the crosswise assignment leaves each
                // one unchanged.
                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneC_WP3.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneC_WP3.Helper_SetDisableIncompatibleCover();
                }

                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneC_WP3.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneC_WP4.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneC_WP3.UpdateFormValues();
                wallpanelPairedUserControl_ZoneC_WP4.UpdateFormValues();

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.C3);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.C4);
            }
        }
        /// <summary>
        /// Zone D panels 3 and 4, passing 3 to the WP3AndWP4 swap helper.
        /// </summary>
        private void Button_Swap_D3_D4_Click(object sender, RoutedEventArgs e)
        {
            // Boundary check
            if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.model != ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.model)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The wall panels you are trying to swap are different models.\nPlease make sure both wallpanels are the same model before trying again.", "Unable to swap wallpanels", PromptAlertWindowButtonEnum.Continue);
                return;
            }

            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will swap the configuration between these two wallpanels.\n\nConfirm to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Get swap
                bool wallpanel1_IncompatibleCover_State = wallpanelPairedUserControl_ZoneD_WP3.Helper_GetStateIncompatibleCover();
                bool wallpanel2_IncompatibleCover_State = wallpanelPairedUserControl_ZoneD_WP4.Helper_GetStateIncompatibleCover();

                // Swap
                Helper_WallpanelHandler.Helper_SwapWallpanelAssignmentAndPerformSlaveUpdate_WP3AndWP4(3);

                // Set swap state
                if (wallpanel1_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneD_WP4.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneD_WP4.Helper_SetDisableIncompatibleCover();
                }

                // WP3 takes WP4's state from before the swap.
                if (wallpanel2_IncompatibleCover_State == true)
                {
                    wallpanelPairedUserControl_ZoneD_WP3.Helper_SetEnableIncompatibleCover();
                }
                else
                {
                    wallpanelPairedUserControl_ZoneD_WP3.Helper_SetDisableIncompatibleCover();
                }

                Helper_SwapZoneWallpanels_SlaveFolderNameAndSerial(ref wallpanelPairedUserControl_ZoneD_WP3.gZoneX_WallpanelY_fwUnassigned,
                                                                   ref wallpanelPairedUserControl_ZoneD_WP4.gZoneX_WallpanelY_fwUnassigned);

                // Update windows
                wallpanelPairedUserControl_ZoneD_WP3.UpdateFormValues();
                wallpanelPairedUserControl_ZoneD_WP4.UpdateFormValues();

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels swapped successfully!", "Success", PromptAlertWindowButtonEnum.Continue);

                // Marking both D3 and D4 dirty keeps the changes reminder showing until the user
                // dismisses it.
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.D3);
                Helper_SetWallpanelDirtyFlag(WallpanelZoneXEnum.D4);
            }
        }
        #endregion Wallpanel Swap Buttons

        #endregion
    #region BACKUP RESTORE SYSTEM CONFIGURATION --------------------------------------------------------------------------------
        
        
        /// <summary>
        /// Decides whether the connected device must go through a forced backup and restore of its
        /// repository; returns false whenever no device is connected.
        /// </summary>
        private bool Helper_CheckIfForcedBackupAndRestoreRepoIsRequired()
        {
            // Starts false, so the result is false unless one of the branches below sets it to
            // true.
            bool flag = false;

            if (MainWindow_DeviceIsConnectedFlag)
            {
                // The version query is sent without waiting for an answer; the answer is collected
                // below after a fixed pause.
                MainWindow_SendCommand_NoReadReply("ver");

                // The 200 ms pause gives the device time to answer; any reply text arriving after
                // this wait is not in what is read next and counts as a non-matching version.
                MainWindowHelper.Helper_WaitForXMilliSeconds(200);

                // ReadExisting returns whatever text is buffered, so this is a substring match on
                // the raw response. A device reporting exactly this version string takes the
                // forced path by default.
                if (MainWindow_ReadComms_ReadExisting().Contains("Application Version: V0.31.0"))
                {
                    // Holding B while this check runs cancels the forced path on that version; the
                    // key state is sampled at this moment.
                    if (Keyboard.IsKeyDown(Key.B))
                    {
                        // The alert tells the user that holding the key has bypassed the forced
                        // backup on this version.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Bypassed forced backup on V0.31.0.", "System Override",PromptAlertWindowButtonEnum.Continue);
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                else
                {
                    // For any other version the result stays false unless F is held, which forces
                    // the backup and restore.
                    if (Keyboard.IsKeyDown(Key.F))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Forced backup and restore. Firmware will be updated twice to ensure compatibility.", "System Override", PromptAlertWindowButtonEnum.Continue);
                        flag = true;
                    }
                }
            }

            // Result: true on the matching version without B held, or on any other version with F
            // held; false in every other case, including no connection.
            return flag;
        }


        /// <summary>
        /// Queries every mixer and output value from the device and writes the results into the
        /// roaming repository file, one line per value. Returns an empty string on success or a
        /// message starting with ERROR: on failure, the same convention the restore method uses.
        /// </summary>
        public string Helper_PerformBackupOfRepositoryValues()
        {
            // Holds the query commands in the order they are sent, which is also the order of
            // lines in the file.
            List<string> _CommandArray_Repo = new List<string>();
            // Collects the processed replies; it is only written to disk after every command has
            // been sent.
            ObservableCollection<string> _File_Data = new ObservableCollection<string>();
            // The file is created empty before any device query runs; whether the path is usable
            // is only checked after all replies have been collected.
            string path = Helpers.Helper_ConfigurationController.Helper_File_GenerateEmptyFile(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingRepoConfigFileName());

            // Make sure CommandArray is filled with all the repository values
            // Arguably, just copy and paste from generate default repo

            // It really should have been a single line entry which included every item, but too late, not enough time.

            try
            {
                // Four mix outputs, each with eight inputs, queried for volume and then mute: 4 ×
                // (8 + 8) = 64 commands, plus 8 output commands below, 72 in total.
                _CommandArray_Repo.Add("get active mixout1in1 vol");
                _CommandArray_Repo.Add("get active mixout1in2 vol");
                _CommandArray_Repo.Add("get active mixout1in3 vol");
                _CommandArray_Repo.Add("get active mixout1in4 vol");
                _CommandArray_Repo.Add("get active mixout1in5 vol");
                _CommandArray_Repo.Add("get active mixout1in6 vol");
                _CommandArray_Repo.Add("get active mixout1in7 vol");
                _CommandArray_Repo.Add("get active mixout1in8 vol");

                _CommandArray_Repo.Add("get active mixout1in1 mute");
                _CommandArray_Repo.Add("get active mixout1in2 mute");
                _CommandArray_Repo.Add("get active mixout1in3 mute");
                _CommandArray_Repo.Add("get active mixout1in4 mute");
                _CommandArray_Repo.Add("get active mixout1in5 mute");
                _CommandArray_Repo.Add("get active mixout1in6 mute");
                _CommandArray_Repo.Add("get active mixout1in7 mute");
                _CommandArray_Repo.Add("get active mixout1in8 mute");


                _CommandArray_Repo.Add("get active mixout2in1 vol");
                _CommandArray_Repo.Add("get active mixout2in2 vol");
                _CommandArray_Repo.Add("get active mixout2in3 vol");
                _CommandArray_Repo.Add("get active mixout2in4 vol");
                _CommandArray_Repo.Add("get active mixout2in5 vol");
                _CommandArray_Repo.Add("get active mixout2in6 vol");
                _CommandArray_Repo.Add("get active mixout2in7 vol");
                _CommandArray_Repo.Add("get active mixout2in8 vol");

                _CommandArray_Repo.Add("get active mixout2in1 mute");
                _CommandArray_Repo.Add("get active mixout2in2 mute");
                _CommandArray_Repo.Add("get active mixout2in3 mute");
                _CommandArray_Repo.Add("get active mixout2in4 mute");
                _CommandArray_Repo.Add("get active mixout2in5 mute");
                _CommandArray_Repo.Add("get active mixout2in6 mute");
                _CommandArray_Repo.Add("get active mixout2in7 mute");
                _CommandArray_Repo.Add("get active mixout2in8 mute");


                _CommandArray_Repo.Add("get active mixout3in1 vol");
                _CommandArray_Repo.Add("get active mixout3in2 vol");
                _CommandArray_Repo.Add("get active mixout3in3 vol");
                _CommandArray_Repo.Add("get active mixout3in4 vol");
                _CommandArray_Repo.Add("get active mixout3in5 vol");
                _CommandArray_Repo.Add("get active mixout3in6 vol");
                _CommandArray_Repo.Add("get active mixout3in7 vol");
                _CommandArray_Repo.Add("get active mixout3in8 vol");

                _CommandArray_Repo.Add("get active mixout3in1 mute");
                _CommandArray_Repo.Add("get active mixout3in2 mute");
                _CommandArray_Repo.Add("get active mixout3in3 mute");
                _CommandArray_Repo.Add("get active mixout3in4 mute");
                _CommandArray_Repo.Add("get active mixout3in5 mute");
                _CommandArray_Repo.Add("get active mixout3in6 mute");
                _CommandArray_Repo.Add("get active mixout3in7 mute");
                _CommandArray_Repo.Add("get active mixout3in8 mute");

                _CommandArray_Repo.Add("get active mixout4in1 vol");
                _CommandArray_Repo.Add("get active mixout4in2 vol");
                _CommandArray_Repo.Add("get active mixout4in3 vol");
                _CommandArray_Repo.Add("get active mixout4in4 vol");
                _CommandArray_Repo.Add("get active mixout4in5 vol");
                _CommandArray_Repo.Add("get active mixout4in6 vol");
                _CommandArray_Repo.Add("get active mixout4in7 vol");
                _CommandArray_Repo.Add("get active mixout4in8 vol");

                _CommandArray_Repo.Add("get active mixout4in1 mute");
                _CommandArray_Repo.Add("get active mixout4in2 mute");
                _CommandArray_Repo.Add("get active mixout4in3 mute");
                _CommandArray_Repo.Add("get active mixout4in4 mute");
                _CommandArray_Repo.Add("get active mixout4in5 mute");
                _CommandArray_Repo.Add("get active mixout4in6 mute");
                _CommandArray_Repo.Add("get active mixout4in7 mute");
                _CommandArray_Repo.Add("get active mixout4in8 mute");


                // Volume and mute of the four main outputs, out1 to out4, added after the mix
                // entries.
                _CommandArray_Repo.Add("get active out1 vol");
                _CommandArray_Repo.Add("get active out2 vol");
                _CommandArray_Repo.Add("get active out3 vol");
                _CommandArray_Repo.Add("get active out4 vol");

                _CommandArray_Repo.Add("get active out1 mute");
                _CommandArray_Repo.Add("get active out2 mute");
                _CommandArray_Repo.Add("get active out3 mute");
                _CommandArray_Repo.Add("get active out4 mute");
                
                // Commands go out one at a time in list order, each waiting for a single-line
                // reply before the next is sent.
                for (int i = 0; i < _CommandArray_Repo.Count; i++)
                {
                    string _reply = MainWindow_SendCommand_ReturnSingleLineReply(_CommandArray_Repo[i]);

                    // A reply containing JSON error, or an empty reply, is not stored; the loop
                    // goes on, so a backup can hold fewer than 72 lines.
                    if (_reply.Contains("JSON error") || _reply == string.Empty)
                    {
                        // One alert per skipped command; it shows the command that was sent, not
                        // the reply.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Skipped processing repository command. Command reply: " + _CommandArray_Repo[i], "Skipping Command", PromptAlertWindowButtonEnum.Continue);
                    }
                    else
                    {
                        // Replace removes every occurrence of "reply " in the text. Example: a
                        // reply "reply active out1 vol 5" is stored as "active out1 vol 5", which
                        // restore later sends as "set active out1 vol 5".
                        _File_Data.Add(_reply.Replace("reply ", ""));
                    }
                }
            }
            catch (Exception readRepositoryException)
            {
                // Any exception while querying returns before the file is written, so the file
                // created above stays empty.
                return "ERROR: Failed to read repository values. Error is:" + readRepositoryException.Message.ToString();
            }

            // Continue processing if file was generated with no errors
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // StreamWriter opened on a path replaces an existing file, so an earlier
                    // backup at the same path is overwritten.
                    using (StreamWriter sw = new StreamWriter(path))
                    {
                        // Every header line starts with #, which the restore method skips, so none
                        // of them is ever sent to the device.
                        sw.WriteLine("# This is a configuration file for a Contoso product");
                        sw.WriteLine("# Date             : " + DateTime.Now.ToLongDateString());
                        sw.WriteLine("# Time             : " + DateTime.Now.ToLongTimeString());
                        sw.WriteLine("# OS Version       : " + Environment.OSVersion.VersionString);
                        sw.WriteLine("# OS Is64Bit       : " + Environment.Is64BitOperatingSystem.ToString());
                        sw.WriteLine("# PelteNia: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3)); // The project file's Version sets it
                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# REPOSITORY - Do not modify! ");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // Replies are written in the order collected, after the header and its
                        // separator lines.
                        for (int i = 0; i < _File_Data.Count; i++)
                        {
                            sw.WriteLine(_File_Data[i]);
                        }
                    }
                }
                catch (Exception repositoryFileGenerationException)
                {
                    // An exception while writing is returned as an error; lines already written
                    // may remain in the file.
                    return "ERROR: Failed to write repository contents into file. Error is:" + repositoryFileGenerationException.Message.ToString();
                }
            }
            else
            {
                // An empty or null path from the file generator means no file could be created;
                // the replies collected above are discarded.
                return "ERROR: Failed to generate repository backup file.";
            }
            // Empty string signals success to the caller, matching the restore method.
            return string.Empty;
        }

        /// <summary>
        /// Reads the backup file and sends each non-comment line to the device prefixed with set.
        /// Returns an empty string on success; the file is deleted only then, so after any failed
        /// command it stays for another attempt.
        /// </summary>
        public string Helper_PerformRestoreOfRepositoryValues()
        {
            // The message is assigned, not appended, so several failed commands still yield a
            // single error text.
            string error = string.Empty;
            string currentLineString = string.Empty;

            try
            {
                string path = Helper_ApplicationPathHandler.GET_Path_AppRoamingRepoConfigFileName();
                // A missing file is reported without contacting the device.
                if (File.Exists(path))
                {
                    //
                    // Process lines into array
                    //

                    StreamReader sr = new StreamReader(path);
                    // The whole file is read at once and the reader closed before any command is
                    // sent.
                    string Raw_FileData = sr.ReadToEnd();
                    sr.Close();

                    // Splits on both CRLF and LF line endings and drops empty entries, so blank
                    // lines never become a bare set command.
                    string[] _Array_RawFileDataSplit = Raw_FileData.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    // Send each line as a set command
                    foreach (string line in _Array_RawFileDataSplit)
                    {
                        currentLineString = line;

                        // Lines beginning with # are the header written by the backup; every other
                        // line is sent.
                        if (!currentLineString.StartsWith("#")) // Skip comments
                        {
                            // Unlike the backup, an empty reply is not treated as a failure here;
                            // only a reply containing JSON error sets the error.
                            string _reply = MainWindow_SendCommand_ReturnSingleLineReply("set " + currentLineString);
                            if (_reply.Contains("JSON error"))
                            {
                                // The failing reply is logged to the console and the loop carries
                                // on with the remaining lines.
                                Console.WriteLine("ERROR: Command failed on :" + _reply);
                                error = "ERROR: One or more restore commands failed. Backup file was kept.";
                            }
                        }
                    }


                    if (error == string.Empty)
                    {
                        // Deleted only when every command succeeded, so the next restore call
                        // finds no file and returns the missing-file error.
                        File.Delete(path);
                    }
                }
                else
                {
                    // Returned before anything is sent to the device.
                    return "ERROR: Backup file does not exist. Please re-configure the settings manually";
                }

            }
            catch (Exception restoreException)
            {
                // An exception while reading, sending or deleting ends the restore; commands
                // already sent are not undone and the file stays unless deletion had already
                // succeeded.
                return "ERROR: Exception error: " + restoreException.Message.ToString();
            }

            // Empty when every command succeeded, otherwise the single failure message set in the
            // loop.
            return error;
        }

        /// <summary>
        /// Clicking the reminder dismisses it by clearing the audio dirty flag and every wallpanel
        /// dirty flag, including those set by the swap handlers.
        /// </summary>
        private void label_ChangesDetectedReminder_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Helper_ClearAudioDirtyFlag();
            Helper_ClearAllWallpanelDirtyFlag();
        }

        /// <summary>
        /// Keeps at most one developer window open: a new one is created when none exists or the
        /// previous one is gone, otherwise the existing one is brought forward.
        /// </summary>
        private void Label_AppTitle_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // IsLoaded catches a window that is still referenced but no longer loaded, so a fresh
            // window is created in that case too.
            if (DeveloperSubWindow == null || !DeveloperSubWindow.IsLoaded)
            {
                DeveloperSubWindow = new DeveloperWindow();
                // With no taskbar entry of its own, the developer window is reached through the
                // main window it belongs to.
                DeveloperSubWindow.ShowInTaskbar = false;
                // Owning it to the main window keeps it shown above the main window and closes it
                // when the main window closes.
                DeveloperSubWindow.Owner = Application.Current.MainWindow;
                // Clearing the field on close lets the next double-click create a new window
                // instead of trying to activate a closed one.
                DeveloperSubWindow.Closed += (s, args) => DeveloperSubWindow = null;
                // Show is modeless, so the main window stays usable while the developer window is
                // open.
                DeveloperSubWindow.Show();
            }
            else
            {
                // An open window is only brought to the front; its state is kept.
                DeveloperSubWindow.Activate();
            }
        }
        private void label_ControlAppVersion_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The version label reuses the title handler, so double-clicking either label opens or
            // focuses the same developer window.
            Label_AppTitle_MouseDoubleClick(sender, e);
        }

        #endregion
    }
}
