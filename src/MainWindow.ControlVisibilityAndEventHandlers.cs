/*
 * Keeps the main window's controls in step with the wall panel data held in ActiveRepo, and
 * manages the window's control event subscriptions. UpdateUIElementVisibility reads each zone's
 * wall panel serials, models and dirty flags, then shows or collapses the paired swap buttons,
 * chooses which zone's WP3 control may show its Z624PS button, and toggles the "Changes Detected"
 * reminder. MainWindowAddEventHandlers and MainWindowRemoveEventHandlers are mirror images: they
 * attach and detach the same handlers on the same controls. Calls to them should alternate,
 * because each += adds another delegate, and a handler attached twice runs twice per event. The
 * priority release time handler marks the audio settings dirty and writes the up-down's value into
 * ActiveRepo.
 */
using System;
using System.IO.Ports;
using Microsoft.Win32;
using System.Linq;
using System.Security.Policy;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using static PelteNia.MainWindow;
using static PelteNia.MainWindowHelper;
using System.Windows.Media.TextFormatting;
using Xceed.Wpf.Toolkit.Core.Input;
using System.Windows.Media.Media3D;
using PelteNia.DialogBoxes;
using System.Windows.Markup;
using Xceed.Wpf.Toolkit;
using System.Windows.Controls.Primitives;
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using System.Windows.Media.Effects;

