/*
 * Fills the zone-selector menus for the active remote type and supplies the Disabled entry they
 * all start with. InitializeMenuItem picks one branch from ActiveRemoteControlType as it stands at
 * call time; with None it builds nothing. Each branch runs only while its guard menu is still
 * empty, so a second call adds no duplicate entries there. Each Disabled item carries a
 * MenuItemData Tag and is wired to MenuItemClicked, which copies the item's header into the text
 * box for its position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using PelteNia.Repository;


namespace PelteNia.Usercontrols
{
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Builds entries only for the current remote type and leaves other types' menus untouched.
        /// Switching type and calling again fills the new type's menus, while the old ones keep
        /// their items.
        /// </summary>
        public void InitializeMenuItem()
        {
            System.Console.WriteLine("InitializeMenuItem");
            // None skips all building. So do WPBT, whose branch is empty, and WPBT_EU and Z624PS,
            // which match no branch.
            if (ActiveRemoteControlType != RemoteControlEnumType.None)
            {
                if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
                {
                    // Only button1's menu is tested as the once-only guard. The other buttons and
                    // the rotary are assumed to be in the same state, so if button1 already has
                    // items none of them are filled.
                    if (menu_remote_4ButtonsWithVol_button1.Items.IsEmpty == true)
                    {
                        // Full button list in display order: Disabled, zone input select, volume
                        // up, volume down, mute, priority tone, custom message. That is seven
                        // entries, with Disabled first.
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_CustomMessage());

                        // Buttons 2 to 4 get the same seven entries. Each Add makes its own
                        // factory call rather than reusing an item from another menu.
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_CustomMessage());

                        // The rotary offers only Disabled and the combined volume-and-mute entry.
                        // It feeds the rotary box that MenuItemClicked fills for index 4.
                        menu_remote_4ButtonsWithVol_rotary.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
                {
                    // The rotary is this type's only menu, so it serves as its own guard.
                    if (menu_remote_VolRotary_rotary.Items.IsEmpty == true)
                    {
                        // Same two entries as the WP4R rotary.
                        menu_remote_VolRotary_rotary.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_VolRotary_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
                {
                    // The guard tests button1, yet button7's entries are added first. Add order
                    // across different menus has no effect; only the order within each menu
                    // matters.
                    if (menu_remote_10Buttons_button1.Items.IsEmpty == true)
                    {
                        // Button7 gets a reduced list: Disabled, volume up and volume down.
                        menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());

                        // Buttons 1 to 6 each get the full seven-entry list, the same one used by
                        // the four-button remotes.
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_CustomMessage());

                        // Button9 offers only Disabled and volume down.
                        menu_remote_10Buttons_button9.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button9.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());

                        // Button8 mirrors button7: Disabled, volume up, volume down.
                        menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());

                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_CustomMessage());

                        // Button10 offers only Disabled and volume up. Buttons 7 to 10 are the
                        // reduced positions, matching indices 6 to 9 in MenuItemClicked.
                        menu_remote_10Buttons_button10.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_10Buttons_button10.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT)
                {
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
                {
                    // Four buttons and no rotary, each with the full list; guarded by button1's
                    // menu. The menus line up with indices 0 to 3 in MenuItemClicked.
                    if (menu_remote_4Buttons_button1_WP4S.Items.IsEmpty == true)
                    {
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_CustomMessage());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
                {
                    // Same four full lists on the _WP4S_EU menus, guarded by their button1.
                    if (menu_remote_4Buttons_button1_WP4S_EU.Items.IsEmpty == true)
                    {
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_CustomMessage());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
                {
                    // Same four full lists on the _WP4M menus.
                    if (menu_remote_4Buttons_button1_WP4M.Items.IsEmpty == true)
                    {
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_CustomMessage());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
                {
                    // Same four full lists on the _WP4M_EU menus.
                    if (menu_remote_4Buttons_button1_WP4M_EU.Items.IsEmpty == true)
                    {
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_CustomMessage());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
                {
                    // Follows the WP4R layout: four full button lists plus a two-entry rotary
                    // menu, all guarded by the _WP4R_EU button1 menu.
                    if (menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.IsEmpty == true)
                    {
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_ZoneXInputsSelect());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                        menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_CustomMessage());

                        // Rotary entries backing index 4 of the WP4R_EU branch in MenuItemClicked.
                        menu_remote_4ButtonsWithVol_rotary_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_4ButtonsWithVol_rotary_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    }
                }
                else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
                {
                    // Single rotary menu with the same two entries as WPVOL.
                    if (menu_remote_VolRotary_rotary_WPVOL_EU.Items.IsEmpty == true)
                    {
                        menu_remote_VolRotary_rotary_WPVOL_EU.Items.Add(MenuItem_Create_Disabled());
                        menu_remote_VolRotary_rotary_WPVOL_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new Disabled item on every call, so each menu that adds one owns a separate
        /// instance.
        /// </summary>
        private MenuItem MenuItem_Create_Disabled()
        {
            var menuItem = new MenuItem
            {
                Header = "Disabled",
            };
            // The code "zz" is exactly two characters, which satisfies the Substring(0, 2) in
            // MenuItemClicked. The command comes from helper_AccCmdBldr's default properties, so
            // choosing Disabled stores that default command in the ComboBox Tag.
            menuItem.Tag = new MenuItemData { Tag = "zz", Command = helper_AccCmdBldr.Helper_CreateDefaultAccessoryCommandProperties() };
            // This subscription routes a selection to MenuItemClicked, which copies the header
            // "Disabled" into the text box for the menu's position.
            menuItem.Click += MenuItemClicked;

            return menuItem;
        }
    }
}
