/*
 * Moves an audio device's settings between three places: the WPF main window's controls, the
 * in-memory ActiveRepo held by that window, and KEY=VALUE text files exchanged with the device
 * firmware over a COM-port console and XMODEM. UI-to-repository and repository-to-UI copies run
 * field by field. A generator writes the repository to a text file, and a readback parser fills
 * the repository from a downloaded copy. Uploads and downloads drive the firmware's "fs" and
 * "xmodem" console commands, and an empty console reply always counts as failure. A static
 * transfer queue lets callers reset it, add files, then send them as one batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using PelteNia.DialogBoxes;
using static PelteNia.Repository.RepoConfig;

/// <summary>
/// All functions related to controlling the system configuration parameters is here.
/// </summary>
namespace PelteNia.Helpers {
/// <summary>
/// Holds no per-call instance state, but the window reference and the transfer queue are static and
/// shared by every caller. Two batches prepared at the same time would therefore see and change
/// each other's queue.
/// </summary>
internal static class Helper_ConfigurationController
{
    public enum SaveConfigurationType_Enum { AudioOnly, WallpanelsOnly, AllConfigurations };

    /// <summary>
    /// MainWindow reference used for calling different functions
    /// </summary>
    private static MainWindow MainWindowRef = null;

    /// <summary>
    /// A file transfer queue for Xmodem sending
    /// </summary>
    private static List<FileSystem_XMODEMTransferProperties_Struct> fileSystem_XMODEMTransferQueue = new List<FileSystem_XMODEMTransferProperties_Struct>();
    /// <summary>
    /// One queued transfer: a local file to read and the firmware path to write.
    /// Helper_FileSystem_XMODEM_SendAllQueuedFiles passes the destination first and the source
    /// second to the send routine. That routine rejects a destination that lacks a D: or A: drive,
    /// is three characters or shorter, or has no dot anywhere.
    /// </summary>
    public struct FileSystem_XMODEMTransferProperties_Struct
    {
        /// <summary>
        /// Full local path. Its file must exist when the queue is sent, because the batch sender
        /// reads its length before transferring and a missing file throws there.
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// Firmware path that the send routine splits on '/' into drive, folders and file name,
        /// e.g. D:/slaves/ABC123/slave.cfg gives drive D:, folders slaves and ABC123, and file
        /// slave.cfg.
        /// </summary>
        public string destination { get; set; }
    }

    /// <summary>
    /// Read parameters from UI and write into local repository.
    /// After which, the local repository should be saved into permanent memory using "File > Save Configuration"
    /// </summary>
    /// <returns></returns>
    public static bool Helper_ReadUIAndWriteToLocalRepository() {
        // Each public entry point re-reads Application.Current.MainWindow into the shared static
        // field. The field therefore points at the current main window before any control or
        // repository access in this method.
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        // The whole copy runs inside one try. If any control read throws, the fields already
        // assigned keep their new values and the rest keep their old ones, so a false return can
        // mean a partly updated repository.
        try {
            // Assign parameter values
            MainWindowRef.ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = (MainWindowRef.radioButton_PriorityVol_PostMasterVol.IsChecked.Value == true) ? PriorityVolumeEnum.PriorityVolume_PostMaster : PriorityVolumeEnum.PriorityVolume_PreMaster;
            // Each two-way radio pair is read from one button only: checked selects the first enum
            // value and anything else selects the other, so the partner button is never consulted.
            // IsChecked.Value throws InvalidOperationException when the nullable holds no value,
            // and that exception ends in the catch below.
            MainWindowRef.ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = (MainWindowRef.radioButton_PriorityPrecedence_PriorityOverPaging.IsChecked.Value == true) ? PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging : PriorityPrecedenceEnum.PriorityPrecedence_PagingOverPriority;
            MainWindowRef.ActiveRepo.Type_PagingVolume.PagingVolumeEnum = (MainWindowRef.radioButton_PagingVol_PostMasterVol.IsChecked.Value == true) ? PagingVolumeEnum.PagingVolume_PostMaster : PagingVolumeEnum.PagingVolume_PreMaster;
            MainWindowRef.ActiveRepo.Type_SourceSelection.SourceSelectionEnum = (MainWindowRef.radioButton_SourceSelection_MixerMode.IsChecked.Value == true) ? SourceSelectionEnum.SourceSelection_MixerMode : SourceSelectionEnum.SourceSelection_MatrixMode;
            // Checked maps to In1AndIn2 and unchecked to In1ThenIn2. The (bool) cast on a null
            // IsChecked throws and stops the copy the same way as the radio reads above.
            MainWindowRef.ActiveRepo.Type_PriorityMode.PriorityModeEnum = ((bool)MainWindowRef.toggle_Enable_PriorityMode.IsChecked) ? PriorityModeEnum.PriorityMode_In1AndIn2 : PriorityModeEnum.PriorityMode_In1ThenIn2;
            // The toggle's nullable IsChecked is stored as it is, with no cast, unlike the zone
            // lock check boxes further down, which are cast to plain bool before storing.
            MainWindowRef.ActiveRepo.OverrideBackpanel = MainWindowRef.toggle_OverrideBackPanel.IsChecked;
            // Up-down values are narrowed from double to float for storage, so a value such as 0.1
            // is kept as the nearest float, about 0.100000001. The reverse copy widens it back to
            // double, and the widening adds no further change.
            MainWindowRef.ActiveRepo.Paging_Offset_ZoneA = (float)MainWindowRef.upDown_PagingOffset_ZoneA.Value;
            MainWindowRef.ActiveRepo.Paging_Offset_ZoneB = (float)MainWindowRef.upDown_PagingOffset_ZoneB.Value;
            MainWindowRef.ActiveRepo.Paging_Offset_ZoneC = (float)MainWindowRef.upDown_PagingOffset_ZoneC.Value;
            MainWindowRef.ActiveRepo.Paging_Offset_ZoneD = (float)MainWindowRef.upDown_PagingOffset_ZoneD.Value;
            MainWindowRef.ActiveRepo.Paging_Chime_Level = (float)MainWindowRef.upDown_PagingChimeLevel_Chime.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Evac = (float)MainWindowRef.upDown_ToneGenOffset_Evac.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Alert = (float)MainWindowRef.upDown_ToneGenOffset_Alert.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Intruder = (float)MainWindowRef.upDown_ToneGenOffset_Intruder.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Bell = (float)MainWindowRef.upDown_ToneGenOffset_Bell.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Chime = (float)MainWindowRef.upDown_ToneGenOffset_Chime.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Offset_Message = (float)MainWindowRef.upDown_ToneGenOffset_Message.Value;
            MainWindowRef.ActiveRepo.Paging_Volume_Level = (float)MainWindowRef.upDown_PagingVolume.Value;
            MainWindowRef.ActiveRepo.ToneGenerator_Volume = (float)MainWindowRef.upDown_ToneGenVolume.Value;
            MainWindowRef.ActiveRepo.Paging_Chime_Enable = MainWindowRef.toggle_Enable_PagingChime.IsChecked;
            MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneA = MainWindowRef.toggle_Enable_LocalIn_ZoneA.IsChecked;
            MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneB = MainWindowRef.toggle_Enable_LocalIn_ZoneB.IsChecked;
            MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneC = MainWindowRef.toggle_Enable_LocalIn_ZoneC.IsChecked;
            MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneD = MainWindowRef.toggle_Enable_LocalIn_ZoneD.IsChecked;
            MainWindowRef.ActiveRepo.LockInput_In1 = MainWindowRef.toggle_Enable_Lock_Input1.IsChecked;
            MainWindowRef.ActiveRepo.LockInput_In2 = MainWindowRef.toggle_Enable_Lock_Input2.IsChecked;
            // Zone lock check boxes are cast to bool, so these fields hold plain true or false. An
            // unset (null) check box makes the cast throw and ends the copy at this point.
            MainWindowRef.ActiveRepo.LockOutput_ZoneA = (bool)MainWindowRef.checkBox_LockZoneA.IsChecked;
            MainWindowRef.ActiveRepo.LockOutput_ZoneB = (bool)MainWindowRef.checkBox_LockZoneB.IsChecked;
            MainWindowRef.ActiveRepo.LockOutput_ZoneC = (bool)MainWindowRef.checkBox_LockZoneC.IsChecked;
            MainWindowRef.ActiveRepo.LockOutput_ZoneD = (bool)MainWindowRef.checkBox_LockZoneD.IsChecked;
            MainWindowRef.ActiveRepo.EnablePagingInTonesMode = (bool)MainWindowRef.checkBox_EnablePagingInTonesMode.IsChecked;

            // The per-zone enables for inputs 1 and 2 are stored straight from the toggles'
            // nullable IsChecked. The generator later writes them with ToString and ToUpper.
            MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneA = MainWindowRef.toggle_Enable_ZoneAIn1.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneA = MainWindowRef.toggle_Enable_ZoneAIn2.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneB = MainWindowRef.toggle_Enable_ZoneBIn1.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneB = MainWindowRef.toggle_Enable_ZoneBIn2.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneC = MainWindowRef.toggle_Enable_ZoneCIn1.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneC = MainWindowRef.toggle_Enable_ZoneCIn2.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneD = MainWindowRef.toggle_Enable_ZoneDIn1.IsChecked;
            MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneD = MainWindowRef.toggle_Enable_ZoneDIn2.IsChecked;
            // The release time is truncated toward zero by the int cast, e.g. an up-down showing
            // 2.9 stores 2 and one showing -0.5 stores 0.
            MainWindowRef.ActiveRepo.Priority_Release_Time = (int)MainWindowRef.upDown_PriorityReleaseTime.Value;
        } catch(Exception e) {
            // The error is shown through the shared alert popup and false is returned. Fields
            // written before the exception are not reverted, so the repository mixes new and old
            // values.
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error when Helper_ReadUIAndWriteToLocalRepository. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Read parameters from local repository and write into UI.
    /// </summary>
    /// <returns></returns>
    public static bool Helper_ReadLocalRepositoryAndWriteToUI() {
        // Refreshes the window reference, then detaches the window's event handlers before any
        // control is touched. They are attached again on both the success and the failure path, so
        // every normal exit leaves them attached.
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        MainWindowRef.MainWindowRemoveEventHandlers();
        
        // Assignments run in the order below. An exception stops at the failing control, leaving
        // earlier controls updated and later ones unchanged.
        try {
            // Parameter setting
            MainWindowRef.radioButton_PriorityVol_PostMasterVol.IsChecked = (MainWindowRef.ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum == PriorityVolumeEnum.PriorityVolume_PostMaster);
            // Both buttons of each radio pair are set explicitly from the same enum value. An enum
            // value other than the two members compared here would leave both buttons unchecked.
            MainWindowRef.radioButton_PriorityVol_PreMasterVol.IsChecked = (MainWindowRef.ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum == PriorityVolumeEnum.PriorityVolume_PreMaster);
            MainWindowRef.radioButton_PriorityPrecedence_PriorityOverPaging.IsChecked = (MainWindowRef.ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum == PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging);
            MainWindowRef.radioButton_PriorityPrecedence_PagingOverPriority.IsChecked = (MainWindowRef.ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum == PriorityPrecedenceEnum.PriorityPrecedence_PagingOverPriority);
            MainWindowRef.radioButton_PagingVol_PostMasterVol.IsChecked = (MainWindowRef.ActiveRepo.Type_PagingVolume.PagingVolumeEnum == PagingVolumeEnum.PagingVolume_PostMaster);
            MainWindowRef.radioButton_PagingVol_PreMasterVol.IsChecked = (MainWindowRef.ActiveRepo.Type_PagingVolume.PagingVolumeEnum == PagingVolumeEnum.PagingVolume_PreMaster);
            MainWindowRef.radioButton_SourceSelection_MixerMode.IsChecked = (MainWindowRef.ActiveRepo.Type_SourceSelection.SourceSelectionEnum == SourceSelectionEnum.SourceSelection_MixerMode);
            MainWindowRef.radioButton_SourceSelection_ExclusiveMode.IsChecked = (MainWindowRef.ActiveRepo.Type_SourceSelection.SourceSelectionEnum == SourceSelectionEnum.SourceSelection_MatrixMode);
            // Only In1AndIn2 checks the toggle and every other mode value unchecks it. This
            // mirrors the read direction, where unchecked maps back to In1ThenIn2.
            MainWindowRef.toggle_Enable_PriorityMode.IsChecked = (MainWindowRef.ActiveRepo.Type_PriorityMode.PriorityModeEnum == PriorityModeEnum.PriorityMode_In1AndIn2);
            MainWindowRef.toggle_OverrideBackPanel.IsChecked = MainWindowRef.ActiveRepo.OverrideBackpanel;

            // Float repository values are widened to double for the up-down controls. Every float
            // is exactly representable as a double, so this direction loses no precision.
            MainWindowRef.upDown_PagingOffset_ZoneA.Value = (double)MainWindowRef.ActiveRepo.Paging_Offset_ZoneA;
            MainWindowRef.upDown_PagingOffset_ZoneB.Value = (double)MainWindowRef.ActiveRepo.Paging_Offset_ZoneB;
            MainWindowRef.upDown_PagingOffset_ZoneC.Value = (double)MainWindowRef.ActiveRepo.Paging_Offset_ZoneC;
            MainWindowRef.upDown_PagingOffset_ZoneD.Value = (double)MainWindowRef.ActiveRepo.Paging_Offset_ZoneD;
            MainWindowRef.upDown_PagingChimeLevel_Chime.Value = (double)MainWindowRef.ActiveRepo.Paging_Chime_Level;
            MainWindowRef.upDown_ToneGenOffset_Evac.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Evac;
            MainWindowRef.upDown_ToneGenOffset_Alert.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Alert;
            MainWindowRef.upDown_ToneGenOffset_Intruder.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Intruder;
            MainWindowRef.upDown_ToneGenOffset_Bell.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Bell;
            MainWindowRef.upDown_ToneGenOffset_Chime.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Chime;
            MainWindowRef.upDown_ToneGenOffset_Message.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Offset_Message;
            MainWindowRef.upDown_PagingVolume.Value = (double)MainWindowRef.ActiveRepo.Paging_Volume_Level;
            MainWindowRef.upDown_ToneGenVolume.Value = (double)MainWindowRef.ActiveRepo.ToneGenerator_Volume;
            MainWindowRef.toggle_Enable_PagingChime.IsChecked = MainWindowRef.ActiveRepo.Paging_Chime_Enable;
            MainWindowRef.toggle_Enable_LocalIn_ZoneA.IsChecked = MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneA;
            MainWindowRef.toggle_Enable_LocalIn_ZoneB.IsChecked = MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneB;
            MainWindowRef.toggle_Enable_LocalIn_ZoneC.IsChecked = MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneC;
            MainWindowRef.toggle_Enable_LocalIn_ZoneD.IsChecked = MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneD;
            MainWindowRef.toggle_Enable_Lock_Input1.IsChecked = MainWindowRef.ActiveRepo.LockInput_In1;
            MainWindowRef.toggle_Enable_Lock_Input2.IsChecked = MainWindowRef.ActiveRepo.LockInput_In2;
            MainWindowRef.checkBox_LockZoneA.IsChecked = MainWindowRef.ActiveRepo.LockOutput_ZoneA;
            MainWindowRef.checkBox_LockZoneB.IsChecked = MainWindowRef.ActiveRepo.LockOutput_ZoneB;
            MainWindowRef.checkBox_LockZoneC.IsChecked = MainWindowRef.ActiveRepo.LockOutput_ZoneC;
            MainWindowRef.checkBox_LockZoneD.IsChecked = MainWindowRef.ActiveRepo.LockOutput_ZoneD;
            MainWindowRef.checkBox_EnablePagingInTonesMode.IsChecked = MainWindowRef.ActiveRepo.EnablePagingInTonesMode;
            MainWindowRef.toggle_Enable_ZoneAIn1.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneA;
            MainWindowRef.toggle_Enable_ZoneAIn2.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneA;
            MainWindowRef.toggle_Enable_ZoneBIn1.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneB;
            MainWindowRef.toggle_Enable_ZoneBIn2.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneB;
            MainWindowRef.toggle_Enable_ZoneCIn1.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneC;
            MainWindowRef.toggle_Enable_ZoneCIn2.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneC;
            MainWindowRef.toggle_Enable_ZoneDIn1.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneD;
            MainWindowRef.toggle_Enable_ZoneDIn2.IsChecked = MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneD;
            // The integer release time is shown as a whole-number double, e.g. 5 appears as 5. Any
            // fraction typed later is cut off again when the UI is read back.
            MainWindowRef.upDown_PriorityReleaseTime.Value = (double)MainWindowRef.ActiveRepo.Priority_Release_Time;
            Console.WriteLine("Successfully read local repository and write to UI");

            // Restart UI refresh timer
            MainWindowRef.MainWindowAddEventHandlers();
            // Redraw runs only on the success path. After a failure, the controls keep whatever
            // partial values were applied before the exception.
            MainWindowRef.MainWindowRedraw();
        } catch(Exception e) {
            Console.WriteLine("Error when Helper_ReadUIAndWriteToLocalRepository. Error is: " + e.Message.ToString());
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error when Helper_ReadUIAndWriteToLocalRepository. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            // Restart UI refresh timer
            MainWindowRef.MainWindowAddEventHandlers();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Generates a file configuration file and populates the information using the local repository
    /// </summary>
    /// <param name="filename">Full path and filename</param>
    /// <returns>Filename or "" if failure is encounterd.</returns>
    public static string Helper_GenerateConfigurationFileFromLocalRepository(string filename)
    {
        // Get instance of the local repository and stores the related configuration into a file configuration
        ActiveRepository localRepo = ((MainWindow)Application.Current.MainWindow).ActiveRepo;

        // Opening the file is inside the try as well, so a bad path, missing folder or locked file
        // is reported through the popup and turns into the empty-string result.
        try
        {
            // StreamWriter on a path creates the file, or overwrites an existing one from the
            // start, and writes UTF-8. The using block flushes and closes it even though the
            // method returns from inside.
            using (StreamWriter sw = new StreamWriter(filename))
            {
                // Header lines carry '#', and the readback parser skips every line that contains
                // '#' anywhere. These lines, the date and time included, therefore never reach the
                // repository.
                sw.WriteLine("# This is a configuration file for a Contoso Audio product");
                sw.WriteLine("# Device: BRINOBEX Mixer Amplifier");
                // Date and time come from the local clock in the current culture's long formats.
                // They are for people reading the file and play no part in readback.
                sw.WriteLine("# Date: " + DateTime.Now.ToLongDateString());
                sw.WriteLine("# Time: " + DateTime.Now.ToLongTimeString());
                sw.WriteLine("#----------------------------------------------------------------------------------------");
                sw.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");

                sw.WriteLine("# Header");
                // The readback parser has no branch for CONFIG_VER, so it is ignored on reading
                // like any other unknown key.
                sw.WriteLine("CONFIG_VER=1.1.0");
                // Enum values are written as their member name in upper case, e.g.
                // PriorityVolume_PostMaster becomes PRIORITYVOLUME_POSTMASTER. That is exactly the
                // text the readback parser searches for in the value.
                sw.WriteLine("TYPE_PRIOVOLUME=" + localRepo.Type_PriorityVolume.PriorityVolumeEnum.ToString().ToUpper());
                sw.WriteLine("TYPE_PRIOPRECEDENCE=" + localRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum.ToString().ToUpper());
                sw.WriteLine("TYPE_PAGVOLUME=" + localRepo.Type_PagingVolume.PagingVolumeEnum.ToString().ToUpper());
                sw.WriteLine("TYPE_SOURCESELECT=" + localRepo.Type_SourceSelection.SourceSelectionEnum.ToString().ToUpper());
                // Floats are written with float.ToString() in the current culture and read back
                // with float.TryParse, also in the current culture. Writer and reader must share
                // the same decimal separator for a value such as -3.5 to survive; under a comma
                // culture it is written as -3,5.
                sw.WriteLine("TONEGEN_OFFSET_EVAC=" + localRepo.ToneGenerator_Offset_Evac.ToString().ToUpper());
                sw.WriteLine("TONEGEN_OFFSET_ALERT=" + localRepo.ToneGenerator_Offset_Alert.ToString().ToUpper());
                sw.WriteLine("TONEGEN_OFFSET_INTRUDER=" + localRepo.ToneGenerator_Offset_Intruder.ToString().ToUpper());
                sw.WriteLine("TONEGEN_OFFSET_BELL=" + localRepo.ToneGenerator_Offset_Bell.ToString().ToUpper());
                sw.WriteLine("TONEGEN_OFFSET_CHIME=" + localRepo.ToneGenerator_Offset_Chime.ToString().ToUpper());
                sw.WriteLine("TONEGEN_OFFSET_MESSAGE=" + localRepo.ToneGenerator_Offset_Message.ToString().ToUpper());
                sw.WriteLine("PAG_OFFSET_ZONEA=" + localRepo.Paging_Offset_ZoneA.ToString().ToUpper());
                sw.WriteLine("PAG_OFFSET_ZONEB=" + localRepo.Paging_Offset_ZoneB.ToString().ToUpper());
                sw.WriteLine("PAG_OFFSET_ZONEC=" + localRepo.Paging_Offset_ZoneC.ToString().ToUpper());
                sw.WriteLine("PAG_OFFSET_ZONED=" + localRepo.Paging_Offset_ZoneD.ToString().ToUpper());
                sw.WriteLine("PAG_CHIME_LEVEL=" + localRepo.Paging_Chime_Level.ToString().ToUpper());
                // Booleans become TRUE or FALSE after ToUpper. The reader only checks whether the
                // line contains TRUE, so any other text, an empty value included, reads back as
                // false.
                sw.WriteLine("LOCKOUT_ZONEA=" + localRepo.LockOutput_ZoneA.ToString().ToUpper());
                sw.WriteLine("LOCKOUT_ZONEB=" + localRepo.LockOutput_ZoneB.ToString().ToUpper());
                sw.WriteLine("LOCKOUT_ZONEC=" + localRepo.LockOutput_ZoneC.ToString().ToUpper());
                sw.WriteLine("LOCKOUT_ZONED=" + localRepo.LockOutput_ZoneD.ToString().ToUpper());
                sw.WriteLine("EN_PAGINGINTONESMODE=" + localRepo.EnablePagingInTonesMode.ToString().ToUpper());
                sw.WriteLine("OVERRIDEBACKPANEL=" + localRepo.OverrideBackpanel.ToString().ToUpper());
                sw.WriteLine("TONEGEN_VOLUME=" + localRepo.ToneGenerator_Volume.ToString().ToUpper());
                sw.WriteLine("PAG_VOLUME_LEVEL=" + localRepo.Paging_Volume_Level.ToString().ToUpper());
                sw.WriteLine("PAG_CHIME_ENABLE=" + localRepo.Paging_Chime_Enable.ToString().ToUpper());
                sw.WriteLine("LOCKIN_IN1=" + localRepo.LockInput_In1.ToString().ToUpper());
                sw.WriteLine("LOCKIN_IN2=" + localRepo.LockInput_In2.ToString().ToUpper());
                // TYPE_PRIOMODE comes after the lock keys. Key order does not matter to the
                // reader, which matches each line independently of its position.
                sw.WriteLine("TYPE_PRIOMODE=" + localRepo.Type_PriorityMode.PriorityModeEnum.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN1_ZONEA=" + localRepo.Priority_Enable_In1_ZoneA.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN1_ZONEB=" + localRepo.Priority_Enable_In1_ZoneB.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN1_ZONEC=" + localRepo.Priority_Enable_In1_ZoneC.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN1_ZONED=" + localRepo.Priority_Enable_In1_ZoneD.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN2_ZONEA=" + localRepo.Priority_Enable_In2_ZoneA.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN2_ZONEB=" + localRepo.Priority_Enable_In2_ZoneB.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN2_ZONEC=" + localRepo.Priority_Enable_In2_ZoneC.ToString().ToUpper());
                sw.WriteLine("PRIO_ENABLE_IN2_ZONED=" + localRepo.Priority_Enable_In2_ZoneD.ToString().ToUpper());
                sw.WriteLine("LOCALIN_ENABLE_ZONEA=" + localRepo.LocalInput_Enable_ZoneA.ToString().ToUpper());
                sw.WriteLine("LOCALIN_ENABLE_ZONEB=" + localRepo.LocalInput_Enable_ZoneB.ToString().ToUpper());
                sw.WriteLine("LOCALIN_ENABLE_ZONEC=" + localRepo.LocalInput_Enable_ZoneC.ToString().ToUpper());
                sw.WriteLine("LOCALIN_ENABLE_ZONED=" + localRepo.LocalInput_Enable_ZoneD.ToString().ToUpper());
                // The integer release time is written as plain digits, which int.TryParse reads
                // back unchanged, e.g. PRIO_RELEASE_TIME=5.
                sw.WriteLine("PRIO_RELEASE_TIME=" + localRepo.Priority_Release_Time.ToString().ToUpper());

                // Returning inside the using disposes the writer first. The file is complete on
                // disk by the time the caller receives the name.
                return filename;
            }
        }
        catch (Exception e)
        {
            // Any failure shows the exception text, then falls through to the empty-string result
            // that callers test for.
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
        }

        // Return empty string if failure occured.
        return "";
    }

    /// <summary>
    /// Pushes the locally generated configuration file to its firmware path, then asks the firmware
    /// to apply it with 'settings update'. The local source and firmware destination both come from
    /// the path handlers, and the send shows the progress window but no per-byte progress. The
    /// result is an empty string on success, or an ERROR: message naming the step that failed. If
    /// the upload fails, the update command is not sent.
    /// </summary>
    public static string Helper_UploadDeviceConfigurationFileToFirmware()
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        string errorMessage = string.Empty;
        string comportStringReply = string.Empty;
        
        // The destination is passed first and the local source second, with restartUpdaterFlag
        // true, showProgressWindow true and enableUploadProgressUpdate false.
        if (Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_Z624FilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName(), true, true, false) == false)
        {
            errorMessage = "ERROR: Failed to upload device configuration file to firmware";
            return errorMessage;
        }

        // MainWindow_SendCommand_Console returning string.Empty is this class's sign of a failed
        // console command. Any non-empty reply counts as success whatever its content.
        if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("settings update")) == string.Empty) {
            errorMessage = "ERROR: Failed to perform settings update";
            return errorMessage;
        }

        return errorMessage;
    }

    /// <summary>
    /// Uploads one slave folder from the app's roaming slave directory to D:/slaves/&lt;folder&gt;/
    /// on the firmware. The first subdirectory whose full path contains slaveFolderName is used.
    /// With versionJsonAndSlaveCfgOnly, only files whose lower-cased names contain slave.cfg or
    /// version.json are queued; otherwise every file in that folder is queued. Returns an empty
    /// string on success or an ERROR: message.
    /// </summary>
    public static string Helper_UploadSlaveXConfigurationsToFirmware(string slaveFolderName, bool versionJsonAndSlaveCfgOnly) {

        try {
            // Directory.GetDirectories lists only immediate subfolders, in no guaranteed order.
            // When several full paths contain slaveFolderName, the one listed first wins. A
            // missing root folder throws and is handled by the catch.
            string[] slaveFolder = Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
            // The shared static queue is reset before anything is added, so entries from an
            // earlier batch are not resent.
            Helper_FileSystem_XMODEM_InitialiseQueue();

            // With no subfolders at all, nothing is sent and the method returns success. When
            // folders exist but none matches, the empty queue is still sent: the upload window
            // opens and closes and the batch returns true.
            if (slaveFolder.Length > 0) {
                for (int i = 0; i < slaveFolder.Length; i++) {
                    // Matching is a case-sensitive substring test on the full path, e.g. ABC
                    // matches both ...\ABC and ...\ABC2, whichever GetDirectories lists first.
                    if (slaveFolder[i].Contains(slaveFolderName)) {
                        string slaveDirectory = Path.GetFileName(slaveFolder[i]);
                        string[] files = Directory.GetFiles(slaveFolder[i]); // Retrieve all files

                        for (int j = 0; j < files.Length; j++) {
                            string filename = Path.GetFileName(files[j]);
                            // The firmware path always uses forward slashes and the D: drive. The
                            // send routine also needs a dot in the path, so a queued file with no
                            // extension is rejected when the batch is sent.
                            string firmwareDestinationDirectory = "D:/slaves/" + slaveDirectory + "/" + filename;

                            // With the filter on, matching is a case-insensitive substring test,
                            // so names such as SLAVE.CFG or backup_slave.cfg.old are also queued.
                            if (versionJsonAndSlaveCfgOnly) {
                                // only add version.json and slave.cfg, then break out when finished
                                if (filename.ToLower().Contains("slave.cfg") || filename.ToLower().Contains("version.json")) {
                                    Helper_FileSystem_XMODEM_AddFileIntoQueue(files[j], firmwareDestinationDirectory);
                                }
                            } else {
                                Helper_FileSystem_XMODEM_AddFileIntoQueue(files[j], firmwareDestinationDirectory); 
                            }
                        }
                        // Only the first matching folder is processed, because the break leaves
                        // the directory loop as soon as its files are queued.
                        break;
                    }
                }
                // Files are sent in the order they were queued and the batch stops at the first
                // failure. Per-byte progress is turned off for the batch.
                if (Helper_FileSystem_XMODEM_SendAllQueuedFiles(true, false) == false) {
                    return "ERROR: Failed when sending all queued files.";
                }
            }
        } catch (Exception e) {
            // Exceptions from listing directories or files end here. They show a popup and also
            // return an ERROR: string, so callers get a message either way.
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to upload slave configuration. Error is: " + e.Message.ToString(), "Upload failure", PromptAlertWindowButtonEnum.Continue);
            return "ERROR: Failed to upload slave configuration. Error is: " + e.Message.ToString();
        }
        return string.Empty;
    }

    public static string Helper_UploadSlaveConfigurationsToFirmware()
    {
        string errorMessage = string.Empty;
        try
        {
            string[] slaveFolder = Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
            Helper_FileSystem_XMODEM_InitialiseQueue();

            if (slaveFolder.Length > 0)
            {
                for (int i = 0; i < slaveFolder.Length; i++)
                {
                    // Only the last path segment names the firmware folder, e.g. ...\slaves\ABC123
                    // becomes D:/slaves/ABC123/. GetFiles lists top-level files only, so nested
                    // subfolders are not uploaded.
                    string slaveDirectory = Path.GetFileName(slaveFolder[i]);
                    string[] files = Directory.GetFiles(slaveFolder[i]);

                    for (int j = 0; j < files.Length; j++)
                    {
                        string filename = Path.GetFileName(files[j]);
                        string firmwareDestinationDirectory = "D:/slaves/" + slaveDirectory + "/" + filename;

                        Helper_FileSystem_XMODEM_AddFileIntoQueue(files[j], firmwareDestinationDirectory);
                    }
                }
                // A failing file ends the batch, and files queued after it are not sent.
                if (Helper_FileSystem_XMODEM_SendAllQueuedFiles(true, false) == false)
                {
                    return "ERROR when sending all queued files.";
                }
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to upload slave configuration. Error is: " + e.Message.ToString(), "Upload failure", PromptAlertWindowButtonEnum.Continue);
            errorMessage = "ERROR: Failed to upload slave configuration. Error is: " + e.Message.ToString();
        }
        return errorMessage;
    }

    /// <summary>
    /// Checks that the configuration file exists at its firmware path, then downloads it by XMODEM
    /// to the app's roaming copy. The path is split on '/'; the console moves to the drive root and
    /// into each folder after checking that the folder appears in an 'fs dir' listing. A final
    /// listing must mention the file name. Returns an empty string on success or an ERROR: message;
    /// most navigation failures also show a popup.
    /// </summary>
    public static string Helper_DownloadConfigurationFileFromFirmware() {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        string errorMessage;
        string comportStringReply = string.Empty;
        
        // Worked example: D:/a/b/x.cfg splits into [D:, a, b, x.cfg]. Index 0 selects the drive,
        // indexes 1 to Length-2 are folders, and the last index is the file name.
        string[] brinobex_configFileDirectories = Helper_FirmwarePathHandler.GET_Path_Z624FilePathAndName().Split('/');
        // 'fs <drive>' selects the drive and 'fs cd <drive>/' moves to its root. The folder walk
        // therefore starts from the top, wherever an earlier command left the console.
        if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs " + brinobex_configFileDirectories[0])) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to " + brinobex_configFileDirectories[0], "Attention", PromptAlertWindowButtonEnum.OK);
            return "ERROR: Failed to move to " + brinobex_configFileDirectories[0];
        }

        if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd " + brinobex_configFileDirectories[0] + "/")) == string.Empty)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the root directory of " + brinobex_configFileDirectories[0], "Attention", PromptAlertWindowButtonEnum.OK);
            return "ERROR: Failed to move to the root directory of " + brinobex_configFileDirectories[0];
        }

        // For D:/a/b/x.cfg the loop runs for i=1 and i=2, each time listing the current folder and
        // entering the next one. Folders are never created here, unlike in the send routine.
        for (int i = 1; i < brinobex_configFileDirectories.Length-1; i++)
        {
            
            if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty) 
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in retrieving the directory list from " + brinobex_configFileDirectories[0], "Attention", PromptAlertWindowButtonEnum.OK);
                return "ERROR: Failed to retrieve the directory list from " + brinobex_configFileDirectories[0];
            }

            // Presence is a substring test on the whole listing text. A folder named a counts as
            // present if any entry contains the letter a.
            if (comportStringReply.Contains(brinobex_configFileDirectories[i]))
            {
                if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd "+ brinobex_configFileDirectories[i])) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the next directory of " + brinobex_configFileDirectories[i], "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Failed to move to the next directory of " + brinobex_configFileDirectories[i];
                }
            }
            else
            {
                // A missing folder returns its message without a popup, unlike the command
                // failures above.
                return "ERROR: Directory does not exist: " + brinobex_configFileDirectories[i];
            }
        }

        // in the last directory, checks for the file existence
        if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in retrieving the directory list from " + brinobex_configFileDirectories[0], "Attention", PromptAlertWindowButtonEnum.OK);
            return "ERROR: Failed to retrieve the directory list from " + brinobex_configFileDirectories[0];
        }

        // The file check is the same substring test against the last path segment. On a miss the
        // message is returned without a popup.
        if (!comportStringReply.Contains(brinobex_configFileDirectories[brinobex_configFileDirectories.Length - 1]))
            return "ERROR: File does not exist in the firmware.";

        /*
        * Retrieve contents to configuration file
        */
        errorMessage = string.Empty;
        // The retrieval repeats the drive and folder walk on its own before transferring. The
        // flags ask for restartUpdaterFlag true, a text rather than zip file, the default progress
        // window, and progress updates. That routine empties the local roaming file before it
        // contacts the firmware.
        if (Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_Z624FilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName(), true, false, true, true) == false) {
            Console.WriteLine("Helper_DownloadConfigurationFileFromFirmware error.");
            return "ERROR: Failed to download the configuration file from the firmware";
        }
        return errorMessage;
    }
    /// <summary>
    /// This function is to perform ReadBack of the already downloaded configuration file and update the ActiveRepository
    /// </summary>
    /// <returns></returns>
    public static string Helper_ReadbackDownloadedConfigurationFile()
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        string errorMessage = string.Empty;

        // A missing local file is not treated as an error. It is logged, and an empty string is
        // returned, the same value as success, with the repository untouched.
        if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName()) == false)
        {
            Console.WriteLine(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName() + " does not exist.");
            return string.Empty;
        }

        // The file is opened read-only and decoded as UTF-8. The reader and the stream are closed
        // at the end of the method.
        FileStream importFile = new FileStream(Helper_ApplicationPathHandler.GET_Path_AppRoamingZ624FileName(), FileMode.Open, FileAccess.Read);
        StreamReader reader = new StreamReader(importFile, Encoding.UTF8);
        // All lines are read up front, trimmed and echoed to the console, then parsed in a second
        // pass. An empty file leaves the list empty and the repository unchanged.
        ArrayList fileReadback = new ArrayList();
        string line;


        // Read the file and display it line by line.  
        while ((line = reader.ReadLine()) != null)
        {
            fileReadback.Add(line.Trim());
            Console.WriteLine(line);
        }

        // Later lines win: if a key appears twice, the second occurrence overwrites the first.
        // Keys absent from the file leave the repository's current values in place.
        for (int i = 0; i < fileReadback.Count; i++)
        {
            line = fileReadback[i].ToString();
            // Any line containing '#' anywhere is skipped whole, not only lines that start with
            // it. A value that itself contains '#' is therefore never read.
            if (!line.Contains("#"))
            {
                // Keys are matched with Contains in this else-if order, and the first match wins.
                // Unknown keys such as CONFIG_VER fall through every branch and are ignored.
                if (line.Contains("TYPE_PRIOVOLUME="))
                {
                    // The key match already includes '=', so index 1 of the split always exists
                    // here. Text after a second '=' in the line is dropped.
                    try
                    {
                        string extract = line.Trim().Split('=')[1];
                        // Value matching is a case-sensitive substring test against the upper-case
                        // names the generator writes. A value matching neither name leaves the
                        // enum as it was.
                        if (extract.Contains("PRIORITYVOLUME_POSTMASTER")) { MainWindowRef.ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PostMaster; }
                        else if (extract.Contains("PRIORITYVOLUME_PREMASTER")) { MainWindowRef.ActiveRepo.Type_PriorityVolume.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PreMaster; }
                    }
                    catch (Exception e) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Read TYPE_PRIOVOLUME. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK); }
                }
                else if (line.Contains("TYPE_PRIOPRECEDENCE="))
                {
                    try
                    {
                        string extract = line.Trim().Split('=')[1];
                        if (extract.Contains("PRIORITYPRECEDENCE_PRIORITYOVERPAGING")) { MainWindowRef.ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging; }
                        else if (extract.Contains("PRIORITYPRECEDENCE_PAGINGOVERPRIORITY")) { MainWindowRef.ActiveRepo.Type_PriorityPrecedence.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PagingOverPriority; }
                    }
                    catch (Exception e) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Read TYPE_PRIOPRECEDENCE. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK); }
                }
                else if (line.Contains("TYPE_PAGVOLUME="))
                {
                    try
                    {
                        string extract = line.Trim().Split('=')[1];
                        if (extract.Contains("PAGINGVOLUME_POSTMASTER")) { MainWindowRef.ActiveRepo.Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PostMaster; }
                        else if (extract.Contains("PAGINGVOLUME_PREMASTER")) { MainWindowRef.ActiveRepo.Type_PagingVolume.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PreMaster; }
                    }
                    catch (Exception e) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Read TYPE_PAGVOLUME. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK); }
                }
                else if (line.Contains("TYPE_SOURCESELECT="))
                {
                    try
                    {
                        string extract = line.Trim().Split('=')[1];
                        if (extract.Contains("SOURCESELECTION_MIXERMODE")) { MainWindowRef.ActiveRepo.Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MixerMode; }
                        else if (extract.Contains("SOURCESELECTION_MATRIXMODE")) { MainWindowRef.ActiveRepo.Type_SourceSelection.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MatrixMode; }
                    }
                    catch (Exception e) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Read TYPE_SOURCESELECT. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK); }
                }
                else if (line.Contains("TYPE_PRIOMODE="))
                {
                    try
                    {
                        string extract = line.Trim().Split('=')[1];
                        // IN1THENIN2 is tested before IN1ANDIN2. Neither name is a substring of
                        // the other, so the order does not change the result.
                        if (extract.Contains("PRIORITYMODE_IN1THENIN2")) { MainWindowRef.ActiveRepo.Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1ThenIn2; }
                        else if (extract.Contains("PRIORITYMODE_IN1ANDIN2")) { MainWindowRef.ActiveRepo.Type_PriorityMode.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1AndIn2; }
                    }
                    catch (Exception e) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Read TYPE_PRIOMODE. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK); }
                }
                else if (line.Contains("OVERRIDEBACKPANEL="))
                {
                    // Boolean keys go through the shared helper, which looks for TRUE anywhere in
                    // the upper-cased line and otherwise returns false.
                    MainWindowRef.ActiveRepo.OverrideBackpanel = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_OFFSET_ZONEA="))
                {
                    // Float keys are parsed with the current culture. Text that does not parse
                    // gives 0, which replaces the previous value instead of keeping it.
                    MainWindowRef.ActiveRepo.Paging_Offset_ZoneA = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_OFFSET_ZONEB="))
                {
                    MainWindowRef.ActiveRepo.Paging_Offset_ZoneB = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_OFFSET_ZONEC="))
                {
                    MainWindowRef.ActiveRepo.Paging_Offset_ZoneC = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_OFFSET_ZONED="))
                {
                    MainWindowRef.ActiveRepo.Paging_Offset_ZoneD = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_CHIME_LEVEL="))
                {
                    MainWindowRef.ActiveRepo.Paging_Chime_Level = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_VOLUME_LEVEL="))
                {
                    MainWindowRef.ActiveRepo.Paging_Volume_Level = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("PAG_CHIME_ENABLE="))
                {
                    MainWindowRef.ActiveRepo.Paging_Chime_Enable = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_EVAC="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Evac = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_ALERT="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Alert = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_INTRUDER="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Intruder = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_BELL="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Bell = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_CHIME="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Chime = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_OFFSET_MESSAGE="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Offset_Message = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("TONEGEN_VOLUME="))
                {
                    MainWindowRef.ActiveRepo.ToneGenerator_Volume = Helper_GetFloatValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCALIN_ENABLE_ZONEA="))
                {
                    MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneA = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCALIN_ENABLE_ZONEB="))
                {
                    MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneB = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCALIN_ENABLE_ZONEC="))
                {
                    MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneC = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCALIN_ENABLE_ZONED="))
                {
                    MainWindowRef.ActiveRepo.LocalInput_Enable_ZoneD = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKIN_IN1="))
                {
                    MainWindowRef.ActiveRepo.LockInput_In1 = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKIN_IN2="))
                {
                    MainWindowRef.ActiveRepo.LockInput_In2 = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKOUT_ZONEA="))
                {
                    MainWindowRef.ActiveRepo.LockOutput_ZoneA = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKOUT_ZONEB="))
                {
                    MainWindowRef.ActiveRepo.LockOutput_ZoneB = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKOUT_ZONEC="))
                {
                    MainWindowRef.ActiveRepo.LockOutput_ZoneC = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("LOCKOUT_ZONED="))
                {
                    MainWindowRef.ActiveRepo.LockOutput_ZoneD = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("EN_PAGINGINTONESMODE="))
                {
                    MainWindowRef.ActiveRepo.EnablePagingInTonesMode = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN1_ZONEA="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneA = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN1_ZONEB="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneB = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN1_ZONEC="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneC = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN1_ZONED="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In1_ZoneD = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN2_ZONEA="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneA = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN2_ZONEB="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneB = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN2_ZONEC="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneC = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_ENABLE_IN2_ZONED="))
                {
                    MainWindowRef.ActiveRepo.Priority_Enable_In2_ZoneD = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("PRIO_RELEASE_TIME="))
                {
                    // PRIO_RELEASE_TIME is parsed with int.TryParse, so a non-integer such as 2.5
                    // is stored as 0.
                    MainWindowRef.ActiveRepo.Priority_Release_Time = Helper_GetIntValueFromKeyPairString(line);
                }
                else if(line.Contains("ZONEA_WP1_CONFIGNAME="))
                {
                    // The generator above does not write wallpanel keys, but readback accepts
                    // them. Each of zones A to D has wallpanels 1 to 3, and the CONFIGNAME value
                    // is stored verbatim as that panel's slave folder name.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_CONFIGNAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = Helper_GetStringValueFromKeyPairString(line);
                }

                else if (line.Contains("ZONEA_WP1_PCBID="))
                {
                    // PCBID uses the int helper, so a non-numeric value becomes 0.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_ONLINESTAT="))
                {
                    // ONLINESTAT is a boolean, and only a line containing TRUE sets it to true.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_CONTROL="))
                {
                    // CONTROL expects a bracketed comma list such as [a,b]. Items are kept
                    // untrimmed, so [a, b] yields a and a b with a leading space.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_PARAMX="))
                {
                    // PARAMX and PARAMY expect nested integer lists such as [[1,2],[3]]. Each
                    // parse replaces the whole collection rather than merging into it.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP1_PARAMSTRING="))
                {
                    // PARAMSTRING uses the same nested bracket format, but keeps each cell as a
                    // string instead of parsing it as a number.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEA_WP2_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP2_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEA_WP3_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEA_WP3_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }





                else if (line.Contains("ZONEB_WP1_PCBID="))
                {
                    // Zone B wallpanels repeat the zone A field set with ZONEB_ prefixes. Each
                    // value replaces the field or collection outright.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP1_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEB_WP2_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP2_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEB_WP3_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEB_WP3_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }





                else if (line.Contains("ZONEC_WP1_PCBID="))
                {
                    // Zone C wallpanels follow the same pattern with ZONEC_ prefixes, and the same
                    // parsers and replacement rules apply.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP1_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEC_WP2_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP2_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONEC_WP3_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONEC_WP3_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }




                else if (line.Contains("ZONED_WP1_PCBID="))
                {
                    // Zone D wallpanels close the chain with ZONED_ prefixes. A line matching none
                    // of the branches up to here is ignored.
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP1_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONED_WP2_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP2_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }


                else if (line.Contains("ZONED_WP3_PCBID="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.pcbid = Helper_GetIntValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_NAME="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.name = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_MODEL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.model = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_SERIAL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.serial = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_APP="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.app = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_BOOT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.boot = Helper_GetStringValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_ONLINESTAT="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.onlinestatus = Helper_GetBooleanValueFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_CONTROL="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.control = Helper_GetObservableCollectionFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_PARAMX="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.paramx = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_PARAMY="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.paramy = Helper_GetObservableCollectionNestedIntFromKeyPairString(line);
                }
                else if (line.Contains("ZONED_WP3_PARAMSTRING="))
                {
                    MainWindowRef.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.paramstring = Helper_GetObservableCollectionNestedStringFromKeyPairString(line);
                }
            }
        }
        // The reader is closed before the stream it wraps. Every path through this method returns
        // an empty string.
        reader.Close();
        importFile.Close();
        return errorMessage;
    }
    public static string Helper_RestoreDefaultConfigurations()
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        string errorMessage = string.Empty;

        return errorMessage;
    }
    /// <summary>
    /// Creates the file at filename, or truncates it to zero length, creating its folder first if
    /// needed. Returns the same path on success, or an empty string after a popup. The retrieval
    /// routine uses it to prepare its destination before any firmware command, so a failed download
    /// leaves an empty local file.
    /// </summary>
    public static string Helper_File_GenerateEmptyFile(string filename)
    {
        try
        {
            // Create directory if it does not exist
            if (!Helper_ApplicationPathFunctions.FileNamePath_CheckAndCreateDirectoryIfDoesNotExist(filename))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not generate file directory for " + filename + ". Cancelling operation.", "Error", PromptAlertWindowButtonEnum.Continue);
                return "";
            }

            // Opening a StreamWriter on the path is what creates or empties the file. The using
            // block disposes it straight away without writing anything.
            using (StreamWriter sw = new StreamWriter(filename))
            {
                return filename;
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not generate file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.Continue);
        }

        // Return empty string if failure occured.
        return "";
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns the trimmed value after the equal sign. 
    /// If there is an error with the text parse based on the expected format, returns an empty string.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string Helper_GetStringValueFromKeyPairString(string text)
    {
        string extract = "";
        try
        {
            // Only the segment between the first and second '=' is returned, e.g. NAME=a=b yields
            // a. The whole line is trimmed before splitting, not the value, so NAME= x returns x
            // with its leading space. With no '=', index 1 is out of range: the popup fires and
            // the result stays empty.
            extract = text.Trim().Split('=')[1];
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetStringValueFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns the parsed integer value after the equal sign. 
    /// If there is an error with the text parse based on the expected format, returns -1.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static int Helper_GetIntValueFromKeyPairString(string text)
    {
        // The -1 default survives only when the split throws for lack of '='. int.TryParse assigns
        // 0 to its out argument whenever parsing fails, so PCBID=abc returns 0 and PCBID=12
        // returns 12.
        int extract = -1;
        try
        {
            int.TryParse(text.Trim().Split('=')[1], out extract);
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetIntValueFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns the parsed float value after the equal sign. 
    /// If there is an error with the text parse based on the expected format, returns 0.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static float Helper_GetFloatValueFromKeyPairString(string text)
    {
        // float.TryParse also writes 0 on failure, so a bad number and a missing '=' both give 0.
        // Parsing follows the current culture's number format.
        float extract = 0;
        try
        {
            float.TryParse(text.Trim().Split('=')[1], out extract);
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetFloatValueFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns the parsed bool value after the equal sign. 
    /// If there is an error with the text parse based on the expected format, returns false.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static bool Helper_GetBooleanValueFromKeyPairString(string text)
    {
        bool extract = false;
        try
        {
            // The whole line, key included, is upper-cased and searched, and no '=' is required.
            // X=true and X=True give true, while X=yes and X= give false. A line containing both
            // words is read as true because TRUE is tested first.
            if (text.ToUpper().Contains("TRUE"))
            {
                extract = true;
            }
            else if (text.ToUpper().Contains("FALSE"))
            {
                extract = false;
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetBooleanValueFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns a list of strings delimited by comma ','. 
    /// If there is an error with the text parse based on the expected format, returns an empty collection.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static ObservableCollection<string> Helper_GetObservableCollectionFromKeyPairString(string text)
    {
        // The collection starts empty, so every early exit returns an empty collection rather than
        // null.
        ObservableCollection<string> extract = new ObservableCollection<string>();
        try
        {
            // Split the two key-pair values by the equal sign
            text = text.Split('=')[1];

            // Check if array is empty
            if (text == "[]")
            {
                return extract;
            }

            // Check if array is formed properly with the empty open and close brackets
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                // Remove the brackets for further string parsing
                text = text.Replace("[", "").Replace("]", "");

                // Values not wrapped in [ and ] skip this block entirely, so a,b returns an empty
                // collection with no popup.
                try
                {
                    if (text != "")
                    {
                        // Every bracket is stripped, so [a,[b]] flattens to a and b. Split keeps
                        // empty and untrimmed items, e.g. [a,,b] gives a, an empty string, and b.
                        string[] unparsedSlaveConfigurationNames = text.Split(',');
                        foreach (string unparsedSlaveConfigurationName in unparsedSlaveConfigurationNames)
                        {
                            extract.Add(unparsedSlaveConfigurationName.ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Helper_GetObservableCollectionFromKeyPairString to parse the line. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetObservableCollectionFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns a list of list of int delimited by comma ',' and closing bracket ']'. 
    /// If there is an error with the text parse based on the expected format, returns an empty collection.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static ObservableCollection<ObservableCollection<int>> Helper_GetObservableCollectionNestedIntFromKeyPairString(string text)
    {
        // Returns a new, possibly empty collection of rows. A value that is not wrapped in [[ and
        // ]] gives an empty result without a popup.
        ObservableCollection<ObservableCollection<int>> extract = new ObservableCollection<ObservableCollection<int>>();
        try
        {
            // Split the two key-pair values by the equal sign
            text = text.Split('=')[1];

            // Check if array is empty
            if (text == "[]")
            {
                return extract;
            }

            // Check if array is formed properly with the empty open and close brackets
            if (text.StartsWith("[[") && text.EndsWith("]]"))
            {
                // Remove the brackets for further string parsing
                text = text.Replace("[", "").Replace("]]", "").Replace("],", "]");

                try
                {
                    // Worked example: [[1,2],[3]] becomes 1,2],3]] after removing '[', then 1,2],3
                    // after removing ']]', then 1,2]3 after turning '],' into ']'. Splitting on
                    // ']' then gives the rows 1,2 and 3.
                    if (text != "")
                    {
                        // Rows are separated by ']' only after the rewrite above. The value []
                        // returns no rows earlier on, and [[]] rewrites to an empty string, which
                        // also returns no rows.
                        string[] firstSplit = text.Split(']');
                        foreach (string insideBrackets in firstSplit)
                        {
                            string[] splitInnerBracket = insideBrackets.Split(',');
                            ObservableCollection<int> tempObservableCollection = new ObservableCollection<int>();
                            foreach (string splitNumber in splitInnerBracket)
                            {
                                int intParsedValue = 0;
                                // A cell that is not an integer, an empty one included, is stored
                                // as 0 rather than skipped, so rows keep their column count. For
                                // example, [[1,x,3]] gives [1,0,3].
                                int.TryParse(splitNumber, out intParsedValue);
                                tempObservableCollection.Add(intParsedValue);
                            }
                            extract.Add(tempObservableCollection);
                        }
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Helper_GetObservableCollectionFromKeyPairString to parse the line. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetObservableCollectionFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// Expects the string to contain an equal sign (=) and returns a list of list of string delimited by comma ',' and closing bracket ']'. 
    /// If there is an error with the text parse based on the expected format, returns an empty collection.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static ObservableCollection<ObservableCollection<string>> Helper_GetObservableCollectionNestedStringFromKeyPairString(string text)
    {
        // Parses the same nested format as the integer version, with identical bracket handling,
        // but keeps each cell as its raw text.
        ObservableCollection<ObservableCollection<string>> extract = new ObservableCollection<ObservableCollection<string>>();
        try
        {
            // Split the two key-pair values by the equal sign
            text = text.Split('=')[1];

            // Check if array is empty
            if (text == "[]")
            {
                return extract;
            }

            // Check if array is formed properly with the empty open and close brackets
            if (text.StartsWith("[[") && text.EndsWith("]]"))
            {
                // Remove the brackets for further string parsing
                text = text.Replace("[", "").Replace("]]", "").Replace("],", "]");

                try
                {
                    if (text != "")
                    {
                        // For example, [[a,b],[c]] yields [[a,b],[c]] as strings. Cells are
                        // untrimmed, and empty cells stay as empty strings.
                        string[] firstSplit = text.Split(']');
                        foreach (string insideBrackets in firstSplit)
                        {
                            string[] splitInnerBracket = insideBrackets.Split(',');
                            ObservableCollection<string> tempObservableCollection = new ObservableCollection<string>();
                            foreach (string splitNumber in splitInnerBracket)
                            {
                                tempObservableCollection.Add(splitNumber);
                            }
                            extract.Add(tempObservableCollection);
                        }
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in Helper_GetObservableCollectionFromKeyPairString to parse the line. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
        }
        catch (Exception e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_GetObservableCollectionFromKeyPairString. Error is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
        }
        return extract;
    }

    /// <summary>
    /// A function to control the sending of a configuration file to the device controller using Xmodem.
    /// The function expects a defined file and will transfer the file to the given firmware directory.
    /// </summary>
    /// <param name="localFilePath"></param>
    /// <param name="firmwareDirectoryDestination"></param>
    /// <param name="enableUpdateProgress"></param>
    /// <returns></returns>
    public static bool Helper_AccessoryX_SendConfigToDevice(string localFilePath, string firmwareDirectoryDestination, bool enableUpdateProgress)
    {
        // Hands one transfer to Helper_FileSystem_XMODEM_SendSingleFile without the progress
        // window, passing the firmware destination first and the local file second. The result
        // follows the send routine's own success rule.
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        bool transferSuccess = true;

        // Go to the directory location
        if (Helper_FileSystem_XMODEM_SendSingleFile(firmwareDirectoryDestination, localFilePath, false, false, enableUpdateProgress) == false)
        {
            Console.WriteLine("Helper_AccessoryX_SendConfigToDevice error.");
            return false;
        }
        return transferSuccess;
    }

    /// <summary>
    /// This function removes the slave configuration from the firmware (actual remove)
    /// </summary>
    /// <param name="slaveSerialNumber"></param>
    /// <returns></returns>
    public static bool Helper_FirmwareFS_RemoveSlaveXFromFirmware(string slaveSerialNumber) {
        // Deletes D:/slaves/<slaveSerialNumber> on the firmware through console commands in a
        // fixed order. It selects D:, enters the folder, deletes its files unless the listing says
        // EMPTY, returns to D:/slaves, then removes the folder by name. Any empty console reply
        // shows a popup and returns false, and steps that already ran stay in effect.
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        List<string> fileListFromFirmware = new List<string>();

        if (MainWindowRef.MainWindow_SendCommand_Console("fs D:") == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to D: folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return false;
        }

        if (MainWindowRef.MainWindow_SendCommand_Console("fs cd D:/slaves/" + slaveSerialNumber) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to slave folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return false;
        }

        // Remove files (no error expected even if there are no files, covers case when only one folder remains)
        if (!MainWindowRef.MainWindow_SendCommand_Console("fs dir").Contains("EMPTY")) {
            // The wildcard delete runs only when the listing lacks the word EMPTY. An empty reply
            // to 'fs dir' also lacks it, so in that case the delete is still attempted.
            if (MainWindowRef.MainWindow_SendCommand_Console("fs del_wc *") == string.Empty) {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove all slaves files", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
        }

        // The console moves back to the parent before 'fs rd' names the slave folder relative to
        // it. Files were deleted first, so rd is sent for a folder already cleared.
        if (MainWindowRef.MainWindow_SendCommand_Console("fs cd D:/slaves") == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to map to slaves folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return false;
        }

        // remove directory
        if (MainWindowRef.MainWindow_SendCommand_Console("fs rd " + slaveSerialNumber) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove slave's folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Lists the subfolder names under D:/slaves on the firmware by parsing the 'fs dir' reply. Any
    /// failed console step shows a popup and returns the empty list, so callers get the same result
    /// for a failure and for a folder with no slaves.
    /// </summary>
    public static List<string> Helper_FirmwareFS_GetDeviceListFromFileystem() {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        List<string> deviceSerialNumberFound = new List<string>();
        string evString = string.Empty;

        if ((evString = MainWindowRef.MainWindow_SendCommand_Console("fs D:")) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return deviceSerialNumberFound;
        }

        if ((evString = MainWindowRef.MainWindow_SendCommand_Console("fs cd D:/slaves")) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return deviceSerialNumberFound;
        }

        if ((evString = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty) {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
            return deviceSerialNumberFound;
        }

        // The reply is split on CRLF only. The pattern has no special regex characters, so
        // Regex.Split acts like a plain string split here.
        string[] response = Regex.Split(evString, "\r\n");
        if (response.Length > 0) {
            foreach (var item in response) {
                // Lines carrying the <DIR> marker are taken as folders and the marker is removed,
                // e.g. ABC123 <DIR> becomes ABC123. File lines and blank lines are skipped, and
                // any other text on a folder line stays in the name.
                if (item.Contains("<DIR>")) {
                    deviceSerialNumberFound.Add(item.Replace("<DIR>", "").Trim());
                }
            }
        }

        return deviceSerialNumberFound;
    }

    #region XMODEM / XREAD / XCD file system functions
    /// <summary>
    /// Initialise the Xmodem queue
    /// </summary>
    /// <returns></returns>
    public static bool Helper_FileSystem_XMODEM_InitialiseQueue()
    {
        // Replaces the list instead of clearing it. The batch sender never empties the queue, so
        // callers reset it here before each new batch.
        fileSystem_XMODEMTransferQueue = new List<FileSystem_XMODEMTransferProperties_Struct>();
        return true;
    }
    /// <summary>
    /// Appends one source and destination pair without checking either path, so bad paths only show
    /// up when the batch is sent. Adding the same pair twice sends it twice.
    /// </summary>
    public static bool Helper_FileSystem_XMODEM_AddFileIntoQueue(string source_localDirectory, string destination_firmwareDirectory)
    {
        fileSystem_XMODEMTransferQueue.Add(new FileSystem_XMODEMTransferProperties_Struct { source = source_localDirectory, destination = destination_firmwareDirectory});
        return true;
    }

    /// <summary>
    /// Send the entire queue file transfers
    /// </summary>
    /// <param name="restartUpdaterFlag"></param>
    /// <param name="enableUploadProgressUpdate"></param>
    /// <returns></returns>
    public static bool Helper_FileSystem_XMODEM_SendAllQueuedFiles(bool restartUpdaterFlag, bool enableUploadProgressUpdate)
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        try
        {
            // Stops the window's updater and opens a button-less info window titled for the upload
            // before any transfer. The finally block stops the progress display and closes this
            // window on every exit, including the early return after a failed file.
            MainWindowRef.StopUpdater();
            MainWindowRef.InfoPopupSubWindow = new InfoPopupWindow();
            MainWindowRef.InfoPopupSubWindow.InfoWindow_HideButtons();
            MainWindowRef.InfoPopupSubWindow.label_Title.Content = "Uploading Configurations";
            MainWindowRef.InfoPopupSubWindow.Show();
            
            // In offline mode the queue is skipped entirely, and the method still returns true
            // after the window opens and closes.
            if (MainWindowRef.OfflineModeFlag == false)
            {
                for (int i = 0; i < fileSystem_XMODEMTransferQueue.Count; i++)
                {
                    // Retrieve the filename from the path
                    string[] filepath = fileSystem_XMODEMTransferQueue[i].destination.Split('/');
                    string filename = filepath[filepath.Length - 1];
                    // FileInfo.Length throws FileNotFoundException for a missing source. The catch
                    // turns that into a popup and a false result before the file is sent.
                    FileInfo localFile = new FileInfo(fileSystem_XMODEMTransferQueue[i].source);

                    // Files over 10,000 bytes get an extra may-take-a-while note. The counter is
                    // 1-based, e.g. the second of five files prints Transferring file 2/5 to
                    // firmware.
                    if (localFile.Length > 10000)
                    {
                        MainWindowRef.InfoPopupSubWindow.InfoWindow_PrintMessage_Unterminated("Transferring file " + (i + 1) + "/" + fileSystem_XMODEMTransferQueue.Count + " to firmware. This file may take a while...");
                    }
                    else
                    {
                        MainWindowRef.InfoPopupSubWindow.InfoWindow_PrintMessage_Unterminated("Transferring file " + (i + 1) + "/" + fileSystem_XMODEMTransferQueue.Count + " to firmware");
                    }
                    // Runs before the transfer starts, so the message just printed can appear in
                    // the window.
                    MainWindowHelper.Helper_UI_AllowUIToUpdate_NoDispatcher();

                    Stopwatch sw = Stopwatch.StartNew();
                    // Each file is sent with restartUpdaterFlag false. The elapsed time is
                    // appended to the same message line, e.g. (850ms).
                    bool sendSingleFileSuccess = Helper_FileSystem_XMODEM_PerformSendFile(fileSystem_XMODEMTransferQueue[i].destination, fileSystem_XMODEMTransferQueue[i].source, false, enableUploadProgressUpdate);
                    sw.Stop();
                    MainWindowRef.InfoPopupSubWindow.InfoWindow_PrintMessage(" (" + sw.ElapsedMilliseconds + "ms)");

                    // The first failure stops the batch. Remaining files are not attempted and
                    // stay in the queue until it is reset.
                    if (sendSingleFileSuccess == false) { return false; }
                }       
            }
        }
        catch
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to send all queued files. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
            return false;
        } finally
        {
            MainWindowRef.ProgressStop();
            MainWindowRef.InfoPopupSubWindow.Close();
        }
        return true;
    }

    /// <summary>
    /// Send the file transfers
    /// </summary>
    /// <param name="destination_firmwareDirectory"></param>
    /// <param name="source_localDirectory"></param>
    /// <param name="restartUpdaterFlag"></param>
    /// <param name="showProgressWindow"></param>
    /// <param name="enableUploadProgressUpdate"></param>
    /// <returns></returns>
    public static bool Helper_FileSystem_XMODEM_SendSingleFile(string destination_firmwareDirectory, string source_localDirectory, bool restartUpdaterFlag, bool showProgressWindow, bool enableUploadProgressUpdate)
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        string[] filepath = destination_firmwareDirectory.Split('\\');
        string filename = filepath[filepath.Length - 1];

        // The optional progress window is started before the transfer and stopped after it,
        // whatever the result.
        if (showProgressWindow)
        {
            MainWindowRef.ProgressStart("Updating firmware configurations...");
        }

        bool fileTransferSuccess = Helper_FileSystem_XMODEM_PerformSendFile(destination_firmwareDirectory, source_localDirectory, restartUpdaterFlag, enableUploadProgressUpdate);

        if (showProgressWindow)
        {
            MainWindowRef.ProgressStop();
        }
        return fileTransferSuccess;
    }

    /// <summary>
    /// Wraps the low-level retrieval with an optional default progress window, started before and
    /// stopped after the transfer, and returns the retrieval's result unchanged.
    /// </summary>
    public static bool Helper_FileSystem_XMODEM_RetrieveSingleFile(string source_firmwareDirectory, string destination_localDirectory, bool restartUpdaterFlag, bool isAZipFile, bool showHideDefaultProgressWindow, bool includeProgressUpdate)
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;

        if (showHideDefaultProgressWindow) {
            MainWindowRef.ProgressStart("Retrieving file from firmware...");
        }

        bool fileTransferSuccess = Helper_FileSystem_XMODEM_PerformRetrieveFile(source_firmwareDirectory, destination_localDirectory, restartUpdaterFlag, isAZipFile, includeProgressUpdate);

        if (showHideDefaultProgressWindow) {
            MainWindowRef.ProgressStop();
        }
        return fileTransferSuccess;
    }
    /// <summary>
    /// Perform the Xmodem file transfer
    /// </summary>
    /// <param name="destination_firmwareDirectory"></param>
    /// <param name="source_localDirectory"></param>
    /// <param name="restartUpdaterFlag"></param>
    /// <param name="enableUploadProgressUpdate"></param>
    /// <returns></returns>
    private static bool Helper_FileSystem_XMODEM_PerformSendFile(string destination_firmwareDirectory, string source_localDirectory, bool restartUpdaterFlag, bool enableUploadProgressUpdate)
    {
        MainWindowRef = (MainWindow)Application.Current.MainWindow;
        bool transferSuccess = true;
        int progressValue = 0;
        int readBackAttempts;
        XMODEM_FullDotNET xm;
        string comportStringReply = "";

        Stopwatch xmodemTransferTime = new Stopwatch();

        // The path checks run before any console traffic. An empty source or destination fails, as
        // does a destination without D: or A:, one of three characters or fewer, or one with no
        // dot. For example, D:/cfg fails for lacking a dot, while D:/a/x.cfg passes.
        if (source_localDirectory == "" || destination_firmwareDirectory == "" || !(destination_firmwareDirectory.Contains("D:") || destination_firmwareDirectory.Contains("A:")) || destination_firmwareDirectory.Length <= 3 || !destination_firmwareDirectory.Contains(".")) { return false; }

        string comportReply;
        try
        {
            /// Check if offline mode enabled
            if (MainWindowRef.OfflineModeFlag == false)
            {
                // Set the filesize and filename for the source
                if (File.Exists(source_localDirectory))
                {
                    FileInfo fileToSend = new FileInfo(source_localDirectory);

                    // Backslashes are turned into '/' and a trailing '/' is cut, so the split
                    // below gives drive, folders and file name. For example, D:\a\x.cfg\ becomes
                    // D:/a/x.cfg.
                    if (destination_firmwareDirectory.Contains(@"\"))
                    {
                        destination_firmwareDirectory = destination_firmwareDirectory.Replace('\\', '/');
                    }
                    if (destination_firmwareDirectory.EndsWith("/"))
                    {
                        destination_firmwareDirectory = destination_firmwareDirectory.Substring(0, destination_firmwareDirectory.Length - 1);
                    }

                    // For example, D:/slaves/ABC/slave.cfg splits into [D:, slaves, ABC,
                    // slave.cfg]; index 0 is the drive and the last index is the file.
                    string[] destination_directorySeperated = destination_firmwareDirectory.Split('/');

                    // Selects the drive and moves to its root first, so the folder creation and
                    // navigation below start from a known place.
                    if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs " + destination_directorySeperated[0])) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to " + destination_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                    if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd " + destination_directorySeperated[0] + "/")) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the root directory of " + destination_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    /*
                     * Check whether destination firmware directory contains all the necessary folders within the selected directory
                     * EG. "db/configurations/BRINOBEX.cfg" requires db/ and then /configurations (then lastly BRINOBEX.cfg)
                     * If any folder do not exist it will create a directory before moving into it.
                     * After checking if folders exist, it then will attempt to remove the file if it exists.
                     */
                    for (int i = 1; i < destination_directorySeperated.Length - 1; i++)
                    {
                        // For each intermediate folder the current listing is fetched. If the name
                        // is not found as a substring, 'fs md' creates it, then 'fs cd' enters it,
                        // so missing folders are built on the way down. A substring hit, such as
                        // ab inside abc, counts as present and nothing is created.
                        if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty) {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory " + destination_directorySeperated[i], "Attention", PromptAlertWindowButtonEnum.OK);
                            return false;
                        } else {
                            if (comportReply.Contains(destination_directorySeperated[i]) == false) {
                                if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs md " + destination_directorySeperated[i])) == string.Empty) {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory " + destination_directorySeperated[i], "Attention", PromptAlertWindowButtonEnum.OK);
                                    return false;
                                }
                            }
                        }
                        if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd " + destination_directorySeperated[i])) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to directory " + destination_directorySeperated[i], "Attention", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                    }

                    // Check whether last item of destination directory is there
                    if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty) {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve directory", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                    // Unlike the folder checks, the file check compares whole lines of the
                    // listing, split on CR and LF, with the file name. Only an exact line match
                    // triggers the quoted 'fs del_f' delete before the new upload.
                    if (comportReply.Split(new[] { '\r', '\n' }).Contains(destination_directorySeperated[destination_directorySeperated.Length - 1])) {
                        if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("fs del_f \"" + destination_directorySeperated[destination_directorySeperated.Length - 1] + "\"")) == string.Empty) {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete existing file: " + destination_directorySeperated[destination_directorySeperated.Length - 1], "Error", PromptAlertWindowButtonEnum.Continue);
                            return false;
                        }
                    }

                    // The full normalised path is set quoted, then the byte length. Both commands
                    // go out before the upload command below.
                    if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("xmodem set filename \"" + destination_firmwareDirectory + "\"")) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                        return false;
                    }
                    if ((comportReply = MainWindowRef.MainWindow_SendCommand_Console("xmodem set filesize " + fileToSend.Length)) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                        return false;
                    }

                    // The whole file is loaded into memory. The 20,480,000-byte cap keeps bytes
                    // sent times 100 in the progress formula below 2,048,000,000, which is inside
                    // the Int32 range.
                    byte[] fileData = File.ReadAllBytes(source_localDirectory);

                    if (fileData.Length < 20480000)
                    {
                        // An empty file returns success right after the filename and size
                        // commands, with no XMODEM exchange.
                        if (fileData.Length == 0)
                        {
                            return true;
                        }

                        // Begin stopwatch for Xmodem transfer time
                        xmodemTransferTime = new Stopwatch();
                        // Set options for future porting for Xmodem::1k, 128bytes
                        xm = new XMODEM_FullDotNET(MainWindowRef.MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, XMODEM_FullDotNET.UartScope.AVR_UART, 4);
                        // The upload command is written without waiting for a reply. The loop
                        // below then polls the port up to 300 times at 10 ms, about 3 seconds,
                        // collecting everything read until the ready text appears.
                        MainWindowRef.MainWindow_SendCommand_NoReadReply("xmodem u f\n");
                        comportStringReply = "";

                        int waitEventsCountdown = 300; //3 second wait
                        while (waitEventsCountdown-- > 0)
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(10);
                            comportStringReply += MainWindowRef.MainWindow_ReadComms_ReadExisting();
                            if (comportStringReply.Contains("Start XMODEM file send now")) { break; }
                        }

                        // The transfer starts only if the exact phrase Start XMODEM file send now
                        // was received. Without it, a failed start is reported.
                        if (comportStringReply.Length > 0 && comportStringReply.Contains("Start XMODEM file send now"))
                        {

                            // Send data section
                            xm.Send(null);
                            // Data is handed to the XMODEM object in slices requested at 1024
                            // bytes, matching the XModem1K variant. With progress enabled, the
                            // value is bytes sent times 100 divided by the file length, truncated,
                            // so 1024 sent of 2500 shows 40.
                            foreach(byte[] slicedArray in fileData.Slices(1024))
                            {
                                xm.AddToOutboundPacket(slicedArray);                                
                                if (enableUploadProgressUpdate) {
                                    progressValue = xm.TotalUserDataBytesSent * 100 / fileData.Length;
                                    MainWindowRef.ProgressUpdate(progressValue);
                                }
                                MainWindowHelper.Helper_UI_AllowUIToUpdate_NoDispatcher();
                            }
                            // EndFile finishes the send. The reply loop then waits for Transfer
                            // completed, sleeping 10 ms per poll, for at most 3000 ms on the
                            // restarted stopwatch.
                            xm.EndFile();


                            // Check reply section
                            readBackAttempts = 0;
                            comportStringReply = "";

                            //Read reply from comport
                            bool readFrom_Comport = true;
                            xmodemTransferTime.Restart();
                            while (readFrom_Comport)
                            {
                                try
                                {
                                    Thread.Sleep(10);

                                    comportStringReply += MainWindowRef.MainWindow_ReadComms_ReadExisting();
                                    if (comportStringReply != "") { Console.Write("response = " + comportStringReply + "\r\n"); }
                                    if (comportStringReply.Contains("Transfer completed"))
                                    {
                                        readFrom_Comport = false;
                                        Console.WriteLine("File sent: " + destination_firmwareDirectory);
                                        break;
                                    }
                                }
                                catch (Exception except)
                                {
                                    // Read errors are logged and counted. The fourth one marks the
                                    // reply as ERROR and ends the wait.
                                    Console.WriteLine("exception = " + except.Message + "\r\n");
                                    readBackAttempts++;
                                    if (readBackAttempts > 3)
                                    {
                                        comportStringReply = "ERROR";
                                        readFrom_Comport = false;
                                        break;
                                    }
                                }

                                // If the reply message does not show up within 3 seconds after transfer with no response, break out of the loop.
                                if (xmodemTransferTime.ElapsedMilliseconds > 3000)
                                {
                                    readFrom_Comport = false;
                                    break;
                                }
                            }
                            // Success is judged once the stopwatch stops: every byte must count as
                            // sent, and the reply must not contain ERROR. Reaching the 3-second
                            // limit without Transfer completed does not by itself fail the
                            // transfer.
                            xmodemTransferTime.Stop();
                            // Check if there is an issue after file is transmitted
                            if (xm.TotalUserDataBytesSent == fileData.Length && !comportStringReply.Contains("ERROR"))
                            {
                                transferSuccess = true;
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Xmodem file transfer failed", "Error", PromptAlertWindowButtonEnum.OK);
                                transferSuccess = false;
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem file transfer", "Error", PromptAlertWindowButtonEnum.OK);
                            transferSuccess = false;
                        }
                    }
                    else
                    {
                        // Files of 20,480,000 bytes or more are refused with a popup before any
                        // XMODEM traffic. By then the filename and size commands have already been
                        // sent.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Due to speed constraints, file transfers over USB are limited to 20MB. \nPlease use the ethernet connection to transfer larger files.", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file", "Error", PromptAlertWindowButtonEnum.OK);
                    transferSuccess = false;
                }
            }
        }
        catch (Exception e)
        {
            // Any exception, including one from reading the file or from the XMODEM object,
            // becomes a popup and a false result.
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Xmodem file transfer failed. " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            transferSuccess = false;
        }
        finally
        {
            
        }
        // In offline mode none of the branches run, and transferSuccess keeps its initial true.
        return transferSuccess;
    }

    /// <summary>
    /// Perform the Xmodem file retrieval
    /// </summary>
    /// <param name="source_firmwareDirectory"></param>
    /// <param name="destination_localDirectory"></param>
    /// <param name="restartUpdaterFlag"></param>
    /// <param name="isAZipFile"></param>
    /// <param name="includeProgressUpdate"></param>
    /// <returns></returns>
    private static bool Helper_FileSystem_XMODEM_PerformRetrieveFile(string source_firmwareDirectory, string destination_localDirectory, bool restartUpdaterFlag, bool isAZipFile, bool includeProgressUpdate)
    {
        bool transferSuccess = true;
        int waitEventsCountdown;
        int filesize = -1;
        XMODEM_FullDotNET xm;
        string comportStringReply = "";

        // Ensure the default input is not empty and the final direreactory ends ina filename
        if (source_firmwareDirectory == "" || destination_localDirectory == "" || !source_firmwareDirectory.Contains("D:/") || source_firmwareDirectory.Length <= 3 || !source_firmwareDirectory.Contains(".")) { return false; }

        /// Create an empty file
        string tempFileName = Helper_File_GenerateEmptyFile(destination_localDirectory);
        // The empty-file helper runs before any firmware contact and truncates an existing local
        // file. Every later failure, and offline mode, leaves an empty file at the destination.
        // Unlike uploads, only sources under D:/ pass the check above.
        if(tempFileName == "") { return false; }

        // Offline mode skips everything below and returns true, leaving the local file empty.
        if (MainWindowRef.OfflineModeFlag == false)
        {
            try
            {
                // The updater is stopped before the console walk and again just before the
                // transfer. Nothing in this method restarts it.
                MainWindowRef.StopUpdater();
                // The walk mirrors the download pre-check: drive, root, then each folder, which
                // must already appear in a listing. A missing folder returns false without a
                // popup.
                string[] source_directorySeperated = source_firmwareDirectory.Split('/');

                // Check if source directory is good
                if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs " + source_directorySeperated[0])) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to " + source_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }
                if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd " + source_directorySeperated[0] + "/")) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the root directory of " + source_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }

                for (int i = 1; i < source_directorySeperated.Length - 1; i++)
                {
                    if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in retrieving the directory list from " + source_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    if (comportStringReply.Contains(source_directorySeperated[i]))
                    {
                        if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs cd " + source_directorySeperated[i])) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the next directory of " + source_directorySeperated[i], "Attention", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                    } else {
                        return false;
                    }
                }

                // in the last directory, checks for the file existence
                if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in retrieving the directory list from " + source_directorySeperated[0], "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }

                // The file's presence is a substring test on the final listing, so a longer name
                // containing the file name also satisfies it.
                if (!comportStringReply.Contains(source_directorySeperated[source_directorySeperated.Length - 1]))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("File :" + source_firmwareDirectory + " does not exist in the firmware, please ensure configuration has been uploaded previously.", "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }

                // Check if the temporary file has been created already
                if (File.Exists(tempFileName))
                {
                    // Here the filename is sent unquoted, unlike on the upload path. The size is
                    // then asked for as a single-line reply of the form text=N.
                    if ((comportStringReply = MainWindowRef.MainWindow_SendCommand_Console("xmodem set filename " + source_firmwareDirectory)) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating file download to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                        return false;
                    }
                    comportStringReply = MainWindowRef.MainWindow_SendCommand_ReturnSingleLineReply("xmodem get filesize\n");
                    // filesize stays -1 unless the reply has '=' followed by an integer, e.g.
                    // filesize = 512 gives 512. A size of 0 returns false without a popup, and -1
                    // returns false with one.
                    if (comportStringReply.Contains("="))
                    {
                        string[] splitStr = comportStringReply.Trim().Split('=');
                        if (splitStr.Length > 1 && int.TryParse(splitStr[1].Trim(), out filesize))
                        {
                            Console.WriteLine("Xmodem Receive Filesize: " + filesize);
                        }
                    }

                    if (filesize == 0)
                    {
                        return false;
                    }
                    if (filesize == -1)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when getting filesize from the firmware. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                        return false;
                    }

                    MainWindowRef.StopUpdater();

                    // Random.Next(40, 70) yields 40 to 69 inclusive, so this value does not come
                    // from the transfer. The wait loop below then sets the bar to 100.
                    if (includeProgressUpdate)
                    {
                        // Simulated progress bar to indicate Xmodem progress
                        MainWindowRef.ProgressUpdate(new Random().Next(40, 70));
                    }

                    // Set options for future porting for Xmodem::1k, 128bytes
                    xm = new XMODEM_FullDotNET(MainWindowRef.MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, XMODEM_FullDotNET.UartScope.AVR_UART, 4);
                    // The download command is sent without reading a reply. The port is then
                    // polled up to 300 times at 10 ms, about 3 seconds, for Start XMODEM file
                    // receive now.
                    MainWindowRef.MainWindow_SendCommand_NoReadReply("xmodem d f");
                    waitEventsCountdown = 300; //3 second wait
                    while (waitEventsCountdown-- > 0)
                    {
                        if (includeProgressUpdate) { MainWindowRef.ProgressUpdate(100); }
                        MainWindowHelper.Helper_WaitForXMilliSeconds(10);
                        comportStringReply += MainWindowRef.MainWindow_ReadComms_ReadExisting();
                        if (comportStringReply.Contains("Start XMODEM file receive now")) { break; }
                    }
                    if (includeProgressUpdate) { MainWindowRef.ProgressUpdate(100); }

                    // Execute transfer if XModem does not terminate
                    MemoryStream inbound = new MemoryStream();
                    // The reply buffer still begins with the earlier filesize text, because the
                    // wait loop appended to it, so only the presence of the start phrase matters
                    // here.
                    if (comportStringReply.Length > 0 && comportStringReply.Contains("Start XMODEM file receive now"))
                    {
                        // Runs transfer of file
                        XMODEM_FullDotNET.TerminationReasonEnum terminateReason = xm.Receive(inbound);
                        // Any termination reason other than EndOfFile aborts with the reason
                        // shown, and the local file stays empty.
                        if (terminateReason != XMODEM_FullDotNET.TerminationReasonEnum.EndOfFile)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("XModem file transfer failed.\nReason: " + terminateReason.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        // The stream is rewound so the StreamReader below decodes the received
                        // bytes from the start as text, UTF-8 by default.
                        inbound.Position = 0;
                        byte[] xmodemData = inbound.ToArray();

                        // Convert the byte stream into a string to be stored in a local file (not a zip file)
                        string xmodemDataString = new StreamReader(inbound).ReadToEnd();

                        // Zip data is copied byte for byte after seeking back to 0, because the
                        // StreamReader above has already read the stream to its end.
                        // FileMode.Create overwrites the empty placeholder.
                        if (isAZipFile)
                        {
                            // Convert byte steam into file and populate with XModem received data
                            using (var file = new FileStream(destination_localDirectory, FileMode.Create))
                            {
                                inbound.Seek(0, SeekOrigin.Begin);
                                inbound.CopyTo(file);
                            }
                        } else {
                            // Text is cut to the firmware-reported size because XMODEM sends whole
                            // blocks and pads the last one. For example, 2048 characters received
                            // for a 1,200-byte file keep the first 1,200. Fewer characters than
                            // filesize counts as a failed retrieval.
                            if(xmodemDataString.Length >= filesize) { xmodemDataString = xmodemDataString.Substring(0, filesize); } else {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("File configuration file retrieval error. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                                return false;
                            }

                            // Convert into a file and save to local directory (not zip, so plain text)
                            using (var file = new StreamWriter(destination_localDirectory))
                            {
                                file.Flush();
                                file.Write(xmodemDataString);
                              
                            }
                        }
                        if (includeProgressUpdate) { MainWindowRef.ProgressUpdate(100); }
                        // Read reply after successfully file transfer
                        int readBackAttempts = 0;
                        comportStringReply = "";
                        // After saving, the port is polled every 20 ms for Transfer completed.
                        // After 301 polls, roughly 6 seconds, the reply becomes ERROR and the
                        // method reports failure, although the file is already written.
                        while (!(comportStringReply += MainWindowRef.MainWindow_ReadComms_ReadExisting()).Contains("Transfer completed"))
                        {
                            Console.WriteLine("Waited for " + (readBackAttempts * 20).ToString() + " ms");
                            Console.WriteLine("ComportResponse Reply: " + comportStringReply);
                            MainWindowHelper.Helper_WaitForXMilliSeconds(20);
                            readBackAttempts++;

                            if (readBackAttempts > 300)
                            {
                                comportStringReply = "ERROR";
                                break;
                            }
                        }

                        if (!comportStringReply.Contains("ERROR"))
                        {
                            transferSuccess = true;
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("File retrieval failed", "Error", PromptAlertWindowButtonEnum.OK);
                            transferSuccess = false;
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start file retrieval", "Error", PromptAlertWindowButtonEnum.OK);
                        transferSuccess = false;
                    }
                }
                else
                {
                    // This branch is reached only if the placeholder file no longer exists when it
                    // is checked, after it was created above.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not create temporary file", "Error", PromptAlertWindowButtonEnum.OK);
                    transferSuccess = false;
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("File configuration retrieval failed. " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                transferSuccess = false;
            }
            finally
            {
                
            }
        } else
        {
            transferSuccess = true;
        }
        return transferSuccess;
    }
    private static string Helper_GetStringFromObservableCollection(ObservableCollection<int> data) {
        return "[" + string.Join(",", data) + "]";
    }

    private static string Helper_GetStringFromObservableCollection(ObservableCollection<string> data) {
        return "[" + string.Join(",", data) + "]";
    }

    private static string Helper_GetStringFromObservableCollectionNested(ObservableCollection<ObservableCollection<int>> data) {
        return "[" + string.Join(",", data.Select(inner => "[" + string.Join(",", inner) + "]")) + "]";
    }

    private static string Helper_GetStringFromObservableCollectionNested(ObservableCollection<ObservableCollection<string>> data) {
        return "[" + string.Join(",", data.Select(inner => "[" + string.Join(",", inner) + "]")) + "]";
    }

    private static string Helper_ParseStringAsObservableCollection(string line) {
        string extract = "";
        return extract;
    }

    #endregion
}
}
