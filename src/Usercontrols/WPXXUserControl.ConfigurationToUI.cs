/*
 * Copies configuration read back from a wallpanel into this control's UI. Button and encoder
 * settings arrive as command strings, which are matched against known phrases and parsed into
 * zone, input or preset numbers. Each result becomes a menu header, which is found in a menu up to
 * three levels deep and passed to MenuItemClicked, so the normal click handler sets the selection.
 * Version data fills text elements and is also written into the shared gZoneX_WallpanelY lookup
 * object. Bluetooth remote settings come as newline-separated KEY=value text that sets toggles,
 * text boxes, an up/down control and radio buttons.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BRINOBEX_Control_Software.Helpers;
using System.IO.Ports;
using Newtonsoft.Json.Linq;
using PelteNia.DialogBoxes;
using PelteNia.Repository;
using PelteNia.Helpers;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Usercontrols
{
    /// <summary>
    /// Interaction logic for WPXXUserControl.xaml
    /// </summary>
    public partial class WPXXUserControl : UserControl
    {
        /// <summary>
        /// Tests the short serial number against pairs of two-letter codes, one pair per product
        /// image, with branches checked top to bottom so the first matching pair wins. Within a
        /// pair, the first code loads the "_W" picture and the second the "_B" picture into that
        /// pair's Image control. For example, "EH" loads WP4R_AU_W into Image_WP4R_AU, and "FP"
        /// loads WP4R_AU_B into the same control. A serial matching no pair leaves every image
        /// unchanged. Only the one Image control tied to the matched pair is touched.
        /// </summary>
        public bool Helper_ShowCorrectWallpanelImageBasedOnSerialNumber()
        {
            if (this.wallpanel_serialNumberShort.Contains("EH")
                || this.wallpanel_serialNumberShort.Contains("FP"))
            {
                // The outer test already proved one of the pair is present, so a serial without
                // the first code must hold the second, and the else branch loads the "_B" image.
                if (this.wallpanel_serialNumberShort.Contains("EH"))
                    this.Image_WP4R_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4R_AU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4R_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4R_AU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("EJ")
                     || this.wallpanel_serialNumberShort.Contains("FN"))
            {
                if (this.wallpanel_serialNumberShort.Contains("EJ"))
                    this.Image_WP10_AU.Source = new BitmapImage(new Uri(@"../Resources/WP10_AU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP10_AU.Source = new BitmapImage(new Uri(@"../Resources/WP10_AU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("FM")
                || this.wallpanel_serialNumberShort.Contains("FQ"))
            {
                if (this.wallpanel_serialNumberShort.Contains("FM"))
                    this.Image_WPVOL_AU.Source = new BitmapImage(new Uri(@"../Resources/WPVOL_AU_W_Configure.png.png", UriKind.Relative));
                else
                    this.Image_WPVOL_AU.Source = new BitmapImage(new Uri(@"../Resources/WPVOL_AU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("EW")
                || this.wallpanel_serialNumberShort.Contains("FR"))
            {
                if (this.wallpanel_serialNumberShort.Contains("EW"))
                    this.Image_WPBT_AU.Source = new BitmapImage(new Uri(@"../Resources/WPBT-AU_W.png", UriKind.Relative));

                else
                    this.Image_WPBT_AU.Source = new BitmapImage(new Uri(@"../Resources/WPBT_AU_B.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("GT")
                || this.wallpanel_serialNumberShort.Contains("GU"))
            {
                if (this.wallpanel_serialNumberShort.Contains("GT"))
                    this.Image_WP4S_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4S_AU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4S_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4S_AU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("GR")
                || this.wallpanel_serialNumberShort.Contains("GS"))
            {
                if (this.wallpanel_serialNumberShort.Contains("GR"))
                    this.Image_WP4S_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4S_EU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4S_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4S_EU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("HB")
                || this.wallpanel_serialNumberShort.Contains("HC"))
            {
                if (this.wallpanel_serialNumberShort.Contains("HB"))
                    this.Image_WP4M_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4M_AU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4M_AU.Source = new BitmapImage(new Uri(@"../Resources/WP4M_AU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("HD")
                || this.wallpanel_serialNumberShort.Contains("HE"))
            {
                if (this.wallpanel_serialNumberShort.Contains("HD"))
                    this.Image_WP4M_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4M_EU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4M_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4M_EU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("GJ")
                || this.wallpanel_serialNumberShort.Contains("GH"))
            {
                if (this.wallpanel_serialNumberShort.Contains("GJ"))
                    this.Image_WP4R_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4R_EU_W_Configure.png", UriKind.Relative));

                else
                    this.Image_WP4R_EU.Source = new BitmapImage(new Uri(@"../Resources/WP4R_EU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("GL")
                || this.wallpanel_serialNumberShort.Contains("GK"))
            {
                if (this.wallpanel_serialNumberShort.Contains("GL"))
                    this.Image_WPVOL_EU.Source = new BitmapImage(new Uri(@"../Resources/WPVOL_EU_W_Configure.png", UriKind.Relative));
                else
                    this.Image_WPVOL_EU.Source = new BitmapImage(new Uri(@"../Resources/WPVOL_EU_B_Configure.png", UriKind.Relative));
            }
            else if (this.wallpanel_serialNumberShort.Contains("GN")
                || this.wallpanel_serialNumberShort.Contains("GM"))
            {
                if (this.wallpanel_serialNumberShort.Contains("GN"))
                    this.Image_WPBT_EU.Source = new BitmapImage(new Uri(@"../Resources/WPBT_EU_W.png", UriKind.Relative));

                else
                    this.Image_WPBT_EU.Source = new BitmapImage(new Uri(@"../Resources/WPBT_EU_B.png", UriKind.Relative));
            }
            // Returns true whether or not any code matched, so callers cannot tell from the result
            // that an image was set.
            return true;

        }
        /// <summary>
        /// Searches the menu one level at a time: all top-level items first, then their children,
        /// then their grandchildren. A top-level header therefore wins over a deeper item with the
        /// same text. Headers are compared as whole strings after lowercasing both sides, so
        /// "Trigger EVAC tone" matches a header of "trigger evac tone", but "input 1" does not
        /// match "input 12". The first match is passed to MenuItemClicked with null event args, and
        /// the method returns true. Every entry at the searched levels must be a MenuItem, because
        /// each foreach casts its entries to that type.
        /// </summary>
        public bool Helper_FindAndExecuteMenuItem(ref Menu ref_menu, string searchString)
        {
            bool bElementFound = false;

            //First level of searching
            foreach (MenuItem child in ref_menu.Items)
            {
                if (child.Header.ToString().ToLower() == searchString.ToLower())
                {
                    // Calling the click handler directly makes it run the same selection logic
                    // that a user click would.
                    MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                    bElementFound = true;
                    return bElementFound;
                }
            }

            //Second level into the submenu items
            if (!bElementFound)
            {
                // Reaching this loop means no top-level header matched, because any match returns
                // at once.
                foreach (MenuItem item in ref_menu.Items)
                {
                    foreach (MenuItem child in item.Items)
                    {
                        if (child.Header.ToString().ToLower() == searchString.ToLower())
                        {
                            MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                            bElementFound = true;
                            return bElementFound;
                        }
                    }
                }
            }

            //Third level into the submenu items
            if (!bElementFound)
            {
                // This is the deepest level searched; an item nested below grandchildren is never
                // found, and the method returns false.
                foreach (MenuItem topItem in ref_menu.Items)
                {
                    foreach (MenuItem item in topItem.Items)
                    {
                        foreach (MenuItem child in item.Items)
                        {
                            if (child.Header.ToString().ToLower() == searchString.ToLower())
                            {
                                MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                                bElementFound = true;
                                return bElementFound;
                            }
                        }
                    }
                }
            }

            // Reached only when no item in the three levels matched; callers mostly ignore this
            // false and carry on.
            return bElementFound;
        }
        /// <summary>
        /// Uses the same three-level, case-insensitive header search, but a header match is clicked
        /// only when its Tag, cast to MenuItemData, has a Tag string exactly equal to the tag
        /// argument. This comparison is case-sensitive. It lets two items with the same caption be
        /// told apart, such as a task and a group that share a name. A header match with a
        /// different tag does not end the search; it goes on through the remaining items and deeper
        /// levels. Every item whose header matches must carry a MenuItemData in its Tag, or the
        /// cast or member access throws.
        /// </summary>
        public bool Helper_FindAndExecuteMenuItemFromTag(ref Menu ref_menu, string searchString, string tag)
        {
            bool bElementFound = false;

            //First level of searching
            foreach (MenuItem child in ref_menu.Items)
            {
                if (child.Header.ToString().ToLower() == searchString.ToLower())
                {
                    // A null Tag casts to null, and reading its Tag on the next line then throws.
                    // The wallpanel-execute caller catches that and selects "disabled".
                    MenuItemData menuItemData = (MenuItemData)child.Tag;
                    if (menuItemData.Tag == tag)
                    {
                        MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                        bElementFound = true;
                        return bElementFound;
                    }
                }
            }

            //Second level into the submenu items
            if (!bElementFound)
            {
                foreach (MenuItem item in ref_menu.Items)
                {
                    foreach (MenuItem child in item.Items)
                    {
                        if (child.Header.ToString().ToLower() == searchString.ToLower())
                        {
                            MenuItemData menuItemData = (MenuItemData)child.Tag;
                            if (menuItemData.Tag == tag)
                            {
                                MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                                bElementFound = true;
                                return bElementFound;
                            }
                        }
                    }
                }
            }

            //Third level into the submenu items
            if (!bElementFound)
            {
                foreach (MenuItem topItem in ref_menu.Items)
                {
                    foreach (MenuItem item in topItem.Items)
                    {
                        foreach (MenuItem child in item.Items)
                        {
                            if (child.Header.ToString().ToLower() == searchString.ToLower())
                            {
                                if (((MenuItemData)child.Tag).Tag == tag)
                                {
                                    MenuItemClicked(child, null);  //Simulate click on the menuitem to make it selected
                                    bElementFound = true;
                                    return bElementFound;
                                }
                            }
                        }
                    }
                }
            }

            return bElementFound;
        }

        /// <summary>
        /// Only Command[0] is looked at. It is tested against an ordered else-if chain of phrases,
        /// and the first matching branch decides which menu item is clicked. The order matters: the
        /// mute-toggle test needs both "mute true" and "mute false", so it runs before the
        /// single-phrase tests. Returns false only when a zone, input or preset number fails to
        /// parse. Otherwise it returns true, even if the built header matched no menu item and
        /// nothing was selected. Commands that match no branch select the "disabled" item.
        /// </summary>
        public bool Helper_Button_ReadAndWriteConfigurationToUI(Config_Button config_Button, ref Menu ref_menu)
        {
            int position = 0;

            // The || short-circuits, so Command[0] is never read when the list is empty.
            if (config_Button.Btn.Used == false || config_Button.Btn.Command.Count == 0)
            {
                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
            }
            else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false"))
            {
                // The zone is the single character right after "mixout" (offset 6 from its start).
                // The input is the two characters at offsets 9 and 10, trimmed so a one-digit
                // input followed by a space reads as that digit. For example, zone "2" with input
                // "12" gives zone 2 and input 12, which takes the local-input branch below. The
                // zone is passed to Helper_GetAlphabetFormat as zone - 1, so zone 2 is passed as
                // 1. Substring throws if the command ends before these offsets, and this method
                // does not catch it.
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
                string inputStr = config_Button.Btn.Command[0].ToString().Substring(position, 2);

                int zone = -1;
                int input = -1;
                if (!int.TryParse(zoneStr, out zone) || !int.TryParse(inputStr.Trim(), out input))
                {
                    return false;
                }

                // Inputs 0 to 9 are named by number in the header; anything larger uses the single
                // local-input item.
                if (input > 9)
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "enable/disable zone " + Helper_GetAlphabetFormat(zone - 1) + " local input");  //> 9 means Local Input i.e. A1/../AX/B1/../BX
                }
                else
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "enable/disable zone " + Helper_GetAlphabetFormat(zone - 1) + " input " + input.ToString());
                }
            }
            else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("source true"))
            {
                // Parses zone and input at the same offsets as the mute branch. The header here
                // always names the input by number, with no local-input case, so input 12 produces
                // "... input 12 select".
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
                string inputStr = config_Button.Btn.Command[0].ToString().Substring(position, 2);

                int zone = -1;
                int input = -1;
                if (!int.TryParse(zoneStr, out zone) || !int.TryParse(inputStr.Trim(), out input))
                {
                    return false;
                }

                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "zone " + Helper_GetAlphabetFormat(zone - 1) + " input " + input.ToString() + " select");
            }
            else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("vol up"))
            {
                // Uses the same offsets as above; the header differs from the mute branch only in
                // its "volume up" prefix.
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
                string inputStr = config_Button.Btn.Command[0].ToString().Substring(position, 2);

                int zone = -1;
                int input = -1;
                if (!int.TryParse(zoneStr, out zone) || !int.TryParse(inputStr.Trim(), out input))
                {
                    return false;
                }

                if (input > 9)
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + Helper_GetAlphabetFormat(zone - 1) + " local input");  //> 9 means Local Input i.e. A1/../AX/B1/../BX
                }
                else
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + Helper_GetAlphabetFormat(zone - 1) + " input " + input.ToString());
                }
            }
            else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("vol down"))
            {
                // Uses the same parsing as volume up. It is reached only when "vol up" was absent,
                // because that branch is tested first.
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
                String zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);
                position = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
                String inputStr = config_Button.Btn.Command[0].ToString().Substring(position, 2);

                int zone = -1;
                int input = -1;
                if (!int.TryParse(zoneStr, out zone) || !int.TryParse(inputStr.Trim(), out input))
                {
                    return false;
                }

                if (input > 9)
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + Helper_GetAlphabetFormat(zone - 1) + " local input");  //> 9 means Local Input i.e. A1/../AX/B1/../BX
                }
                else
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + Helper_GetAlphabetFormat(zone - 1) + " input " + input.ToString());
                }
            }
            else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("vol up"))
            {
                // The zone is the one character after the first "out" in the command. For example,
                // in "set active out3 vol up" that character is '3', which gives "volume up zone "
                // + Helper_GetAlphabetFormat(2) + " master".
                position = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);

                int zone = -1;
                if (!int.TryParse(zoneStr, out zone))
                {
                    return false;
                }
                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + Helper_GetAlphabetFormat(zone - 1) + " master");
            }
            else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("vol down "))
            {
                // This test looks for "vol down" followed by a space. Otherwise it mirrors the
                // volume-up master branch.
                position = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);

                int zone = -1;
                if (!int.TryParse(zoneStr, out zone))
                {
                    return false;
                }

                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + Helper_GetAlphabetFormat(zone - 1) + " master");
            }
            else if (config_Button.Btn.Command[0].Contains("set device preset recall"))
            {
                int preset = -1;

                // Preset 10 is tested first because the general path reads only one digit after
                // "recall ", which would turn "10" into 1.
                if (config_Button.Btn.Command[0].Contains("set device preset recall 10"))
                {
                    preset = 10; //This number is special in that == global preset 0
                }
                else
                {
                    // Skips the seven characters of "recall " to reach the digit. For example,
                    // "set device preset recall 3" gives preset 3 and the header "recall global
                    // preset 3".
                    position = config_Button.Btn.Command[0].ToString().IndexOf("recall") + 7;
                    string presetStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);

                    if (!int.TryParse(presetStr, out preset))
                    {
                        return false;
                    }
                }
                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "recall global preset " + preset.ToString());
            }
            else if (config_Button.Btn.Command[0].Contains("set device contacts"))
            {
                // Keywords are checked in lowercase and in a fixed order (evac, intruder, alert,
                // bell, chime), so the first one present wins. The mixed-case headers still match
                // because the search lowercases both sides. A contacts command with none of these
                // words selects nothing and still returns true.
                if (config_Button.Btn.Command[0].ToLower().Contains("evac"))
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger EVAC tone");
                }
                else if (config_Button.Btn.Command[0].ToLower().Contains("intruder"))
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger INTRUDER tone");
                }
                else if (config_Button.Btn.Command[0].ToLower().Contains("alert"))
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger ALERT tone");
                }
                else if (config_Button.Btn.Command[0].ToLower().Contains("bell"))
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger BELL tone");
                }
                else if (config_Button.Btn.Command[0].ToLower().Contains("chime"))
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger CHIME tone");
                }
            }
            else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false"))
            {
                // Parses the zone as the volume master branches do. This branch is tested after
                // them, so a command that also contains "vol up" or "vol down" never reaches it.
                position = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
                string zoneStr = config_Button.Btn.Command[0].ToString().Substring(position, 1);

                int zone = -1;
                if (!int.TryParse(zoneStr, out zone))
                {
                    return false;
                }

                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "mute zone " + Helper_GetAlphabetFormat(zone - 1) + " master");
            }
            else if (config_Button.Btn.Command[0].Contains("XXX") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false"))
            {
            }
            else if (config_Button.Btn.Command[0].Contains("cmd=play"))
            {
                //Find the combobox select filename to play and update the value in the combobox
                File_Properties selectedFile = new File_Properties();
                // The display name drops every ".wav" in the file name, while the path keeps it.
                // For example, "doorbell.wav" gives the name "doorbell" and the path
                // "doorbell.wav".
                selectedFile.filename = config_Button.Btn.Filename.Replace(".wav", "").ToString();
                selectedFile.filepath = config_Button.Btn.Filename.ToString();

                //Also need the zone information of the custom file message, and insert it into the tag. This will then 
                //be used to construct the AIA command that plays the selected file on the selected zone.
                Grid parentGrid = Helper_ViewController.FindLogicalParent<Grid>(ref_menu);  //Get the controltemplate
                // The menu must sit inside a Grid whose first child is the ComboBox and whose Tag
                // is set. The "as" cast yields null if that first child is not a ComboBox.
                ComboBox combobox = parentGrid.Children[0] as ComboBox;
                string hyperlinkComboboxTemplateValue = parentGrid.Tag.ToString();

                // The combobox Tag is set before the browse callback and the output-selector
                // update, which both receive this same combobox. Its Command is built from the
                // button's zones and file name.
                combobox.Tag = new MenuItemData { Tag = "mgzzzzzzzz", Command = this.helper_AccCmdBldr.Helper_GetCommand_CustomMessage(config_Button.Btn.Zones, 0, 0, config_Button.Btn.Filename.ToString()) };
                this.MenuItem_browseFile_CallbackHandler(selectedFile, hyperlinkComboboxTemplateValue, combobox);

                // Sets the sibling output selector from the button's saved zones, so the chosen
                // file and its zones appear together.
                this.Helper_SetOutputSelectorValueFromSiblingControl(combobox, config_Button.Btn.Zones);
            }
            else if (config_Button.Btn.Command[0].Contains("wallpanel execute"))
            {
                //In this section trying to locate and then simulate a menu click on an activity or scene etc in order to write the correct
                //configuration into the UI

                string commandStr = config_Button.Btn.Command[0];
                // The name of a task or group is taken from the command text. Its extension picks
                // the tag that tells the two kinds apart in the menu.
                string tag = string.Empty;
                Regex regex_sendCmd = new Regex("SEND_CMD");
                Regex regex_quote = new Regex("\"");


                try
                {
                    // The first split keeps the text between the first and second "SEND_CMD". A
                    // command with no "SEND_CMD" yields one piece, so sectionsA[1] throws and the
                    // catch selects "disabled". The second split cuts at every double quote.
                    string[] sectionsA = regex_sendCmd.Split(commandStr);
                    string[] sectionsB = regex_quote.Split(sectionsA[1]);

                    // Seven pieces means exactly six quote characters, and piece 3 is the text
                    // between the third and fourth quote. For example, ` "a" "Lights.tsk" "b"`
                    // splits into " ", "a", " ", "Lights.tsk", " ", "b" and "", so the name is
                    // "Lights" with tag "rt".
                    if (sectionsB.Length == 7 && (sectionsB[3].Contains(".tsk") | sectionsB[3].Contains(".grp")))
                    {
                        if (sectionsB[3].Contains(".tsk"))
                        {
                            tag = "rt";

                            commandStr = sectionsB[3].Replace(".tsk", "");
                        }

                        // This check runs after the ".tsk" check rather than instead of it, so a
                        // name containing both extensions ends up with tag "rg" and only ".grp"
                        // removed.
                        if (sectionsB[3].Contains(".grp"))
                        {
                            tag = "rg";

                            commandStr = sectionsB[3].Replace(".grp", "");
                        }

                        // The menu header must equal the bare name, and the tag must match too. A
                        // name with no matching item leaves the button set to "disabled".
                        if (this.Helper_FindAndExecuteMenuItemFromTag(ref ref_menu, commandStr, tag) == false) //Violator - need to disable button
                        {
                            this.Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled"); //Violator - need to disable button
                        }
                    }
                    else
                    {
                        // Throwing here sends a badly shaped command through the same catch, so it
                        // is also marked "disabled".
                        throw new Exception("Task Parsing Failure");
                    }
                }
                catch
                {
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");  //Violator found, markedit as such
                }
            }
            else
            {
                // Any command not recognised by the chain above selects "disabled", so the UI
                // never shows a stale selection for it.
                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");  //Violator found, markedit as such
            }

            return true;
        }

        //Encoder controls
        public bool Helper_Encoder_ReadAndWriteConfigurationToUI(Config_Encoder config_Encoder, ref Menu ref_menu)
        {
            //See if encoder is used, disable it if it isnt
            if (config_Encoder.Encoder.Used == false)
            {
                // An unused encoder selects "disabled". For a used encoder only CommandLeft is
                // read, and if neither pattern below matches, the menu is left unchanged. The two
                // tests are separate ifs, but a command containing "set active mixout" never
                // contains "set active out", so at most one of them runs.
                this.Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
            }
            else
            {
                //Try to find the zone and input numbers
                if (config_Encoder.Encoder.CommandLeft.Contains("set active out") && config_Encoder.Encoder.CommandLeft.Contains("vol down"))
                {
                    // The zone is the character after the first "out". For example, "set active
                    // out2 vol down" gives zone 2 and the header "volume and mute zone " +
                    // Helper_GetAlphabetFormat(1) + " master".
                    int position = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("out") + 3;
                    string zoneStr = config_Encoder.Encoder.CommandLeft.Substring(position, 1);

                    int zone = -1;
                    if (!int.TryParse(zoneStr, out zone))
                    {
                        return false;
                    }
                    this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + Helper_GetAlphabetFormat(zone - 1) + " master");

                }
                if (config_Encoder.Encoder.CommandLeft.Contains("set active mixout") && config_Encoder.Encoder.CommandLeft.Contains("vol down"))
                {
                    // Here the first "out" is the one inside "mixout", so the zone is the
                    // character after "mixout". The input is the two characters after the first
                    // "in" in the command. They are not trimmed, but int.TryParse with its default
                    // style accepts a trailing space. Inputs above 9 use the local-input header.
                    int position = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("out") + 3;
                    string zoneStr = config_Encoder.Encoder.CommandLeft.Substring(position, 1);
                    position = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("in") + 2;
                    string inputStr = config_Encoder.Encoder.CommandLeft.Substring(position, 2);

                    int zone = -1;
                    int input = -1;
                    if (!int.TryParse(zoneStr, out zone) || !int.TryParse(inputStr, out input))
                    {
                        return false;
                    }

                    if (input > 9)
                    {
                        this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + Helper_GetAlphabetFormat(zone - 1) + " local input");  //> 9 means Local Input i.e. A1/../AX/B1/../BX

                    }
                    else
                    {
                        this.Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + Helper_GetAlphabetFormat(zone - 1) + " input " + input.ToString());
                    }
                }
            }
            // Returns true even when neither pattern matched, so only a number that fails to parse
            // yields false.
            return true;
        }
        public bool Helper_Version_ReadAndWriteConfigurationToUI(Config_Version config_Version)
        {
            // The device name is written to the textbox before Handle_UpdateDeviceNameButton is
            // called, so that call receives the name just read back.
            this.textbox_controlX_device_name.Text = config_Version.DeviceName;
            this.TextBlock_controlX_Serial.Text = config_Version.SerialNumber;
            this.TextBlock_controlX_Model.Text = config_Version.ModelName;
            this.TextBlock_controlX_Boot.Text = config_Version.Bootloader;
            this.TextBlock_controlX_App.Text = config_Version.AppVersion;

            this.Handle_UpdateDeviceNameButton(this.Wallpanel_Index, this.textbox_controlX_device_name.Text);

            // Stores the config version number on this control and copies serial, model, boot and
            // app into the shared wallpanel object, so later code reading that object sees the
            // read-back values.
            this.configVersionNumber = config_Version.ConfigVersionNumber;
            //Wallpanel lookup object01 - writeback configuration back to the ZX object for later usage
            this.gZoneX_WallpanelY.properties.serial = config_Version.SerialNumber;
            this.gZoneX_WallpanelY.properties.model = config_Version.ModelName;
            this.gZoneX_WallpanelY.properties.boot = config_Version.Bootloader;
            this.gZoneX_WallpanelY.properties.app = config_Version.AppVersion;

            //Update this to make sure we have the right wallpanel object lookup
            WallpanelZoneXEnum wallpanelZoneXEnum = WallpanelZoneXEnum.A1;
            // The index is uppercased, so "b3" maps to B3. An unrecognised or empty index leaves
            // the initial value A1, and A1 is written to the wallpanel object.
            switch (config_Version.WallpanelIndex.ToUpper())
            {
                case "A1": wallpanelZoneXEnum = WallpanelZoneXEnum.A1; break;
                case "A2": wallpanelZoneXEnum = WallpanelZoneXEnum.A2; break;
                case "A3": wallpanelZoneXEnum = WallpanelZoneXEnum.A3; break;
                case "A4": wallpanelZoneXEnum = WallpanelZoneXEnum.A4; break;
                case "B1": wallpanelZoneXEnum = WallpanelZoneXEnum.B1; break;
                case "B2": wallpanelZoneXEnum = WallpanelZoneXEnum.B2; break;
                case "B3": wallpanelZoneXEnum = WallpanelZoneXEnum.B3; break;
                case "B4": wallpanelZoneXEnum = WallpanelZoneXEnum.B4; break;
                case "C1": wallpanelZoneXEnum = WallpanelZoneXEnum.C1; break;
                case "C2": wallpanelZoneXEnum = WallpanelZoneXEnum.C2; break;
                case "C3": wallpanelZoneXEnum = WallpanelZoneXEnum.C3; break;
                case "C4": wallpanelZoneXEnum = WallpanelZoneXEnum.C4; break;
                case "D1": wallpanelZoneXEnum = WallpanelZoneXEnum.D1; break;
                case "D2": wallpanelZoneXEnum = WallpanelZoneXEnum.D2; break;
                case "D3": wallpanelZoneXEnum = WallpanelZoneXEnum.D3; break;
                case "D4": wallpanelZoneXEnum = WallpanelZoneXEnum.D4; break;
                default:
                    break;
            }
            this.gZoneX_WallpanelY.properties.wallpanelZoneXEnum = wallpanelZoneXEnum;
            return true;
        }

        //Remote Control methods
        public bool Helper_Remote_ReadBackWPBTConfigAndPopulateUI(String configString)
        {
            // Each line is trimmed, which also strips the '\r' of CRLF line ends. Any line
            // containing '#' anywhere is skipped. The other lines are checked against the keys in
            // the order written, and the first key found anywhere in the line wins. Blank lines,
            // including one after a final newline, fall through to the unknown-command log.
            // Returns true only if every line was handled without an exception.
            bool result = false;
            string readback = "";

            String[] lines = configString.Split('\n');
            if (lines == null)
            {
                return false;
            }

            try
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = lines[i].Trim();
                    if (lines[i].Contains("#"))
                    {
                        //Skip this line since its a comment line
                        continue;
                    }
                    if (lines[i].Contains("CONFIG_VERSION="))
                    {
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));
                    }
                    else if (lines[i].Contains("BT_NAME="))
                    {
                        // Keeps the text between the first double quote and the last character,
                        // which is taken to be the closing quote. For example, `BT_NAME="Kitchen"`
                        // has length 17 and its first quote at index 8, so Substring(9, 7) gives
                        // "Kitchen".
                        readback = lines[i].Substring(lines[i].IndexOf("\"") + 1, lines[i].Length - (lines[i].IndexOf("\"") + 2)); //This will give the value inside the double quote
                        textbox_bluetoothName.Text = readback;
                    }
                    else if (lines[i].Contains("PIN_ENABLED=")) //checkbox
                    {
                        // Takes everything after the first '=' to the end of the line. For
                        // example, "PIN_ENABLED=true" has its '=' at index 11 and length 16,
                        // giving Substring(12, 4) = "true".
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));
                        // Any value other than "true" in any case, including an empty value,
                        // unchecks the toggle.
                        if (readback.ToUpper() == "TRUE")
                        {
                            toggle_requirePIN.IsChecked = true;
                        }
                        else
                        {
                            toggle_requirePIN.IsChecked = false;
                        }
                    }
                    else if (lines[i].Contains("PHONE_ENABLED=")) //checkbox
                    {
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));
                        if (readback.ToUpper() == "TRUE")
                        {
                            toggle_supportPhoneCalling.IsChecked = true;
                        }
                        else
                        {
                            toggle_supportPhoneCalling.IsChecked = false;
                        }
                    }
                    else if (lines[i].Contains("PIN="))
                    {
                        // A PIN that parses as a number is shown exactly as read. For example,
                        // "0123" keeps its leading zero, while "12a4" is shown as "0".
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));

                        double value = 0;
                        if (!double.TryParse(readback, out value))
                        {
                            readback = "0";
                        }
                        textbox_bluetoothPIN.Text = readback;
                    }
                    else if (lines[i].Contains("PAIRING_TIMEOUT_ENABLED="))
                    {
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));

                        if (readback.ToUpper() == "TRUE")
                        {
                            toggle_pairingMode.IsChecked = true;
                        }
                        else
                        {
                            toggle_pairingMode.IsChecked = false;
                        }
                    }
                    else if (lines[i].Contains("TIMEOUT_PERIOD="))
                    {
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));

                        int value = 0;

                        // A timeout that does not parse as an integer leaves the up/down control
                        // at its current value.
                        if (int.TryParse(readback, out value))
                        {
                            this.upDown_TimeoutPeriod.Value = value;
                        }
                    }
                    else if (lines[i].Contains("PAIRING_MODE="))
                    {
                        readback = lines[i].Substring(lines[i].IndexOf("=") + 1, lines[i].Length - (lines[i].IndexOf("=") + 1));

                        // Only an exact, lowercase "f" picks always-forget; any other value,
                        // including "F", selects remember-devices.
                        if (readback == "f")
                        {
                            this.radioButton_mode_alwaysforget.IsChecked = true;
                        }
                        else
                        {
                            this.radioButton_mode_rememberdevices.IsChecked = true;
                        }
                    }
                    else
                    {
                        // Unknown keys are only logged, so they do not fail the readback.
                        Console.WriteLine("Unknown command, command is: " + lines[i]);
                    }
                }
                result = true;
            }
            catch (Exception exception)
            {
                // An exception stops processing partway, and settings applied from earlier lines
                // stay in the UI. The alert shows the exception message, and the method returns
                // false.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed writing bluetooth configuration, error is:" + exception.Message, "Error", PromptAlertWindowButtonEnum.OK);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Enables the PIN box only while the require-PIN toggle is checked, and the timeout
        /// control only while pairing-timeout is checked. IsChecked is nullable, so an
        /// indeterminate toggle counts as unchecked and disables its control.
        /// </summary>
        private void Helper_WPBT_UpdateUIElement()
        {
            // Comparing with == true is needed because IsChecked is a bool?, and a null value must
            // disable the PIN box.
            if (this.toggle_requirePIN.IsChecked == true)
            {
                this.textbox_bluetoothPIN.IsEnabled = true;
            }
            else
            {
                this.textbox_bluetoothPIN.IsEnabled = false;
            }

            if (this.toggle_pairingMode.IsChecked == true)
            {
                this.upDown_TimeoutPeriod.IsEnabled = true;
            }
            else
            {
                this.upDown_TimeoutPeriod.IsEnabled = false;
            }
        }
    }
}
