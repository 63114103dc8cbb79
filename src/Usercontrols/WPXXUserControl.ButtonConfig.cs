/*
 * Builds the configuration for one position on a chosen wall-panel model by reading this control's
 * WPF text boxes and combo boxes. An outer switch picks the model and an inner switch picks the
 * zero-based position, so each model and position pair is tied to exactly one named text box and
 * one named combo box. The text box only decides whether the position is skipped. Every value
 * copied into the entry comes from the MenuItemData stored in the combo box's Tag. The method
 * never writes to the controls and keeps no state between calls, so callers may build positions in
 * any order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices.ComTypes;
using System.Security.AccessControl;
using PelteNia.Repository;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXX_UserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {

        //--------------------------------------------
        //  Create Button X from UI Elements
        //--------------------------------------------

        public Repository.RepoConfig.Config_Button Helper_GenerateButtonXConfig(int buttonIndex, RemoteControlEnumType wallpanelType)
        {
            // A new container is made on every call, so the results for different positions never
            // share an object. The same instance is what every return statement hands back. That
            // holds whether the position was filled in, skipped early, given blank values, or left
            // alone because the model or index matched no case.
            Repository.RepoConfig.Config_Button buttonConfig = new Repository.RepoConfig.Config_Button();
            // Btn must be assigned before anything else, because every later step writes through
            // buttonConfig.Btn, and the early returns hand it back as is. A returned config
            // therefore always has a non-null Btn. Any field not set below keeps whatever the new
            // Config_ButtonX starts with.
            buttonConfig.Btn = new Config_ButtonX();
            // BtnNum is set before any model check, so every returned config carries it, including
            // skipped ones. Worked numbers: buttonIndex 0 gives BtnNum 1, index 9 (the last WP10
            // position) gives 10, and index 4 (the rotary-named position on the models that have
            // one) gives 5. There is no range check, so -1 gives 0 and 12 gives 13. Such indexes
            // then match no inner case and come back with only BtnNum set.
            buttonConfig.Btn.BtnNum = buttonIndex + 1; // Button number is 1-based

            // Get the ButtonX from the UI elements

            switch (wallpanelType)
            {
                // For WP10, buttonIndex 0 to 9 maps onto the controls whose names end in button1
                // to button10, always one higher than the index, matching BtnNum. Every case
                // follows the same pattern: test the text box, return at once if it marks the
                // position as off, otherwise copy the combo box selection into Btn. Positions 0 to
                // 5 take StatusUsed from the selection. Positions 6 to 9 always set it to false.
                case RemoteControlEnumType.WP10:
                    // This inner switch has no default. An index outside 0 to 9 runs no case, the
                    // break below ends the WP10 branch, and the caller gets a config whose only
                    // field set by this method is BtnNum.
                    switch (buttonIndex)
                    {
                        case 0:
                            // The skip test lowercases the text and then looks for either marker
                            // as a plain substring anywhere in it, so letter case and surrounding
                            // words do not matter. For example, "Disabled" becomes "disabled" and
                            // matches, "NULL" matches, and an empty box or "Zone 3" matches
                            // neither and takes the fill-in path. On a match the early return
                            // hands back the config without setting Used to true or adding a
                            // Command entry. It also skips every Tag read below, so the combo box
                            // of a skipped position is never touched.
                            if (textBox_remote_10Buttons_button1.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button1.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                // Repeat and RepeatDelay are not read from the selection. In every
                                // filled-in entry, repeat is off and its delay is 0, whatever
                                // command was picked. Every filled-in branch of this method
                                // carries these same two constant lines, so a change to either
                                // value has to be made in each branch to apply to all models and
                                // positions.
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Each value here is read by casting the combo box's Tag to
                                // MenuItemData and following its Command. That needs a Tag holding
                                // a MenuItemData whose Command is set. A Tag of another type
                                // throws InvalidCastException, and a null Tag or null Command
                                // throws NullReferenceException; either exception leaves this
                                // method. The Tag is read again for every field rather than kept
                                // in a local. This is also why a skipped position must return
                                // before reaching this line: its combo box may hold no usable
                                // selection.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_obeyMasterOverride;
                                // Cmd is copied straight from btn_command_cmd with no trimming or
                                // checking in this method, so an empty value in the selection
                                // reaches the config as empty.
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_cmd;
                                // For the first WP10 position StatusUsed follows
                                // btn_command_statusUsed. Compare positions 6 to 9 further down,
                                // which ignore that flag and always write false.
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusUsed;
                                // Command is filled with Add, not assignment, so it gains exactly
                                // one entry, btn_command_execute, on this new object. Because
                                // buttonConfig is new on each call, calling again for the same
                                // position never stacks a second entry. A filled-in position ends
                                // with the one added element; a skipped position gets none added
                                // here.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_execute);
                                // The three Gpo groups are copied in fixed triplets.
                                // localgpoN_state goes into GpoN, localgpoN_active into
                                // GpoNActive, and localgpoN_pulse into GpoNPulse, for N = 1, 2 and
                                // 3. Nothing combines or checks them, so whatever pairing of
                                // state, active and pulse values the selected command holds
                                // reaches the config unchanged.
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_pulse;
                                // Zones and Chime take their values from differently named source
                                // members, btn_activateOutputs and btn_activateChimes. Keep that
                                // mapping in mind when tracing a zone value back to the selection.
                                // Both are copied unchanged, with no range or mask check in this
                                // method.
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_activateChimes;
                                // Priority and Filename close the field list. Filename is copied
                                // as a plain value, and this method does not look at the file it
                                // names.
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_filename;
                            }
                            // This break leaves only the inner switch. The outer case's own break
                            // then ends the model branch, and control reaches the single final
                            // return with the filled-in object.
                            break;
                        case 1:
                            // Second WP10 position: button2 text box and combo box, BtnNum 2. The
                            // same skip rule applies as for position 0. Text such as "null
                            // (unused)" contains "null", so the call ends here with only BtnNum
                            // set and the combo box never read.
                            if (textBox_remote_10Buttons_button2.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button2.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Only the combo box feeds values into the entry. The text box
                                // beside it acts purely as the on/off switch tested above, so its
                                // wording never reaches the config.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP10 position: button3 controls, BtnNum 3. The two markers are
                            // joined with ||, so "disabled" is looked for first. The "null" test
                            // runs only when that finds nothing, and either match alone is enough
                            // to skip the position.
                            if (textBox_remote_10Buttons_button3.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button3.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // ObeyMasterOverride is copied from btn_command_obeyMasterOverride
                                // for every filled-in position. Only the blank entries of the
                                // WPVOL models force it to true, so a filled-in position ends up
                                // false whenever its selection holds false.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth WP10 position: button4 controls, BtnNum 4. Because Contains
                            // matches substrings, a label like "Enabled, not disabled" still
                            // counts as off. "Enabled" alone does not, since "enabled" does not
                            // contain "disabled".
                            if (textBox_remote_10Buttons_button4.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button4.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_obeyMasterOverride;
                                // Cmd and Command come from two different members of the same
                                // selection, btn_command_cmd and btn_command_execute. Cmd holds a
                                // single value while Command is a collection that receives one
                                // entry. The two need not match, and both reach the config as
                                // given.
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_filename;
                            }
                            break;
                        case 4:
                            // Fifth WP10 position: button5 controls, BtnNum 5. The text is read
                            // and lowercased once per marker, so the box is read twice when the
                            // first test fails. Nothing in the condition changes the box, so both
                            // tests see the same text.
                            if (textBox_remote_10Buttons_button5.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button5.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Every field after BtnNum is written only on this fill-in path. A
                                // caller that finds Used true on a WP10 entry can therefore rely
                                // on the Gpo, Zones, Chime, Priority and Filename values having
                                // come from this position's combo box selection.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_filename;
                            }
                            break;
                        case 5:
                            // Sixth WP10 position: button6 controls, BtnNum 6. This is the last
                            // WP10 position whose StatusUsed follows the selection; from the
                            // seventh position on, the method writes false instead.
                            if (textBox_remote_10Buttons_button6.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button6.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_cmd;
                                // StatusUsed here still comes from btn_command_statusUsed. The
                                // same command chosen for position 5 and for position 6 can
                                // therefore produce different StatusUsed values: the selection's
                                // flag here, and false there.
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_filename;
                            }
                            break;
                        case 6:
                            // Seventh WP10 position: button7 controls, BtnNum 7. The skip test and
                            // early return are the same as for the earlier positions; only the
                            // StatusUsed handling inside the fill-in path differs.
                            if (textBox_remote_10Buttons_button7.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button7.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // For positions 6 to 9 StatusUsed is fixed to false rather than
                                // read from btn_command_statusUsed, and it is written before
                                // ObeyMasterOverride here. Example: a selection with
                                // btn_command_statusUsed true gives StatusUsed true on position 5
                                // but false on position 6, the same command producing two
                                // different entries.
                                buttonConfig.Btn.StatusUsed = false;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_obeyMasterOverride;
                                // Apart from StatusUsed, the values copied here are the same
                                // members read for the first six positions. Cmd, Command, the Gpo
                                // triplets, Zones, Chime, Priority and Filename follow the
                                // identical mapping.
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_filename;
                            }
                            break;
                        case 7:
                            // Eighth WP10 position: button8 controls, BtnNum 8. A box reading
                            // "DISABLED – spare" is lowercased to text containing "disabled", so
                            // the position is skipped and its combo box never read.
                            if (textBox_remote_10Buttons_button8.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button8.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // As on position 6, StatusUsed is written as false, whatever the
                                // selected command's btn_command_statusUsed holds.
                                buttonConfig.Btn.StatusUsed = false;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_filename;
                            }
                            break;
                        case 8:
                            // Ninth WP10 position: button9 controls, BtnNum 9. An empty text box
                            // contains neither marker, so the fill-in path runs. The combo box
                            // must then carry a MenuItemData in its Tag, or the first cast below
                            // throws.
                            if (textBox_remote_10Buttons_button9.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button9.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // StatusUsed is again fixed to false, matching positions 6, 7 and
                                // 9 and differing from positions 0 to 5.
                                buttonConfig.Btn.StatusUsed = false;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_filename;
                            }
                            break;
                        case 9:
                            // Tenth and last WP10 position: button10 controls, BtnNum 10. Note
                            // that the name suffix is 10 while buttonIndex is 9, the same
                            // one-higher offset as every other position.
                            if (textBox_remote_10Buttons_button10.Text.ToLower().Contains("disabled") ||
                                textBox_remote_10Buttons_button10.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The fourth and last WP10 position with StatusUsed fixed to
                                // false. After this case, any larger index falls through the
                                // switch untouched.
                                buttonConfig.Btn.StatusUsed = false;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_filename;
                            }
                            // Control leaves the inner switch here, and the closing break below
                            // ends the WP10 branch, so nothing after this touches the filled-in
                            // entry before it is returned.
                            break;
                    } // End buttonIndex
                    break; // End WP10
                // WP4R has five positions. Indexes 0 to 3 use the controls named
                // textBox_remote_4ButtonsWithVol_button1 to button4 and the matching combo boxes;
                // index 4 uses the pair named _rotary. All five follow the skip-or-fill pattern,
                // and all five copy StatusUsed from the selection.
                case RemoteControlEnumType.WP4R:
                    // As with WP10 there is no default. Indexes 5 and up, or negative ones, match
                    // no case and return with only BtnNum set; for example, index 5 gives BtnNum 6
                    // and nothing else.
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4R position: textBox_remote_4ButtonsWithVol_button1, BtnNum
                            // 1. These controls are separate from the WP10 ones, so the same
                            // position on two models reads different boxes and can give different
                            // results.
                            if (textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // From here the WP4R entry is filled from
                                // comboBox_remote_4ButtonsWithVol_button1.Tag. The precondition is
                                // the same: its Tag must be a MenuItemData with a set Command, or
                                // the cast or member access throws.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_cmd;
                                // StatusUsed follows btn_command_statusUsed on every WP4R
                                // position, including the rotary one at index 4.
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_filename;
                            }
                            break;
                        case 1:
                            // Second WP4R position: button2 controls, BtnNum 2. Text of "Null"
                            // lowercases to "null" and skips the position, returning with Used not
                            // set to true by this method.
                            if (textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values for this position come only from
                                // comboBox_remote_4ButtonsWithVol_button2. The shared mapping
                                // means that a selection change in that box changes exactly these
                                // fields on the next call and nothing else.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4R position: button3 controls, BtnNum 3. Skipping and
                            // filling follow the same rule as the other WP4R positions.
                            if (textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusUsed;
                                // The single Command entry is btn_command_execute from this
                                // position's selection. Since each call starts a new container, a
                                // caller building all five WP4R positions gets five entries, each
                                // with one Command element for every filled-in position.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth WP4R position: button4 controls, BtnNum 4. This is the last
                            // of the four plain button positions before the rotary one.
                            if (textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_filename;
                            }
                            break;
                        case 4:
                            // Index 4 on WP4R reads the controls named _rotary rather than a fifth
                            // button pair, and BtnNum becomes 5. Unlike the WPVOL models, a marker
                            // here does return early, exactly as the button positions do.
                            if (textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The rotary entry is filled with the same field mapping as a
                                // button, including Cmd, Command, the Gpo triplets and the audio
                                // values. Nothing here treats it differently from indexes 0 to 3
                                // apart from which controls are read.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_filename;
                            }
                            // After the rotary case the WP4R inner switch is complete; any other
                            // index runs nothing and the outer break follows.
                            break;
                    } // End buttonIndex
                    break; // End WP4R
                // WPVOL never reads a text box or combo box for indexes 0 to 3. Those positions
                // always get a fixed blank entry, and only index 4, the _rotary pair of
                // textBox_remote_VolRotary and comboBox_remote_VolRotary, is taken from the UI.
                case RemoteControlEnumType.WPVOL:
                    switch (buttonIndex)
                    {
                        // The four stacked labels share one body, so buttonIndex 0, 1, 2 or 3
                        // produces the same entry, differing only in BtnNum, which is 1 to 4.
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Disable any other buttons
                            buttonConfig.Btn.Used = false;
                            buttonConfig.Btn.Repeat = false;
                            buttonConfig.Btn.RepeatDelay = 0;
                            // ObeyMasterOverride is set to true in these blank entries, while
                            // everything else is cleared. Worked example for index 2: BtnNum 3,
                            // Used false, Repeat false, RepeatDelay 0, ObeyMasterOverride true,
                            // Cmd "", Command holding one "", all Gpo strings "", all Gpo numbers
                            // 0, Zones 0, Chime 0, Priority 0, Filename "".
                            buttonConfig.Btn.ObeyMasterOverride = true;
                            buttonConfig.Btn.Cmd = "";
                            // An empty string is added to Command so that this blank entry, like a
                            // filled-in one, carries exactly one Command element.
                            buttonConfig.Btn.Command.Add("");
                            // Each Gpo group is cleared the same way: the state string becomes
                            // empty and the active and pulse numbers become 0. Gpo1, Gpo2 and Gpo3
                            // end up identical.
                            buttonConfig.Btn.Gpo1 = "";
                            buttonConfig.Btn.Gpo1Active = 0;
                            buttonConfig.Btn.Gpo1Pulse = 0;
                            buttonConfig.Btn.Gpo2 = "";
                            buttonConfig.Btn.Gpo2Active = 0;
                            buttonConfig.Btn.Gpo2Pulse = 0;
                            buttonConfig.Btn.Gpo3 = "";
                            buttonConfig.Btn.Gpo3Active = 0;
                            buttonConfig.Btn.Gpo3Pulse = 0;
                            // Zones, Chime and Priority are zeroed and Filename emptied.
                            // StatusUsed is the one field this block never assigns, so it keeps
                            // whatever the new Config_ButtonX starts with.
                            buttonConfig.Btn.Zones = 0;
                            buttonConfig.Btn.Chime = 0;
                            buttonConfig.Btn.Priority = 0;
                            buttonConfig.Btn.Filename = "";
                            break;
                        // Index 4 on WPVOL is the only UI-driven position, giving BtnNum 5.
                        case 4:
                            // Unlike the other models, a marker here has no early return. The
                            // empty block falls through to the break and then to the final return,
                            // so the caller still receives the config with BtnNum 5 and Used not
                            // set to true, the same outcome as an early return.
                            if (textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") ||
                                textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The rotary selection is copied with the same mapping as every
                                // other filled-in position. ObeyMasterOverride here follows the
                                // selection rather than being forced to true as in the blank
                                // entries above.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_cmd;
                                // StatusUsed is copied from the selection on this position, so it
                                // is the only WPVOL entry whose StatusUsed this method sets.
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_filename;
                            }
                            // The WPVOL inner switch has no default, so index 5 and up returns
                            // with only BtnNum set, as on the other models.
                            break;
                    } // End buttonIndex
                    break; // End WPVOL
                // WP4S has four positions, indexes 0 to 3, read from the controls ending in _WP4S
                // (button1_WP4S to button4_WP4S). There is no rotary position, so index 4 matches
                // nothing and returns with BtnNum 5 only.
                case RemoteControlEnumType.WP4S:
                    // With four cases and no default, the valid range for WP4S is 0 to 3; anything
                    // else produces an entry with only BtnNum set.
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4S position: textBox_remote_4Buttons_button1_WP4S, BtnNum 1.
                            // These boxes are separate from the WP4S_EU, WP4M and WP4M_EU boxes,
                            // although all four models share the 4Buttons name stem.
                            if (textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values are taken from comboBox_remote_4Buttons_button1_WP4S. A
                                // Tag left unset on that box throws here, since the text box test
                                // above is the only guard before the cast.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_cmd;
                                // WP4S copies StatusUsed from the selection on all four positions.
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_filename;
                            }
                            break;
                        case 1:
                            // Second WP4S position: button2_WP4S controls, BtnNum 2. A label such
                            // as "button disabled" is skipped, while "button off" is not, because
                            // neither marker appears in it.
                            if (textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Only the combo box named button2_WP4S supplies these values; the
                                // skip test above has already decided the position is in use.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4S position: button3_WP4S controls, BtnNum 3. The skip rule
                            // and the fill-in mapping are unchanged from the first WP4S position.
                            if (textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusUsed;
                                // One Command entry, btn_command_execute, is added for this
                                // position on its new container.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth and last WP4S position: button4_WP4S controls, BtnNum 4.
                            if (textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The last WP4S fill-in path; after its break, indexes above 3
                                // have no case to run.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WP4S
                // WP4S_EU mirrors WP4S, with four positions 0 to 3, but reads its own controls
                // ending in _WP4S_EU. Settings made in the WP4S boxes therefore have no effect on
                // WP4S_EU entries, and the reverse also holds.
                case RemoteControlEnumType.WP4S_EU:
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4S_EU position: button1_WP4S_EU controls, BtnNum 1. The same
                            // substring markers apply, so "nullified" is also read as off.
                            if (textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values for this position come from
                                // comboBox_remote_4Buttons_button1_WP4S_EU, under the same Tag
                                // precondition as every other filled-in position.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 1:
                            // Second WP4S_EU position: button2_WP4S_EU controls, BtnNum 2.
                            if (textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The field mapping is the same as for WP4S, so the same selection
                                // gives the same values on both models; only the source control
                                // differs.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4S_EU position: button3_WP4S_EU controls, BtnNum 3.
                            if (textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusUsed;
                                // A single execute entry is added to Command, as on every
                                // filled-in position.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth and last WP4S_EU position: button4_WP4S_EU controls, BtnNum
                            // 4. Index 4 on this model matches no case and returns with BtnNum 5
                            // only.
                            if (textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The last WP4S_EU fill-in path; StatusUsed and ObeyMasterOverride
                                // both follow the selection here.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WP4S_EU
                // WP4M has four positions, 0 to 3, read from the controls ending in _WP4M. Like
                // WP4S it has no rotary case, so its valid index range is 0 to 3.
                case RemoteControlEnumType.WP4M:
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4M position: button1_WP4M controls, BtnNum 1. A skipped
                            // position returns before any Tag cast, which is the only way a
                            // position with no selection avoids an exception.
                            if (textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values come from comboBox_remote_4Buttons_button1_WP4M. Fields
                                // are copied one to one with no defaults substituted, so a zero or
                                // empty value in the selection stays zero or empty.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_filename;
                            }
                            break;
                        case 1:
                            // Second WP4M position: button2_WP4M controls, BtnNum 2.
                            if (textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Same mapping as the other filled-in positions;
                                // ObeyMasterOverride comes from the selection and is not forced.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4M position: button3_WP4M controls, BtnNum 3.
                            if (textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusUsed;
                                // The Command collection receives btn_command_execute once for
                                // this position.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth and last WP4M position: button4_WP4M controls, BtnNum 4.
                            if (textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // After this fill-in path, any WP4M index above 3 runs no case and
                                // returns with only BtnNum set.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WP4M
                // WP4M_EU mirrors WP4M, with four positions 0 to 3 read from the controls ending
                // in _WP4M_EU, independent of the WP4M boxes.
                case RemoteControlEnumType.WP4M_EU:
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4M_EU position: button1_WP4M_EU controls, BtnNum 1.
                            // "Disabled" or "null" anywhere in the box, in any case, skips it.
                            if (textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values come from comboBox_remote_4Buttons_button1_WP4M_EU. The
                                // cast precondition is the same as on every other filled-in path.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_filename;

                            }
                            // Ends the first WP4M_EU position after its fill-in; only the final
                            // return remains for this call.
                            break;
                        case 1:
                            // Second WP4M_EU position: button2_WP4M_EU controls, BtnNum 2.
                            if (textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The field mapping and the fixed Repeat and RepeatDelay values
                                // are the same as on WP4M.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4M_EU position: button3_WP4M_EU controls, BtnNum 3.
                            if (textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusUsed;
                                // One Command entry is added for this position.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth and last WP4M_EU position: button4_WP4M_EU controls, BtnNum
                            // 4; index 4 on this model returns with BtnNum 5 only.
                            if (textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The last WP4M_EU fill-in path, identical in mapping to the three
                                // before it.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WP4M_EU
                // WP4R_EU mirrors WP4R, with five positions: indexes 0 to 3 use the _WP4R_EU
                // button pairs and index 4 uses the pair named rotary_WP4R_EU. All five can return
                // early on a marker.
                case RemoteControlEnumType.WP4R_EU:
                    switch (buttonIndex)
                    {
                        case 0:
                            // First WP4R_EU position:
                            // textBox_remote_4ButtonsWithVol_button1_WP4R_EU, BtnNum 1.
                            if (textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Values come from
                                // comboBox_remote_4ButtonsWithVol_button1_WP4R_EU, separate from
                                // the WP4R boxes, so the two models are configured independently.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 1:
                            // Second WP4R_EU position: button2_WP4R_EU controls, BtnNum 2.
                            if (textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // Same mapping as WP4R, with StatusUsed taken from the selection
                                // on every position.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 2:
                            // Third WP4R_EU position: button3_WP4R_EU controls, BtnNum 3.
                            if (textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusUsed;
                                // A single btn_command_execute entry is added to Command.
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 3:
                            // Fourth WP4R_EU position: button4_WP4R_EU controls, BtnNum 4.
                            if (textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The last plain button fill-in for WP4R_EU; the rotary position
                                // follows.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_filename;
                            }
                            break;
                        case 4:
                            // Index 4 on WP4R_EU reads the rotary_WP4R_EU pair, BtnNum 5. As on
                            // WP4R, a marker here returns early, unlike the rotary position of the
                            // WPVOL models.
                            if (textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                                return buttonConfig;
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The rotary entry uses the same field mapping as a button, with
                                // every value taken from
                                // comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WP4R_EU
                // WPVOL_EU behaves like WPVOL. Indexes 0 to 3 get the fixed blank entry without
                // reading any control, and index 4 is read from the VolRotary_rotary_WPVOL_EU
                // pair.
                case RemoteControlEnumType.WPVOL_EU:
                    switch (buttonIndex)
                    {
                        // Indexes 0 to 3 share this body, giving BtnNum 1 to 4 with identical
                        // blank contents.
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Disable any other buttons
                            buttonConfig.Btn.Used = false;
                            buttonConfig.Btn.Repeat = false;
                            buttonConfig.Btn.RepeatDelay = 0;
                            buttonConfig.Btn.ObeyMasterOverride = true;
                            buttonConfig.Btn.Cmd = "";
                            // One empty Command element is added, so this blank entry carries
                            // exactly one Command element, as a filled-in one does.
                            buttonConfig.Btn.Command.Add("");
                            buttonConfig.Btn.Gpo1 = "";
                            buttonConfig.Btn.Gpo1Active = 0;
                            buttonConfig.Btn.Gpo1Pulse = 0;
                            buttonConfig.Btn.Gpo2 = "";
                            buttonConfig.Btn.Gpo2Active = 0;
                            buttonConfig.Btn.Gpo2Pulse = 0;
                            buttonConfig.Btn.Gpo3 = "";
                            buttonConfig.Btn.Gpo3Active = 0;
                            buttonConfig.Btn.Gpo3Pulse = 0;
                            // Zones, Chime and Priority are zeroed and Filename emptied;
                            // StatusUsed is left as the new Config_ButtonX starts it.
                            buttonConfig.Btn.Zones = 0;
                            buttonConfig.Btn.Chime = 0;
                            buttonConfig.Btn.Priority = 0;
                            buttonConfig.Btn.Filename = "";
                            break;
                        case 4:
                            // As on WPVOL, a marker here has no early return. The empty block
                            // falls through to the break, and the caller gets BtnNum 5 with Used
                            // not set to true.
                            if (textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") ||
                                textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")
                               )
                            {
                                // Do nothing, disable button.
                            }
                            else
                            {
                                // Enable button
                                buttonConfig.Btn.Used = true;
                                buttonConfig.Btn.Repeat = false;
                                buttonConfig.Btn.RepeatDelay = 0;
                                // The rotary selection is copied with the full mapping, including
                                // StatusUsed, from comboBox_remote_VolRotary_rotary_WPVOL_EU.
                                buttonConfig.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_obeyMasterOverride;
                                buttonConfig.Btn.Cmd = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_cmd;
                                buttonConfig.Btn.StatusUsed = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusUsed;
                                buttonConfig.Btn.Command.Add(((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_execute);
                                buttonConfig.Btn.Gpo1 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_state;
                                buttonConfig.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_active;
                                buttonConfig.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_pulse;
                                buttonConfig.Btn.Gpo2 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_state;
                                buttonConfig.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_active;
                                buttonConfig.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_pulse;
                                buttonConfig.Btn.Gpo3 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_state;
                                buttonConfig.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_active;
                                buttonConfig.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_pulse;
                                buttonConfig.Btn.Zones = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_activateOutputs;
                                buttonConfig.Btn.Chime = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_activateChimes;
                                buttonConfig.Btn.Priority = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_priority;
                                buttonConfig.Btn.Filename = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_filename;
                            }
                            break;
                    } // End buttonIndex
                    break; // End WPVOL_EU
                // WPBT and WPBT_EU share one empty branch, so every index on these models returns
                // a config with only BtnNum set and no control is read.
                case RemoteControlEnumType.WPBT:
                case RemoteControlEnumType.WPBT_EU:
                    // Do not configure anything for these models
                    break; // End WPBT, WPBT_EU
                // Any model value not named above lands here. The message goes only to Console
                // output and nothing is shown in the UI, so to the caller an unrecognised model
                // looks the same as a WPBT model: an entry with just BtnNum set.
                default:
                    Console.WriteLine("Unknown remote control type. Please try again.");
                    break;
            } // End wallpanelType

            // This single return serves every path that did not return early: filled-in positions,
            // blank WPVOL entries, rotary positions skipped without a return, WPBT models, unknown
            // models, and indexes that matched no case.
            return buttonConfig;
        } // End Helper_GenerateButtonXConfig()

    } // End class

} // End namespace
