/*
 * Lets the user pick a discovered wallpanel and binds it to one zone slot of the active repo held
 * by the main window. The parent sets wallpanelZoneXEnum and wallpanelModel, then calls
 * UpdateFormValues. That call titles the window, refills the repo's discovered-wallpanel list for
 * the model and builds one selectable row per entry. Picking a row writes part of that panel's
 * serial into the matching zone's slaveFolderName and closes the window. The repo list is shared
 * state: discovery clears and refills it, and the rows and the selection handler read it by index.
 */
#nullable disable
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static PelteNia.Repository.RepoConfig;
using PelteNia.Usercontrols;
using PelteNia.DialogBoxes;

namespace PelteNia

{
    /// <summary>
    /// Interaction logic for WallpanelsConnectWindow.xaml
    /// </summary>
    public partial class WallpanelsConnectWindow : Window
	{
		/// <summary>
		/// Instance of the empty nested UserDataContext class, set as DataContext in the
		/// constructor, so XAML bindings here have no properties of it to resolve against.
		/// </summary>
		private UserDataContext userDataContext;
		/// <summary>
		/// -1 for non-selectable, 0-4 for discovered device's index selected by the user.
		/// </summary>
		public int selectedDiscoveredWallpanelIndex = -1;

		/// <summary>
		/// The wallpanel zone ID being connected to. Set by parent window.
		/// </summary>
		public WallpanelZoneXEnum wallpanelZoneXEnum = WallpanelZoneXEnum.ZZ;

		/// <summary>
		/// The user selected wallpanel type.
		/// </summary>
		public Repository.RemoteControlEnumType wallpanelModel = Repository.RemoteControlEnumType.WP10;

		/// <summary>
		/// Only builds the UI and data context. The public fields below must be set and
		/// UpdateFormValues called by the parent before the list shows any rows.
		/// </summary>
		public WallpanelsConnectWindow()
		{
			InitializeComponent();
			userDataContext = new UserDataContext();
			DataContext = userDataContext;
		}

		/// <summary>
		/// WPF event callback for complete window load.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
        {
			
		}

		/// <summary>
		/// Sets the window title, runs the discovery and fills the list.
		/// </summary>
		public void UpdateFormValues()
		{
			// The title prefix gets a zone and panel suffix. ZZ, the field's default, and any
			// other unlisted value fall through to the Unknown text.
			string tmpStr = "Wallpanels Discovery - ";
			switch (wallpanelZoneXEnum)
			{
				case WallpanelZoneXEnum.A1: tmpStr += "Zone A Wallpanel 1"; break;
				case WallpanelZoneXEnum.A2: tmpStr += "Zone A Wallpanel 2"; break;
				case WallpanelZoneXEnum.A3: tmpStr += "Zone A Wallpanel 3"; break;
				case WallpanelZoneXEnum.A4: tmpStr += "Zone A Wallpanel 4"; break;
				case WallpanelZoneXEnum.B1: tmpStr += "Zone B Wallpanel 1"; break;
				case WallpanelZoneXEnum.B2: tmpStr += "Zone B Wallpanel 2"; break;
				case WallpanelZoneXEnum.B3: tmpStr += "Zone B Wallpanel 3"; break;
				case WallpanelZoneXEnum.B4: tmpStr += "Zone B Wallpanel 4"; break;
				case WallpanelZoneXEnum.C1: tmpStr += "Zone C Wallpanel 1"; break;
				case WallpanelZoneXEnum.C2: tmpStr += "Zone C Wallpanel 2"; break;
				case WallpanelZoneXEnum.C3: tmpStr += "Zone C Wallpanel 3"; break;
				case WallpanelZoneXEnum.C4: tmpStr += "Zone C Wallpanel 4"; break;
				case WallpanelZoneXEnum.D1: tmpStr += "Zone D Wallpanel 1"; break;
				case WallpanelZoneXEnum.D2: tmpStr += "Zone D Wallpanel 2"; break;
				case WallpanelZoneXEnum.D3: tmpStr += "Zone D Wallpanel 3"; break;
				case WallpanelZoneXEnum.D4: tmpStr += "Zone D Wallpanel 4"; break;
				default: tmpStr += "Unknown Zone and Wallpanel Port"; break;
			}

			label_Title.Content = tmpStr;

			// Discovery must run before populating, because the rows are built from the repo list
			// that discovery clears and refills. The discovery result is ignored here, unlike in
			// the refresh button handler.
			Helper_DiscoverWallpanels();
			Helper_PopulateListFromRepo();

		}