namespace PelteNia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Recomputes visibility from the current ActiveRepo state only and keeps no memory of
        /// earlier calls, so it can be run again after any change to panel serials, models or dirty
        /// flags. Each swap button depends on two panels in one zone, paired 1 with 2 and 3 with 4.
        /// The Z624PS flags depend on the four WP3 panels together. The reminder depends on every
        /// panel's dirty flag plus the global audio flag.
        /// </summary>
        public void UpdateUIElementVisibility()
        {
            bool visible = false;

            #region Hide/Show WP paired swap buttons       
            // A swap button appears only when both panels of the pair have a non-empty serial and
            // report the same model. For example, if A1 has serial "X" and A2 has serial "", the
            // button is collapsed whatever the models are. If both serials are set but the models
            // differ, it is also collapsed.
            if ((ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.serial == ""))
            {
                button_Swap_A1_A2.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.properties.model == ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.properties.model)
            {
                // Same model and both serials present: swapping the two panels' positions is
                // offered.
                button_Swap_A1_A2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_A1_A2.Visibility = System.Windows.Visibility.Collapsed;
            }







            // Same rule for the second pair in zone A, panels 3 and 4, which is judged separately
            // from panels 1 and 2.
            if ((ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.serial == ""))
            {
                button_Swap_A3_A4.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.model == ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.properties.model)
            {
                button_Swap_A3_A4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_A3_A4.Visibility = System.Windows.Visibility.Collapsed;
            }





            // Zone B repeats the zone A checks: first panels 1 and 2, then panels 3 and 4.
            if ((ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.serial == ""))
            {
                button_Swap_B1_B2.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.properties.model == ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.properties.model)
            {
                button_Swap_B1_B2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_B1_B2.Visibility = System.Windows.Visibility.Collapsed;
            }




            if ((ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.serial == ""))
            {
                button_Swap_B3_B4.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.model == ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.properties.model)
            {
                button_Swap_B3_B4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_B3_B4.Visibility = System.Windows.Visibility.Collapsed;
            }






            // Zone C uses the same two-pair test, with its own swap buttons.
            if ((ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.serial == ""))
            {
                button_Swap_C1_C2.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.properties.model == ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.properties.model)
            {
                button_Swap_C1_C2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_C1_C2.Visibility = System.Windows.Visibility.Collapsed;
            }






            if ((ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.serial == ""))
            {
                button_Swap_C3_C4.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.model == ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.properties.model)
            {
                button_Swap_C3_C4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_C3_C4.Visibility = System.Windows.Visibility.Collapsed;
            }





            // Zone D uses the same two-pair test, which covers the last of the eight swap buttons.
            if ((ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.serial == ""))
            {
                button_Swap_D1_D2.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.properties.model == ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.properties.model)
            {
                button_Swap_D1_D2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_D1_D2.Visibility = System.Windows.Visibility.Collapsed;
            }





            if ((ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.serial == "") || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.serial == ""))
            {
                button_Swap_D3_D4.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.model == ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.properties.model)
            {
                button_Swap_D3_D4.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                button_Swap_D3_D4.Visibility = System.Windows.Visibility.Collapsed;
            }



            #endregion


            #region Hide/Show WP Z624PS Control Buttons
            // One flag per zone (A, B, C, D in that order) records whether that zone's WP3 serial
            // contains "GC"; the single-letter names stand for those zones in sequence.
            bool a = false,
                 b = false,
                 e = false,
                 i = false;

            bool temp = false;

            // Contains is called directly on each WP3 serial, so these serials must be non-null
            // here or a NullReferenceException is thrown. An empty serial simply gives false.
            if (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.properties.serial.Contains("GC")) a = true;
            if (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.properties.serial.Contains("GC")) b = true;
            if (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.properties.serial.Contains("GC")) e = true;
            if (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.properties.serial.Contains("GC")) i = true;
            // temp is true when at least one zone's WP3 serial contains "GC".
            if (a || b || e || i) temp = true;
            // The next three blocks keep only the first matching zone, in the order A, B, C, D,
            // and clear all later ones. Example: if B and D match, a stays false, b stays true,
            // and this check clears i, so only zone B's WP3 keeps the flag.
            if(temp && a)
            {
                b = false;
                e = false;
                i = false;
            }
            // Reached with b still true only when A did not match, so B wins over C and D.
            if(temp && b)
            {
                e = false;
                i= false;
            }
            // C wins over D only when neither A nor B matched.
            if(temp && e)
            {
                i = false;
            }
            // When no WP3 serial contains "GC", all four WP3 controls are allowed to show the
            // Z624PS button.
            if (!temp)
            {
                wallpanelPairedUserControl_ZoneA_WP3.flag_showZ624PSButton = true;
                wallpanelPairedUserControl_ZoneB_WP3.flag_showZ624PSButton = true;
                wallpanelPairedUserControl_ZoneC_WP3.flag_showZ624PSButton = true;
                wallpanelPairedUserControl_ZoneD_WP3.flag_showZ624PSButton = true;
            }
            else
            {
                // Otherwise exactly one of a, b, e, i is true after the clearing above, so exactly
                // one WP3 control shows the button.
                wallpanelPairedUserControl_ZoneA_WP3.flag_showZ624PSButton = a;
                wallpanelPairedUserControl_ZoneB_WP3.flag_showZ624PSButton = b;
                wallpanelPairedUserControl_ZoneC_WP3.flag_showZ624PSButton = e;
                wallpanelPairedUserControl_ZoneD_WP3.flag_showZ624PSButton = i;
            }

            #endregion

            #region Hide/Show "Changes Detected" Reminder
            // The reminder is shown if the global audio dirty flag is set or any of the sixteen
            // wall panel configurations (four panels in each of four zones) is marked dirty. It is
            // collapsed only when all of them are clear.
            if ((visible) || (gAudioDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.configIsDirtyFlag)
                || (ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.configIsDirtyFlag)
                )
            {
                label_ChangesDetectedReminder.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                label_ChangesDetectedReminder.Visibility = System.Windows.Visibility.Collapsed;
            }

            #endregion

        }


        

        /// <summary>
        /// Attaches every main window control handler in one pass. Each line here has a matching -=
        /// in MainWindowRemoveEventHandlers, so any control added or removed here must also be
        /// changed there to keep the pair symmetric.
        /// </summary>
        public void MainWindowAddEventHandlers()
        {
           
            #region Active Port Comboboxes
            // Changing the selected COM port entry is routed to ComboBox_comport_SelectionChanged.
            comboBox_comport.SelectionChanged += ComboBox_comport_SelectionChanged;
            #endregion 

            #region Non-Ping Radio Buttons
            // --- Picked Up for Priority/Paging --- \\ 
            
            radioButton_PriorityVol_PostMasterVol.Checked += this.RadioButton_PriorityVol_Checked;
            // Both priority volume radio buttons share one handler, and only Checked is
            // subscribed, so it runs when a button becomes checked, not when it is cleared.
            radioButton_PriorityVol_PreMasterVol.Checked += this.RadioButton_PriorityVol_Checked;

            // Both precedence options share RadioButton_PriorityPaging_Checked, fired on Checked
            // only.
            radioButton_PriorityPrecedence_PagingOverPriority.Checked += this.RadioButton_PriorityPaging_Checked;
            radioButton_PriorityPrecedence_PriorityOverPaging.Checked += this.RadioButton_PriorityPaging_Checked;
            
            // Post-master and pre-master paging volume options feed the same handler.
            radioButton_PagingVol_PostMasterVol.Checked += this.RadioButton_PagingVol_Checked;
            radioButton_PagingVol_PreMasterVol.Checked += this.RadioButton_PagingVol_Checked;





            // --- Picked Up for Mixer/Exclusive Mode --- \\ 
            radioButton_SourceSelection_MixerMode.Checked += this.RadioButton_MixerExclusiveMode_Checked;
            // Mixer and exclusive source selection modes share one Checked handler.
            radioButton_SourceSelection_ExclusiveMode.Checked += this.RadioButton_MixerExclusiveMode_Checked;
            #endregion 

            #region Numeric Updowns/Nud's
            // All four zones' paging offset up-downs share one handler, which must tell the zones
            // apart by the sender.
            upDown_PagingOffset_ZoneA.ValueChanged += this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneB.ValueChanged += this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneC.ValueChanged += this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneD.ValueChanged += this.UpDown_PagingOffset_ZoneX_ValueChanged;
            // The paging chime level has its own handler, separate from the tone generator offsets
            // below.
            upDown_PagingChimeLevel_Chime.ValueChanged += this.UpDown_PagingChimeLevel_Chime_ValueChanged;
            // The six tone generator offsets (evac, alert, intruder, bell, chime, message) all
            // route to one shared handler.
            upDown_ToneGenOffset_Evac.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Alert.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Intruder.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Bell.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Chime.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Message.ValueChanged += this.UpDown_ToneGenOffset_X_ValueChanged;

            #endregion

            #region Toggle Switches
            // ---Picked up for Back Panel Overrides --- \\ 
            toggle_OverrideBackPanel.Checked += this.Toggle_OverrideBackPanel_Checked;
            // Unlike the other toggles, back panel override uses separate Checked and Unchecked
            // handlers.
            toggle_OverrideBackPanel.Unchecked += this.Toggle_OverrideBackPanel_Unchecked;

            // --- Picked Up for Local Inputs --- \\ 
            toggle_Enable_LocalIn_ZoneA.Checked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            // The local input toggles for zones A to D share one handler.
            toggle_Enable_LocalIn_ZoneB.Checked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneC.Checked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneD.Checked += this.Toggle_Enable_LocalIn_ZoneX_Checked;

            // Unchecked is wired to the same handler as Checked, so the handler runs in both
            // directions and has to read the toggle's current state.
            toggle_Enable_LocalIn_ZoneA.Unchecked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneB.Unchecked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneC.Unchecked += this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneD.Unchecked += this.Toggle_Enable_LocalIn_ZoneX_Checked;

            // --- Picked Up for Mixer/Exclusive Input Source Selections --- \\ 
            toggle_Enable_ZoneAIn1.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            // The eight input enable toggles (two per zone) share one handler, fired on Checked.
            toggle_Enable_ZoneAIn2.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn1.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn2.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn1.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn2.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn1.Checked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn2.Checked += this.Toggle_Enable_ZoneXInY_Checked;

            // The same eight toggles also fire that handler on Unchecked.
            toggle_Enable_ZoneAIn1.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneAIn2.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn1.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn2.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn1.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn2.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn1.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn2.Unchecked += this.Toggle_Enable_ZoneXInY_Checked;


            // --- Picked Up for Priority Mode --- \\
            toggle_Enable_PriorityMode.Checked += this.Toggle_Enable_PriorityMode_Checked;
            // Priority mode uses one handler for both check states.
            toggle_Enable_PriorityMode.Unchecked += this.Toggle_Enable_PriorityMode_Checked;
            
            // --- Picked Up for Lock Input x Selections --- \\
            toggle_Enable_Lock_Input1.Checked += this.Toggle_Enable_Lock_InputX_Checked;
            // Lock input 1 and 2 share one handler, wired for both Checked and Unchecked.
            toggle_Enable_Lock_Input2.Checked += this.Toggle_Enable_Lock_InputX_Checked;
            toggle_Enable_Lock_Input1.Unchecked += this.Toggle_Enable_Lock_InputX_Checked;
            toggle_Enable_Lock_Input2.Unchecked += this.Toggle_Enable_Lock_InputX_Checked;

            // --- Picked Up with Paging Chime --- \\
            toggle_Enable_PagingChime.Checked += this.Toggle_Enable_PagingChime_Checked;
            // The paging chime enable uses one handler for both states.
            toggle_Enable_PagingChime.Unchecked += this.Toggle_Enable_PagingChime_Checked;

            #endregion

            #region Numeric Updowns/Nud's
            // The paging volume, tone generator volume and priority release time up-downs each
            // have a dedicated handler.
            upDown_PagingVolume.ValueChanged += UpDown_PagingVolume_ValueChanged;
            upDown_ToneGenVolume.ValueChanged += UpDown_ToneGenVolume_ValueChanged;
            upDown_PriorityReleaseTime.ValueChanged += UpDown_PriorityReleaseTime_ValueChanged;
            #endregion

            #region Checkbox checks

            // the zone lock checks
            checkBox_LockZoneA.Checked += CheckBox_LockZoneX_Checked;
            // The four zone lock checkboxes share one handler.
            checkBox_LockZoneB.Checked += CheckBox_LockZoneX_Checked;
            checkBox_LockZoneC.Checked += CheckBox_LockZoneX_Checked;
            checkBox_LockZoneD.Checked += CheckBox_LockZoneX_Checked;

            // The zone lock checkboxes also fire the handler on Unchecked, so clearing a lock
            // reaches the same code as setting it.
            checkBox_LockZoneA.Unchecked += CheckBox_LockZoneX_Checked;
            checkBox_LockZoneB.Unchecked += CheckBox_LockZoneX_Checked;
            checkBox_LockZoneC.Unchecked += CheckBox_LockZoneX_Checked;
            checkBox_LockZoneD.Unchecked += CheckBox_LockZoneX_Checked;

            // paging in tones mode
            checkBox_EnablePagingInTonesMode.Checked += this.CheckBox_EnablePagingInTonesMode_Checked;
            // Paging in tones mode uses one handler for both checkbox states.
            checkBox_EnablePagingInTonesMode.Unchecked += this.CheckBox_EnablePagingInTonesMode_Checked;

            #endregion

            
            // The window's Closing event is attached here along with the control handlers, so
            // removing handlers also detaches MainWindow_Closing.
            this.Closing += MainWindow_Closing;
        }

        /// <summary>
        /// Detaches exactly what MainWindowAddEventHandlers attached. In C#, -= on a handler that
        /// is not attached does nothing, so calling this first is harmless. Each call removes only
        /// one subscription, though, so a handler added twice needs two removals.
        /// </summary>
        public void MainWindowRemoveEventHandlers()
        {

            #region Active Port Comboboxes
            // Removing the handler stops ComboBox_comport_SelectionChanged from running when the
            // selection is changed while detached.
            comboBox_comport.SelectionChanged -= ComboBox_comport_SelectionChanged;
            #endregion

            #region Non-Ping Radio Buttons
            // --- Picked Up for Priority/Paging --- \\ 

            radioButton_PriorityVol_PostMasterVol.Checked -= this.RadioButton_PriorityVol_Checked;
            // Removed on Checked only, matching the add side, which never subscribed Unchecked for
            // radio buttons.
            radioButton_PriorityVol_PreMasterVol.Checked -= this.RadioButton_PriorityVol_Checked;

            // Detaches the precedence handler from both options.
            radioButton_PriorityPrecedence_PagingOverPriority.Checked -= this.RadioButton_PriorityPaging_Checked;
            radioButton_PriorityPrecedence_PriorityOverPaging.Checked -= this.RadioButton_PriorityPaging_Checked;

            // Detaches the paging volume position handler.
            radioButton_PagingVol_PostMasterVol.Checked -= this.RadioButton_PagingVol_Checked;
            radioButton_PagingVol_PreMasterVol.Checked -= this.RadioButton_PagingVol_Checked;





            // --- Picked Up for Mixer/Exclusive Mode --- \\ 
            radioButton_SourceSelection_MixerMode.Checked -= this.RadioButton_MixerExclusiveMode_Checked;
            // Detaches the mixer/exclusive mode handler.
            radioButton_SourceSelection_ExclusiveMode.Checked -= this.RadioButton_MixerExclusiveMode_Checked;
            #endregion

            #region Numeric Updowns/Nud's
            // The four zone paging offsets are detached from their shared handler.
            upDown_PagingOffset_ZoneA.ValueChanged -= this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneB.ValueChanged -= this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneC.ValueChanged -= this.UpDown_PagingOffset_ZoneX_ValueChanged;
            upDown_PagingOffset_ZoneD.ValueChanged -= this.UpDown_PagingOffset_ZoneX_ValueChanged;
            // Chime level is detached on its own, as it was attached on its own.
            upDown_PagingChimeLevel_Chime.ValueChanged -= this.UpDown_PagingChimeLevel_Chime_ValueChanged;
            // The six tone generator offsets are detached from the shared handler.
            upDown_ToneGenOffset_Evac.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Alert.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Intruder.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Bell.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Chime.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;
            upDown_ToneGenOffset_Message.ValueChanged -= this.UpDown_ToneGenOffset_X_ValueChanged;

            #endregion

            #region Toggle Switches
            // ---Picked up for Back Panel Overrides --- \\ 
            toggle_OverrideBackPanel.Checked -= this.Toggle_OverrideBackPanel_Checked;
            // The back panel override needs both of its distinct handlers removed.
            toggle_OverrideBackPanel.Unchecked -= this.Toggle_OverrideBackPanel_Unchecked;

            // --- Picked Up for Local Inputs --- \\ 
            toggle_Enable_LocalIn_ZoneA.Checked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            // Checked subscriptions of the local input toggles are removed first.
            toggle_Enable_LocalIn_ZoneB.Checked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneC.Checked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneD.Checked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;

            // Then the Unchecked subscriptions, which point at the same method.
            toggle_Enable_LocalIn_ZoneA.Unchecked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneB.Unchecked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneC.Unchecked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;
            toggle_Enable_LocalIn_ZoneD.Unchecked -= this.Toggle_Enable_LocalIn_ZoneX_Checked;

            // --- Picked Up for Mixer/Exclusive Input Source Selections --- \\ 
            toggle_Enable_ZoneAIn1.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            // The input source toggles are detached on Checked.
            toggle_Enable_ZoneAIn2.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn1.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn2.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn1.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn2.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn1.Checked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn2.Checked -= this.Toggle_Enable_ZoneXInY_Checked;

            // The input source toggles are also detached on Unchecked.
            toggle_Enable_ZoneAIn1.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneAIn2.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn1.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneBIn2.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn1.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneCIn2.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn1.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;
            toggle_Enable_ZoneDIn2.Unchecked -= this.Toggle_Enable_ZoneXInY_Checked;


            // --- Picked Up for Priority Mode --- \\
            toggle_Enable_PriorityMode.Checked -= this.Toggle_Enable_PriorityMode_Checked;
            // Both priority mode states are detached.
            toggle_Enable_PriorityMode.Unchecked -= this.Toggle_Enable_PriorityMode_Checked;

            // --- Picked Up for Lock Input x Selections --- \\
            toggle_Enable_Lock_Input1.Checked -= this.Toggle_Enable_Lock_InputX_Checked;
            // Lock input toggles are detached for both states.
            toggle_Enable_Lock_Input2.Checked -= this.Toggle_Enable_Lock_InputX_Checked;
            toggle_Enable_Lock_Input1.Unchecked -= this.Toggle_Enable_Lock_InputX_Checked;
            toggle_Enable_Lock_Input2.Unchecked -= this.Toggle_Enable_Lock_InputX_Checked;

            // --- Picked Up with Paging Chime --- \\
            toggle_Enable_PagingChime.Checked -= this.Toggle_Enable_PagingChime_Checked;
            // The paging chime toggle is detached for both states.
            toggle_Enable_PagingChime.Unchecked -= this.Toggle_Enable_PagingChime_Checked;

            #endregion

            #region Numeric Updowns/Nud's
            // The three dedicated up-down handlers are detached, mirroring the second up-down
            // region of the add method.
            upDown_PagingVolume.ValueChanged -= UpDown_PagingVolume_ValueChanged;
            upDown_ToneGenVolume.ValueChanged -= UpDown_ToneGenVolume_ValueChanged;
            upDown_PriorityReleaseTime.ValueChanged -= UpDown_PriorityReleaseTime_ValueChanged;
            #endregion

            #region Checkbox checks

            // The zone lock checkboxes are detached on Checked.
            checkBox_LockZoneA.Checked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneB.Checked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneC.Checked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneD.Checked -= CheckBox_LockZoneX_Checked;

            // The zone lock checkboxes are also detached on Unchecked.
            checkBox_LockZoneA.Unchecked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneB.Unchecked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneC.Unchecked -= CheckBox_LockZoneX_Checked;
            checkBox_LockZoneD.Unchecked -= CheckBox_LockZoneX_Checked;

            // paging in tones mode
            checkBox_EnablePagingInTonesMode.Checked -= this.CheckBox_EnablePagingInTonesMode_Checked;
            // The paging in tones mode checkbox is detached for both states.
            checkBox_EnablePagingInTonesMode.Unchecked -= this.CheckBox_EnablePagingInTonesMode_Checked;
            #endregion

            // Detaching Closing here means MainWindow_Closing stays off until
            // MainWindowAddEventHandlers runs again.
            this.Closing -= MainWindow_Closing;
        }
        #region Numeric Updowns/Nud's
        /// <summary>
        /// Runs whenever the priority release time up-down changes, while handlers are attached.
        /// </summary>
        private void UpDown_PriorityReleaseTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The dirty flag is set before the try block, so it stays set even if reading the new
            // value fails below.
            Helper_SetAudioDirtyFlag();
            try
            {
                // The as cast gives null if the sender is not a DoubleUpDown. The dereference then
                // throws, and the catch below handles it.
                var nud = sender as DoubleUpDown;
                // nud.Value is a nullable double; .Value throws InvalidOperationException when the
                // field is empty. The int cast truncates toward zero, so 2.9 is stored as 2.
                ActiveRepo.Priority_Release_Time = (int)nud.Value.Value;
            }
            catch (Exception ex)
            {
                // Any failure is reported in a popup with a Continue button, and
                // ActiveRepo.Priority_Release_Time keeps its previous value.
                Helper_Popup_ShowAlertMessage("Error in UpDown_ToneGenVolume_ValueChanged. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

   
    }
    #endregion


}
