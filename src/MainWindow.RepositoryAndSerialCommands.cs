/*
 * Builds the mixer's default settings, exchanges text commands with the device over the open
 * serial port, and fills the in-memory repository (ActiveRepo) from the device's replies. Get and
 * set requests are described by a CommandHandler holding section, group, param, optional sub and
 * ssub, and for gets a value-handler delegate. MainWindow_SendCommand_ProcessGet sends "get ..."
 * and, once the reply's echoed tokens match the request, passes the last token to that delegate.
 * The RepoSet_device_version_* methods are such delegates, and GetDeviceVersionRepo chains six of
 * them. The rest covers save actions, which stop the background updater around device work and
 * restart it on every exit path, and window enable/disable helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Management;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Automation;
using System.Net.NetworkInformation;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using Xceed.Wpf.Toolkit;
using System.Runtime.CompilerServices;
using System.Drawing.Printing;
using System.Text.Json;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;
using static PelteNia.MainWindowHelper;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Config_Related
        /// <summary>
        /// Resets one part of ActiveRepo by tag: "a" does all parts, "e" only the audio, priority
        /// and paging fields, "w" only the wallpanel data, "b" only the Bluetooth settings. The UI
        /// is refreshed from the repository at the end whatever the tag, so an unknown tag changes
        /// no data but still redraws.
        /// </summary>
        public void DefaultRepo(string tag)
        {
            // Only "a" builds a fresh ActiveRepository, so the partial tags "e", "w" and "b" need
            // ActiveRepo to exist already, or the first assignment below throws.
            if (tag == "a")
            {
                ActiveRepo = new ActiveRepository();
                // Set by hand because the new repository would not otherwise carry a model name
                // before the device has been queried.
                ActiveRepo.Device_Version.model = "BRINOBEX Mixer Amplifier";
            }
            // The enum choices below, together with the zeroed offsets and levels and the disabled
            // locks and priorities, are the factory audio state this tag restores.
            if (tag == "a" || tag == "e")
            {
                ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PostMaster;
                ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PagingOverPriority;
                ActiveRepo.Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PostMaster;
                ActiveRepo.Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MixerMode;

                ActiveRepo.OverrideBackpanel = false;
                ActiveRepo.Paging_Offset_ZoneA = 0;
                ActiveRepo.Paging_Offset_ZoneB = 0;
                ActiveRepo.Paging_Offset_ZoneC = 0;
                ActiveRepo.Paging_Offset_ZoneD = 0;
                ActiveRepo.Paging_Chime_Level = 0;
                ActiveRepo.Paging_Chime_Enable = false;
                ActiveRepo.ToneGenerator_Offset_Evac = 0.0f;
                ActiveRepo.ToneGenerator_Offset_Alert = 0.0f;
                ActiveRepo.ToneGenerator_Offset_Intruder = 0.0f;
                ActiveRepo.ToneGenerator_Offset_Bell = 0.0f;
                ActiveRepo.ToneGenerator_Offset_Chime = 0.0f;
                ActiveRepo.ToneGenerator_Volume = 0.0f;
                ActiveRepo.LocalInput_Enable_ZoneA = false;
                ActiveRepo.LocalInput_Enable_ZoneB = false;
                ActiveRepo.LocalInput_Enable_ZoneC = false;
                ActiveRepo.LocalInput_Enable_ZoneD = false;
                ActiveRepo.LockInput_In1 = false;
                ActiveRepo.LockInput_In2 = false;
                ActiveRepo.LockOutput_ZoneA = false;
                ActiveRepo.LockOutput_ZoneB = false;
                ActiveRepo.LockOutput_ZoneC = false;
                ActiveRepo.LockOutput_ZoneD = false;
                ActiveRepo.EnablePagingInTonesMode = false;
                ActiveRepo.Paging_Volume_Level = 0.0f;
                ActiveRepo.Priority_Enable_In1_ZoneA = false;
                ActiveRepo.Priority_Enable_In1_ZoneB = false;
                ActiveRepo.Priority_Enable_In1_ZoneC = false;
                ActiveRepo.Priority_Enable_In1_ZoneD = false;
                ActiveRepo.Priority_Enable_In2_ZoneA = false;
                ActiveRepo.Priority_Enable_In2_ZoneB = false;
                ActiveRepo.Priority_Enable_In2_ZoneC = false;
                ActiveRepo.Priority_Enable_In2_ZoneD = false;
                // The only non-zero number in this block; the priority release time starts at 100
                // rather than 0.
                ActiveRepo.Priority_Release_Time = 100;
                ActiveRepo.Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1ThenIn2;
            }
            
            // Replacing the RS-485 and wallpanel objects drops every wallpanel assignment held in
            // the repository.
            if (tag == "a" || tag == "w")
            {
                ActiveRepo.Device_Rs485 = new Repository.RepoConfig.Device_Rs485();
                ActiveRepo.Zones_Wallpanels = new Repository.RepoConfig.Zones_Wallpanels();

                // The folder removal and the sixteen control resets share one try, so if the
                // delete throws, none of the per-control resets run and only the alert is shown.
                try
                {
                    // The folder is only deleted and recreated if it already exists; if it is
                    // missing, nothing is created here.
                    if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                    {
                        Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                        Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
                    }

                    // Each of the sixteen paired controls (zones A to D, wallpanels 1 to 4) gets a
                    // fresh unassigned wallpanel object, so the UI no longer shows stale panel
                    // data.
                    wallpanelPairedUserControl_ZoneA_WP1.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneA_WP2.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneA_WP3.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneA_WP4.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneB_WP1.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneB_WP2.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneB_WP3.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneB_WP4.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneC_WP1.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneC_WP2.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneC_WP3.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneC_WP4.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneD_WP1.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneD_WP2.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneD_WP3.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                    wallpanelPairedUserControl_ZoneD_WP4.gZoneX_WallpanelY_fwUnassigned = new ZoneX_WallpanelY();
                }
                catch (Exception ex)
                {
                    // The alert includes the folder path so the user can delete it by hand when
                    // the program cannot.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot delete wallpanels folder. Error is: " + ex.Message.ToString() + "\n\nPlease remove the folder manually to restore default the wallpanels.\n" + Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), "Failed", PromptAlertWindowButtonEnum.Continue);
                }

            }
            // Bluetooth defaults: enabled, PIN on, phone off, pairing timeout of 60, stereo on;
            // the name and PIN are fixed strings.
            if (tag == "a" || tag == "b")
            {
                ActiveRepo.Bluetooth_Config.BT_ENABLED = true;
                ActiveRepo.Bluetooth_Config.CONFIG_VERSION = "1.0.0";
                ActiveRepo.Bluetooth_Config.BT_NAME = "WPBT-";
                ActiveRepo.Bluetooth_Config.PIN_ENABLED = true;
                ActiveRepo.Bluetooth_Config.PIN = "2626";
                ActiveRepo.Bluetooth_Config.PHONE_ENABLED = false;
                ActiveRepo.Bluetooth_Config.PAIRING_TIMEOUT_ENABLED = true;
                ActiveRepo.Bluetooth_Config.TIMEOUT_PERIOD = 60;
                ActiveRepo.Bluetooth_Config.PAIRING_MODE = "7";
                ActiveRepo.Bluetooth_Config.STEREO_ENABLED = true;
            }
            // Runs for every tag, so the UI reflects whichever parts were just reset.
            Helper_ConfigurationController.Helper_ReadLocalRepositoryAndWriteToUI();

            // Redraw comes after the repository is written to the controls so the window shows the
            // new values.
            MainWindowRedraw();
        }
        #endregion

        #region serial command handling
        /// <summary>
        /// Sends one raw line and hands any reply to MainWindow_ProcessSerialReply; returns false
        /// when the port is not open, no reply arrives, or an exception is thrown.
        /// </summary>
        private bool ProcessCommand_serial(string serialCommand)
        {
            string incomingString = string.Empty;
            int retries = 0;
            try
            {
                LastOperationError = string.Empty;
                // A missing or closed port is reported through the fail handler and nothing is
                // written.
                if (CMD_ComPort == null || !CMD_ComPort.IsOpen)
                {
                    MainWindow_Serial_ComPortFailHandler();
                    return false;
                }
                // Up to three attempts are made: an empty read raises retries to 1, 2 and then 3,
                // and the loop ends once retries exceeds 2; the first non-empty read stops it
                // early.
                do
                {
                    // Clearing both buffers before each write means bytes left from an earlier
                    // command, or a late answer to a previous attempt, are not mistaken for this
                    // reply.
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort.Write(serialCommand.ToString() + "\r\n");
                    System.Console.WriteLine(serialCommand.ToString() + "\r\n");
                    // ReadExisting does not wait, so this fixed 100 ms pause is the only time the
                    // device has to answer before the buffer is read.
                    System.Threading.Thread.Sleep(100);
                    incomingString = CMD_ComPort.ReadExisting();
                    if (incomingString.Length == 0)
                    {
                        retries++;
                    }
                    else
                    {
                        break;
                    }
                } while (retries <= 2);
                // All three attempts returned nothing, so there is no reply to process.
                if (incomingString.Length <= 0)
                {
                    return false;
                }
                MainWindow_ProcessSerialReply(serialCommand, incomingString);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console; the caller sees false.
                System.Console.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Sends "get section group param [sub] [ssub]", checks that the reply echoes the request,
        /// and passes the reply's last token to cmdHandler.valueHandler together with zero-based
        /// indices taken from the digits in section, group and param.
        /// </summary>
        public bool MainWindow_SendCommand_ProcessGet(CommandHandler cmdHandler)
        {
            bool returnValue = false;
            int settingZone = 0;
            int settingWallpanel = 0;
            int settingEntity = 0;
            int param = 0;
            int sendCmdLength;
            string sendCmd = "";
            string replyString = string.Empty;
            // In offline mode the command text is built but never sent, valueHandler is not
            // called, and true is returned, so the repository keeps its current value.
            if (OfflineModeFlag == true)
            {
                try
                {
                    LastOperationError = string.Empty;
                    sendCmd = "get " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                    if ((cmdHandler.sub != null) && (cmdHandler.sub != string.Empty))
                    {
                        sendCmd = sendCmd + " " + cmdHandler.sub;
                    }
                    if ((cmdHandler.ssub != null) && (cmdHandler.ssub != string.Empty))
                    {
                        sendCmd = sendCmd + " " + cmdHandler.ssub;
                    }
                    returnValue = true;

                }
                catch
                {

                }
                return true;
            }


            try
            {
                LastOperationError = string.Empty;
                // sub and ssub are appended only when non-empty, keeping the word order the device
                // expects.
                sendCmd = "get " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                if ((cmdHandler.sub != null) && (cmdHandler.sub != string.Empty))
                {
                    sendCmd = sendCmd + " " + cmdHandler.sub;
                }
                if ((cmdHandler.ssub != null) && (cmdHandler.ssub != string.Empty))
                {
                    sendCmd = sendCmd + " " + cmdHandler.ssub;
                }
                // Checked after the command is built but before any I/O; a closed port goes to the
                // fail handler and returns false.
                if (CMD_ComPort == null || !CMD_ComPort.IsOpen)
                {
                    MainWindow_Serial_ComPortFailHandler();
                    return false;
                }
                CMD_ComPort.DiscardInBuffer();
                CMD_ComPort.DiscardOutBuffer();
                CMD_ComPort.Write(sendCmd + "\r\n");
                // ReadLine blocks until a newline or the port's read timeout; a timeout throws and
                // ends up in the catch below, giving false.
                replyString = CMD_ComPort.ReadLine();
                if (replyString.Length <= 0)
                {
                    return returnValue;
                }
                string[] replyArray = Helper_SplitIncomingTextString(replyString.Trim(), CommsOperation.GET);
                // The reply must start with "reply" and repeat section, group and param in tokens
                // 1 to 3; when sub or ssub is not null, tokens 4 and 5 must repeat them too and
                // the reply needs at least 6 or 7 tokens. Any mismatch returns false without
                // touching the repository.
                if (replyArray.Count() < 5 || replyArray[0] != "reply" || replyArray[1] != cmdHandler.section || replyArray[2] != cmdHandler.group || replyArray[3] != cmdHandler.param || ((cmdHandler.sub != null) && (replyArray.Count() < 6 || replyArray[4] != cmdHandler.sub)) || ((cmdHandler.ssub != null) && (replyArray.Count() < 7 || replyArray[5] != cmdHandler.ssub)))
                {
                    return returnValue;
                }
                // Index of the last token, which holds the value.
                sendCmdLength = replyArray.Count() - 1;
                // Each index is the first run of digits in its string minus one, so 1-based device
                // numbers become 0-based; a string with no digits leaves the index at 0.
                Regex re = new Regex(@"\d+");
                Match m = re.Match(cmdHandler.section);
                if (m.Success)
                {
                    settingZone = (int.Parse(m.Value) - 1);
                }
                m = re.Match(cmdHandler.group);
                if (m.Success)
                {
                    settingWallpanel = (int.Parse(m.Value) - 1);
                    // The group can hold two numbers; the entity index comes from the first digit
                    // run after the one used for the wallpanel. For group "wp3btn4" the wallpanel
                    // index is 3 - 1 = 2 and the entity index is 4 - 1 = 3.
                    string remainingGroup = cmdHandler.group.Substring(m.Index + m.Length);
                    m = re.Match(remainingGroup);
                    if (m.Success)
                    {
                        settingEntity = (int.Parse(m.Value) - 1);
                    }
                }
                m = re.Match(cmdHandler.param);
                if (m.Success)
                {
                    param = (int.Parse(m.Value) - 1);
                }

                // The value token is checked for null before the error test and the handler call.
                if (replyArray[sendCmdLength] == null)
                {
                    return returnValue;
                }
                // A value containing "error:" is a device-side failure; it is kept in
                // LastOperationError for the caller and false is returned.
                if (replyArray[sendCmdLength].Contains("error:"))
                {
                    LastOperationError = replyArray[sendCmdLength];
                    return returnValue;
                }

                // The result of the whole get is whatever the handler returns, so a handler that
                // rejects the value makes the get fail.
                returnValue = cmdHandler.valueHandler(settingZone, settingWallpanel, settingEntity, param, replyArray[sendCmdLength]);
            }
            catch (Exception ex)
            {
                // The command text is logged so a failure can be traced to the request that caused
                // it.
                Console.WriteLine("Failed at GET command: " + sendCmd);
                Console.WriteLine(ex.Message);
            }
            return returnValue;
        }
        /// <summary>
        /// Sends "set section group param [sub] [ssub] value" and returns true only if the device
        /// echoes the request and its returned value is found in the value that was sent.
        /// </summary>
        public bool MainWindow_SendCommand_ProcessSet(CommandHandler cmdHandler)
        {
            bool returnValue = false;
            int sendCmdLength;
            string sendCmd = "";
            string replyString = string.Empty;
            // Offline, the set is only shown in the developer window and reported as successful;
            // nothing is sent.
            if (OfflineModeFlag == true)
            {
                try
                {
                    LastOperationError = string.Empty;
                    sendCmd = "set " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                    if ((cmdHandler.sub != null) && (cmdHandler.sub != string.Empty))
                    {
                        sendCmd = sendCmd + " " + cmdHandler.sub;
                    }
                    if ((cmdHandler.ssub != null) && (cmdHandler.ssub != string.Empty))
                    {
                        sendCmd = sendCmd + " " + cmdHandler.ssub;
                    }
                    sendCmd = sendCmd + " " + cmdHandler.value;
                    // Status and amp requests are left out of the developer window in offline
                    // mode.
                    if (((cmdHandler.param != "status") && (cmdHandler.param != "amp")) && (cmdHandler.sub != "status"))
                    {
                        PrintToDeveloperWindow(sendCmd);
                    }
                    returnValue = true;
                }
                catch
                {

                }
                return true;
            }


            try
            {
                LastOperationError = string.Empty;
                // Same command layout as the get, with cmdHandler.value appended as the last word.
                sendCmd = "set " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                if ((cmdHandler.sub != null) && (cmdHandler.sub != string.Empty))
                {
                    sendCmd = sendCmd + " " + cmdHandler.sub;
                }
                if ((cmdHandler.ssub != null) && (cmdHandler.ssub != string.Empty))
                {
                    sendCmd = sendCmd + " " + cmdHandler.ssub;
                }
                sendCmd = sendCmd + " " + cmdHandler.value;
                if (CMD_ComPort == null || !CMD_ComPort.IsOpen)
                {
                    MainWindow_Serial_ComPortFailHandler();
                    return false;
                }
                CMD_ComPort.DiscardInBuffer();
                CMD_ComPort.DiscardOutBuffer();
                CMD_ComPort.Write(sendCmd + "\r\n");
                replyString = CMD_ComPort.ReadLine();
                if (replyString.Length <= 0)
                {
                    return returnValue;
                }
                // Online, only sets whose param is "status" are kept out of the developer window;
                // both the command and the raw reply are shown for the rest.
                if (cmdHandler.param != "status")
                {
                    PrintToDeveloperWindow(sendCmd);
                    PrintToDeveloperWindow(replyString);
                }
                string[] replyArray = Helper_SplitIncomingTextString(replyString.Trim(), CommsOperation.SET);
                // The same echo check as for a get: tokens must repeat the request exactly or the
                // set counts as failed.
                if (replyArray.Count() < 5 || replyArray[0] != "reply" || replyArray[1] != cmdHandler.section || replyArray[2] != cmdHandler.group || replyArray[3] != cmdHandler.param || ((cmdHandler.sub != null) && (replyArray.Count() < 6 || replyArray[4] != cmdHandler.sub)) || ((cmdHandler.ssub != null) && (replyArray.Count() < 7 || replyArray[5] != cmdHandler.ssub)))
                {
                    return returnValue;
                }
                sendCmdLength = replyArray.Count() - 1;

                if (replyArray[sendCmdLength] == null)
                {
                    return returnValue;
                }
                // A device error is kept in LastOperationError and the set is reported as failed.
                if (replyArray[sendCmdLength].Contains("error:"))
                {
                    LastOperationError = replyArray[sendCmdLength];
                    return returnValue;
                }
                // Double quotes are removed from both sides and the sent value only has to contain
                // the reply's last token, so a sent value of "\"5\"" matches a reply of 5.
                if (!cmdHandler.value.Replace("\"", "").Contains(replyArray[sendCmdLength].Replace("\"", "")))
                {
                    return returnValue;
                }
                returnValue = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed at SET command: " + sendCmd);
                Console.WriteLine(ex.Message);
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Handle responses
        /// </summary>
        #region Repository Get and Set
        public bool GetDeviceVersionRepo()
        {
            // Reads serial, app, boot, json, pcbrev and model in that order, one get per field;
            // the first failure returns false, and the fields already read stay in the repository.
            MainWindow.CommandHandler cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "serial";
            cmdHandler.valueHandler = RepoSet_device_version_serial;
            // Each get runs through the application's main window, so these requests go to the
            // same port and flags as the other commands.
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }

            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "app";
            cmdHandler.valueHandler = RepoSet_device_version_app;
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }

            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "boot";
            cmdHandler.valueHandler = RepoSet_device_version_boot;
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }

            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "json";
            cmdHandler.valueHandler = RepoSet_device_version_json;
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }

            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "pcbrev";
            cmdHandler.valueHandler = RepoSet_device_version_pcbrev;
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }

            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "device";
            cmdHandler.group = "version";
            cmdHandler.param = "model";
            cmdHandler.valueHandler = RepoSet_device_version_model;
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the raw value with no checks; the index arguments are part of the shared delegate
        /// shape and are not used here.
        /// </summary>
        private bool RepoSet_device_version_serial(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ActiveRepo.Device_Version.serial = value;
            return true;
        }
        /// <summary>
        /// Returns the serial currently in the repository, which is whatever the last successful
        /// get stored.
        /// </summary>
        public string RepoGet_device_version_serial()
        {
            return ActiveRepo.Device_Version.serial;
        }
        /// <summary>
        /// Accepts exactly one comma-separated item and stores it in the first slot of pcbrev; an
        /// empty value or one containing a comma returns false.
        /// </summary>
        private bool RepoSet_device_version_pcbrev(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (String.IsNullOrEmpty(value))
                    return false;
                else
                {
                    int i = 0;
                    // Split on commas only; other separators do not split, so "1.2.3" is one item.
                    List<string> collection = value.Split(new char[] { ',' }).ToList<string>();
                    if (collection.Count == 1)
                    {
                        foreach (string str in collection)
                        {
                            int result = -1;
                            // int.TryParse writes 0 to result when parsing fails, so a non-numeric
                            // item is stored as 0, not -1.
                            int.TryParse(str, out result);
                            // Writing into the existing array throws if it has no slot at i; the
                            // catch turns that into false.
                            ActiveRepo.Device_Version.pcbrev[i] = result;
                            ++i;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public int[] RepoGet_device_version_pcbrev()
        {
            return ActiveRepo.Device_Version.pcbrev;
        }
        /// <summary>
        /// Needs exactly three comma-separated numbers: "1,4,2" fills app with [1, 4, 2], while
        /// "1,4" or "1,4,2,0" returns false and leaves app unchanged.
        /// </summary>
        private bool RepoSet_device_version_app(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (String.IsNullOrEmpty(value))
                    return false;
                else
                {
                    int i = 0;
                    List<string> collection = value.Split(new char[] { ',' }).ToList<string>();
                    // The count check runs before any write, so a value of the wrong size never
                    // leaves a partly filled array.
                    if (collection.Count == 3)
                    {
                        foreach (string str in collection)
                        {
                            int result = -1;
                            int.TryParse(str, out result);
                            ActiveRepo.Device_Version.app[i] = result;
                            ++i;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public int[] RepoGet_device_version_app()
        {
            return ActiveRepo.Device_Version.app;
        }
        /// <summary>
        /// Same three-number rule as the app version, written into boot.
        /// </summary>
        private bool RepoSet_device_version_boot(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (String.IsNullOrEmpty(value))
                    return false;
                else
                {
                    int i = 0;
                    List<string> collection = value.Split(new char[] { ',' }).ToList<string>();
                    if (collection.Count == 3)
                    {
                        foreach (string str in collection)
                        {
                            int result = -1;
                            int.TryParse(str, out result);
                            ActiveRepo.Device_Version.boot[i] = result;
                            ++i;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public int[] RepoGet_device_version_boot()
        {
            return ActiveRepo.Device_Version.boot;
        }
        /// <summary>
        /// Same three-number rule as the app version, written into json.
        /// </summary>
        private bool RepoSet_device_version_json(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (String.IsNullOrEmpty(value))
                    return false;
                else
                {
                    int i = 0;
                    List<string> collection = value.Split(new char[] { ',' }).ToList<string>();
                    if (collection.Count == 3)
                    {
                        foreach (string str in collection)
                        {
                            int result = -1;
                            int.TryParse(str, out result);
                            ActiveRepo.Device_Version.json[i] = result;
                            ++i;
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public int[] RepoGet_device_version_json()
        {
            return ActiveRepo.Device_Version.json;
        }
        /// <summary>
        /// Public and reached through the application's main window rather than this instance; it
        /// stores the value unchecked, empty strings included.
        /// </summary>
        public bool RepoSet_device_version_model(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Device_Version.model = value;
            return true;
        }
        /// <summary>
        /// Static, so it can be called without a MainWindow reference; it reads the model through
        /// Application.Current.MainWindow.
        /// </summary>
        public static string RepoGet_device_version_model()
        {
            return ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.Device_Version.model;
        }
        #endregion

        #region main screen force disable and main button action

        /// <summary>
        /// Disables every open window of the application, the main window included, so the user
        /// cannot change settings during a long operation.
        /// </summary>
        public void Helper_SetAllWindowsToDisabled()
        {
            foreach (Window win in System.Windows.Application.Current.Windows)
            {
                // Progress, indefinite progress, info popup and wallpanel update status windows
                // stay enabled so they can still update and be used.
                if (!win.GetType().Equals(typeof(ProgressWindow)) &&
                    !win.GetType().Equals(typeof(ProgressIndefiniteWindow)) && 
                    !win.GetType().Equals(typeof(InfoPopupWindow)) && 
                    !win.GetType().Equals(typeof(WallpanelUpdateStatusWindow)))
                {
                    win.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Re-enables every open window with no exceptions, undoing Helper_SetAllWindowsToDisabled.
        /// </summary>
        public void Helper_SetAllWindowsToEnabled()
        {
            foreach (Window win in System.Windows.Application.Current.Windows)
            {
                win.IsEnabled = true;
            }
        }

        /// <summary>
        /// Returns the fixed model string for the one recognised device type and an empty string
        /// for any other.
        /// </summary>
        public string MainWindow_GetDeviceTypeString()
        {
            string retString = "";
            if (DEVICETYPE == DeviceTypeEnum.BRINOBEX)
            {
                retString = "BRINOBEX Mixer Amplifier";
            }
            return retString;
        }
        private void ComboBox_comport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }   

        /// <summary>
        /// Refreshes the port list, for example after a device has been plugged in.
        /// </summary>
        private void Button_DiscoverCOMS_Click(object sender, RoutedEventArgs e)
        {
            MainWindow_Populate_comboBox_comport();
        }

        /// <summary>
        /// Shows the save options as a modal dialog wired to three save callbacks defined in this
        /// class.
        /// </summary>
        private void Button_SendConfiguration_Click(object sender, RoutedEventArgs e)
        {
            SaveOptionsWindow detailsWindow = new SaveOptionsWindow();
            detailsWindow.ShowInTaskbar = false;
            detailsWindow.performSaveAudioOnlyAction = Helper_SaveOptions_SaveAudioOnly;
            detailsWindow.performSaveWallpanelsOnlyAction = Helper_SaveOptions_SaveWallpanelsOnly;
            detailsWindow.performSaveAllConfigurationAction = Helper_SaveOptions_SaveAllConfigurations;
            // Owning the dialog to the main window keeps it above that window.
            detailsWindow.Owner = System.Windows.Application.Current.MainWindow;
            // Form values are loaded before ShowDialog, which blocks until the dialog closes.
            detailsWindow.UpdateFormValues();
            detailsWindow.ShowDialog();

        }

        #endregion
        #region Helpers for UI Operations
        /// <summary>
        /// Calls Helper_SetEnableIncompatibleCover on each of the sixteen paired wallpanel
        /// controls, zones A to D, panels 1 to 4.
        /// </summary>
        public void Helper_EnableWallpanelsCompatibilityStatus()
        {
            wallpanelPairedUserControl_ZoneA_WP1.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP2.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP3.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP4.Helper_SetEnableIncompatibleCover();

            wallpanelPairedUserControl_ZoneB_WP1.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP2.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP3.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP4.Helper_SetEnableIncompatibleCover();

            wallpanelPairedUserControl_ZoneC_WP1.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP2.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP3.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP4.Helper_SetEnableIncompatibleCover();

            wallpanelPairedUserControl_ZoneD_WP1.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP2.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP3.Helper_SetEnableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP4.Helper_SetEnableIncompatibleCover();
        }

        /// <summary>
        /// Calls Helper_SetDisableIncompatibleCover on the same sixteen controls, the counterpart
        /// of the method above.
        /// </summary>
        public void Helper_DisableWallpanelsCompatibilityStatus()
        {
            wallpanelPairedUserControl_ZoneA_WP1.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP2.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP3.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneA_WP4.Helper_SetDisableIncompatibleCover();

            wallpanelPairedUserControl_ZoneB_WP1.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP2.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP3.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneB_WP4.Helper_SetDisableIncompatibleCover();

            wallpanelPairedUserControl_ZoneC_WP1.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP2.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP3.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneC_WP4.Helper_SetDisableIncompatibleCover();

            wallpanelPairedUserControl_ZoneD_WP1.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP2.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP3.Helper_SetDisableIncompatibleCover();
            wallpanelPairedUserControl_ZoneD_WP4.Helper_SetDisableIncompatibleCover();
        }

        /// <summary>
        /// Exports the whole configuration to the roaming zip file, uploads the device
        /// configuration, reports the outcome, and clears the audio dirty flag only when the upload
        /// returned an empty string.
        /// </summary>
        public void Helper_SaveOptions_SaveAudioOnly()
        {
            string errMsg = string.Empty;
            // The updater is stopped first so it does not use the device while the configuration
            // is being sent, and it is restarted on every path below.
            StopUpdater();
            errMsg = Helper_ExportConfiguration(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName());
            // An export result containing "ERROR" skips the upload and the popups, and since
            // errMsg is then not empty, the dirty flag stays set.
            if (!errMsg.Contains("ERROR"))
            {
                errMsg = Helper_ConfigurationController.Helper_UploadDeviceConfigurationFileToFirmware();
                if (errMsg == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Audio configuration has been updated successfully.", "Success", PromptAlertWindowButtonEnum.Continue);
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in updating audio configuration.\nPlease try again.\n\nError was: " + errMsg.Replace("ERROR: ", ""), "Failed", PromptAlertWindowButtonEnum.Continue);
                }
            }
            StartUpdater();
            // Tested after the updater restarts; an empty errMsg here means the upload succeeded,
            // so the audio changes no longer count as unsaved.
            if (errMsg == string.Empty)
            {
                Helper_ClearAudioDirtyFlag();
            }
        }

        /// <summary>
        /// Sends wallpanel settings after asking whether to send modified panels only or all paired
        /// panels; on success it refreshes the wallpanel UI, restarts the updater, re-enables the
        /// compatibility covers and clears the wallpanel dirty flags.
        /// </summary>
        public void Helper_SaveOptions_SaveWallpanelsOnly()
        {
            StopUpdater();
            // If this check returns false, the method stops before the prompt, restarting the
            // updater first.
            if (!Repository.RepoManagement.Helper_CheckIfWallpanelsAreConfiguredButNotPaired())
            {
                StartUpdater();
                return;
            }
            bool sendAllConfiguredWallpanels = false;
            PromptOptionsWindowButtonResultEnum promptResult = MainWindowHelper.Helper_Popup_ShowOptionsMessage("Update modified wallpanels only or all paired wallpanels?", "Update Wallpanels Option", PromptOptionsWindowButtonEnum.SendModifiedSendAll);
            // Closing the prompt cancels the save; the LEFT button means modified panels only, and
            // any other result means all paired panels.
            if (promptResult == PromptOptionsWindowButtonResultEnum.Close)
            {
                StartUpdater();
                return;
            }
            else if (promptResult == PromptOptionsWindowButtonResultEnum.LEFT)
            {
                sendAllConfiguredWallpanels = false;
            }
            else
            {
                sendAllConfiguredWallpanels = true;
            }

            // Synchronises and sends; a false result leaves the dirty flags and UI as they were
            // and only restarts the updater.
            if (!Repository.RepoManagement.Helper_HandleWallpanelsSynchronisationAndSendWallpanelsConfig(true, sendAllConfiguredWallpanels))
            {
                StartUpdater();
                return;
            }
            // The UI is refreshed from the repository before the updater restarts.
            Helper_RefreshWallpanelsUIValueFromRepository();
            StartUpdater();

            // The covers and dirty flags are changed only after a successful send, since every
            // failure path has returned above.
            Helper_EnableWallpanelsCompatibilityStatus();
            Helper_ClearAllWallpanelDirtyFlag();
        }
        #endregion


    }
}