		/// <summary>
		/// UI - Save button callback.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Save_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// UI - Top banner drag callback.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Only a left press starts a window drag; other buttons are ignored.
			if (e.ChangedButton == MouseButton.Left)
				DragMove();
		}

		/// <summary>
		/// UI - Close button callback.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Button_Exit_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// UI - Refresh button callback. Runs the discovery again and refills the list.
		/// </summary>
		private void button_RefreshList_Click(object sender, RoutedEventArgs e)
		{
			// A false result comes only from an exception inside discovery. A model with no
			// entries still returns true, so the list is rebuilt empty and no alert is shown.
			if (!Helper_DiscoverWallpanels())
			{
				MainWindowHelper.Helper_Popup_ShowAlertMessage("No wallpanel discovered. Please check the connection and try again.", "Not found", PromptAlertWindowButtonEnum.Continue);

				return;
			}

			Helper_PopulateListFromRepo();
		}

		/// <summary>
		/// Fills the list with the discovered wallpanels of the active repo.
		/// </summary>
		private void Helper_PopulateListFromRepo()
        {
			// Clear UI
			stackPanel_DiscoveredWallpanels.Children.Clear();

			// The repo list is re-read through the main window on each pass. Each row is tied to
			// its list position i, so rows and entries match only until discovery next clears the
			// list.
			for (int i = 0; i < (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Count; i++)
			{
				WallpanelDiscoveredUserControl wp_uc = new WallpanelDiscoveredUserControl();
				wp_uc.wallpanelX_Properties = (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels[i];
				// All rows share one handler, so the row's position travels in the button's Tag as
				// a string. For example, the third row gets "2", which Button_Select_Click parses
				// back to an index.
				wp_uc.button_Select.Click += new RoutedEventHandler(Button_Select_Click);

                wp_uc.button_Select.Tag = i.ToString();
				// Called after wallpanelX_Properties is assigned, so the row's refresh runs with
				// its entry in place.
				wp_uc.UpdateFormValues();
				stackPanel_DiscoveredWallpanels.Children.Add(wp_uc);

            }
        }

		/// <summary>
		/// UI - Select button callback of a discovered wallpanel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Button_Select_Click(object sender, RoutedEventArgs e)
        {
			MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

			Button btn = sender as Button;
			int wallpanelListIndex = 0;

			// A Tag that does not parse leaves the selection unchanged and the window open.
			if (int.TryParse(btn.Tag.ToString(), out wallpanelListIndex))
            {
				Console.WriteLine("Selected WP " + wallpanelListIndex);
                selectedDiscoveredWallpanelIndex = wallpanelListIndex;

                /* Update repo reference */
                switch (wallpanelZoneXEnum)
                {
					// Each case stores Substring(8, 8) of the chosen serial, the eight characters
					// at positions 8 to 15. That is the whole tail of a 16-character serial; a
					// shorter serial makes Substring throw. ZZ and other unlisted zones change
					// nothing, but the window still closes below.
					case WallpanelZoneXEnum.A1: mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel1.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.A2: mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel2.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.A3: mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel3.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.A4: mainWindow.ActiveRepo.Zones_Wallpanels.zoneA_wallpanel4.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.B1: mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel1.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.B2: mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel2.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.B3: mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel3.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.B4: mainWindow.ActiveRepo.Zones_Wallpanels.zoneB_wallpanel4.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.C1: mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel1.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.C2: mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel2.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.C3: mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel3.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.C4: mainWindow.ActiveRepo.Zones_Wallpanels.zoneC_wallpanel4.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.D1: mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel1.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.D2: mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel2.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.D3: mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel3.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					case WallpanelZoneXEnum.D4: mainWindow.ActiveRepo.Zones_Wallpanels.zoneD_wallpanel4.configurations.slaveFolderName = (mainWindow.ActiveRepo.Wallpanels_Discovered.wallpanels[wallpanelListIndex].serial).Substring(8, 8); break;
					default: break;
				}

                // Closes through the exit handler, which ignores its arguments, so the window
                // shuts right after any parsed pick.
                Button_Exit_Click(null, null);
            }
        }


		/// <summary>
		/// Fills the discovered wallpanels of the active repo for the selected model.
		/// </summary>
		private bool Helper_DiscoverWallpanels()
        {
			// Starts true and turns false only if something in the try block throws. An empty
			// result is not treated as a failure.
			bool retVal = true;
			
			try
            {
				(Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Clear();

				// Each model branch adds a fixed set of entries: three for WP10, two each for WP4R
				// and WPVOL, and one for WPBT. Any other model leaves the list empty after the
				// Clear above.
				if (wallpanelModel == Repository.RemoteControlEnumType.WP10)
				{
					// pcbid and config are -1 on every entry. Every serial here is 16 characters
					// long, which is enough for the Substring(8, 8) in Button_Select_Click.
					WallpanelX_Properties wallpanel1 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WP10",
						model = "WP10",
						serial = "NSNU2626AMW12345",
						app = "1.2.0",
						boot = "1.0.0"
					};

					(Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel1);

					WallpanelX_Properties wallpanel2 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WP10 2",
						model = "WP10",
						serial = "NSNU2626AMW12366",
						app = "1.2.2",
						boot = "1.0.0"
					};

					(Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel2);

					WallpanelX_Properties wallpanel3 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WP10 3",
						model = "WP10",
						serial = "NSNU2626AMW16945",
						app = "1.2.0",
						boot = "1.0.0"
					};

					(Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel3);
				}
				else if (wallpanelModel == Repository.RemoteControlEnumType.WP4R)
				{
					WallpanelX_Properties wallpanel_1 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WP4R",
						model = "WP4R",
						serial = "NSNU2626AMX00544",
						app = "1.2.0",
						boot = "1.0.0"
					};

                    (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel_1);

					WallpanelX_Properties wallpanel_2 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WP4R 2",
						model = "WP4R",
						serial = "NSNU2626AMX00031",
						app = "1.2.2",
						boot = "1.0.0"
					};

                    (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel_2);

                }
				else if (wallpanelModel == Repository.RemoteControlEnumType.WPVOL)
				{
					WallpanelX_Properties wallpanel_1 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WPVOL",
						model = "WPVOL",
						serial = "NSNU2626AMY00504",
						app = "1.2.0",
						boot = "1.0.0"
					};

                    (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel_1);

					WallpanelX_Properties wallpanel_2 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WPVOL 2",
						model = "WPVOL",
						serial = "NSNU2626AMY67776",
						app = "1.2.2",
						boot = "1.0.0"
					};

                    (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel_2);

                }
				else if (wallpanelModel == Repository.RemoteControlEnumType.WPBT)
				{
					WallpanelX_Properties wallpanel_1 = new WallpanelX_Properties()
					{
						pcbid = -1,
						config = -1,
						name = "Example Audio WPBT",
						model = "WPBT",
						serial = "NSNU2626AMZ00026",
						app = "1.4.0",
						boot = "1.0.0"
					};

                    (Application.Current.MainWindow as MainWindow).ActiveRepo.Wallpanels_Discovered.wallpanels.Add(wallpanel_1);
				}
            }
			catch (Exception err)
            {
				// The failure is only logged to the console. Alerting the user is left to the
				// caller, and only the refresh button does so.
				Console.WriteLine("Helper_DiscoverWallpanels ERR: " + err.Message.ToString());
				retVal = false;
            }

			return retVal;
        }

		/// <summary>
		/// Has no members; its only use here is as the window's DataContext instance.
		/// </summary>
		public class UserDataContext
		{
			public UserDataContext()
			{
			}
		}
    }
}
