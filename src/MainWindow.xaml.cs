/*
 * Code-behind for the application's main window, which shows a splash screen, keeps the window at
 * a fixed aspect ratio and exchanges text commands with a device over one shared serial port. The
 * constructor starts the splash on its own thread and sets default bindings. The Loaded handler
 * then closes the splash and runs the opening sequence. That sequence starts a 100 ms refresher
 * timer and defers filling the port list. The send methods each write a command line to
 * CMD_ComPort and read the reply in their own way. All of them route an unavailable port to a
 * common failure handler, which switches to offline mode and tears the session down.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using PelteNia.DialogBoxes;
using PelteNia.Helpers;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    private const int MAX_LENGTH_NAME_STRING = 32;
    private const int MAX_NUM_PCBREV = 1;

    public DeviceTypeEnum DEVICETYPE;
    public bool MainWindow_DeviceIsConnectedFlag;
    private UserDataContext userDataContext;
    private Updater statusUpdater;

    public DeveloperWindow DeveloperSubWindow;
    private AboutWindow AboutSubWindow;
    private ConnectionHelpWindow ConnectionHelpSubWindow;
    public InfoPopupWindow InfoPopupSubWindow;

    public WallpanelsConnectWindow WallpanelsConnectSubWindow;
    public PelteNia.Wallpanels.WPXXWindow WPXXSubWindow;
    public PelteNia.Wallpanels.WPBTWindow WPBTSubWindow;

    public WallpanelsWindow WallpanelsSubWindow;
    public FileStorageWindow FileStorageSubWindow;

    public RestoreDefaultsWindow RestoreDefaultsSubWindow;
    public WallpanelUpdateStatusWindow WallpanelUpdateStatusSubWindow;

    // Splash and progress windows
    private Thread SplashScreenThread;
    private SplashScreen Splash;
    private ProgressWindow ProgressBarWindow;
    private ProgressIndefiniteWindow ProgressIndefiniteBarWindow;

    // Window refresher
    public DispatcherTimer timeticker;

    public bool blockUpdate;
    public bool gAudioDirtyFlag;
    public bool deviceIsInBootloaderModeFlag;
    public bool deviceIsInBootloaderMode_errorHasBeenDisplayed;
    public int deviceIsInBootloaderMode_counterTodisplayError;
    public int DeviceConnection_Counter;
    public int DeviceConnection_UpdateRequestMultiplier;

    public bool tag = true;

    /// <summary>
    /// Fixed option values for serial settings: baud rates, data bit counts, stop bit counts and
    /// parity names.
    /// </summary>
    private int[] baudrate_array = new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 115200 };
    private int[] databits_array = new int[] { 8, 9 };
    private int[] stopbits_array = new int[] { 1, 2 };
    private string[] parity_array = new string[] { "None", "Even", "Odd" };

    private string[] dummyDeviceList_array = new string[] { "NSNU1002311113", "NSNU1002231113", "NSNU1002565413", "NSNU2006541113", "NSNU2002312153", "NSNU2002312883" };

    // Error Flags
    public string LastOperationError = "";
    /// <summary>
    /// Starts true, so the console send methods return an empty string until something clears this
    /// flag. The fail handler acts only while it is false.
    /// </summary>
    public bool OfflineModeFlag = true;

    private bool PrintToDeveloperWindowEnabledFlag = true;

    // Virtual Comport
    public SerialPort CMD_ComPort = new SerialPort();
    public string CMD_ComPortName = string.Empty;

    // Programmer
    public ActiveRepository ActiveRepo = new ActiveRepository();

    public bool gMutexIsAvailable = true;
    public bool gFirstBootSequenceFlag = true;
    public int deviceIsInBootloaderMode_displayErrorAtCount = 10;
    public int DeviceConnection_DebounceCount = 5;

    private void Helper_StartWindowRefresherTimer()
    {
        // The timer is reused across calls rather than replaced, so a later restart keeps the same
        // instance.
        if (timeticker == null)
        {
            timeticker = new DispatcherTimer();
        }

        timeticker.Interval = TimeSpan.FromMilliseconds(100);
        // Each call adds one Tick subscription and Helper_StopWindowRefresherTimer removes one, so
        // starts and stops must pair or the tasks run more than once per tick.
        timeticker.Tick += Helper_WindowTimerTasks;
        timeticker.Start();
    }

    private void Helper_StopWindowRefresherTimer()
    {
        timeticker.Tick -= Helper_WindowTimerTasks;
        timeticker.Stop();
    }

    /// <summary>
    /// Runs on the UI thread every 100 ms once the refresher is started, so both calls may touch
    /// controls directly.
    /// </summary>
    private void Helper_WindowTimerTasks(object sender, EventArgs e)
    {
        Helper_UpdateConnectionStatus();
        UpdateUIElementVisibility();
    }

    private void Helper_UpdateConnectionStatus()
    {
        // Nothing changes while the device type is Unknown. Otherwise the enabled state of the
        // disconnect button decides whether the connection labels are shown.
        if (DEVICETYPE != DeviceTypeEnum.Unknown)
        {
            if (button_Disconnect_Serial.IsEnabled == false)
            {
                label_connectedDeviceserialNumber.Visibility = Visibility.Hidden;
                label_connectedTo.Visibility = Visibility.Hidden;
            }
            else
            {
                label_connectedDeviceserialNumber.Visibility = Visibility.Visible;
                label_connectedTo.Visibility = Visibility.Visible;
            }
        }
    }

    public void SplashStart()
    {
        // The splash gets its own STA thread so it can keep drawing while the UI thread is busy in
        // the constructor and in the six-second wait in MainWindow_Loaded.
        SplashScreenThread = new Thread(new ThreadStart(SplashOpen));
        SplashScreenThread.SetApartmentState(ApartmentState.STA);
        // A foreground thread keeps the process alive until the splash dispatcher shuts down.
        SplashScreenThread.IsBackground = false;
        SplashScreenThread.Start();
    }

    public void SplashOpen()
    {
        Splash = new SplashScreen();
        Splash.ShowInTaskbar = false;
        Splash.Show();
        // Closing the splash shuts down its dispatcher, which ends Dispatcher.Run below and lets
        // the splash thread exit.
        Splash.Closed += (object sender2, EventArgs e2) =>
        {
            Splash.Dispatcher.InvokeShutdown();
        };
        // Pumps messages for the splash window on this thread until InvokeShutdown is called.
        Dispatcher.Run();
    }

    public void SplashStop()
    {
        try
        {
            // Close must run on the splash's own thread. Callers on any other thread, such as the
            // UI thread, are marshalled through the splash dispatcher.
            if (Splash.Dispatcher.CheckAccess())
            {
                Splash.Close();
            }
            else
            {
                Splash.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(Splash.Close));
            }
        }
        catch
        {
        }
    }

    public void ProgressStart(string title)
    {
        try
        {
            // Closing any earlier progress window first means at most one determinate progress
            // window is tracked.
            ProgressStop();
            ProgressBarWindow = new ProgressWindow();
            ProgressBarWindow.Owner = Application.Current.MainWindow;
            ProgressBarWindow.ProgressWindow_SetTitle(title);
            ProgressBarWindow.ShowInTaskbar = false;
            ProgressBarWindow.Show();
            ProgressBarWindow.Activate();
            // Every window is disabled while progress is shown; ProgressStop re-enables them.
            Helper_SetAllWindowsToDisabled();
        }
        catch
        {
        }
    }

    public void ProgressUpdate(int progress)
    {
        try
        {
            if (ProgressBarWindow != null)
            {
                ProgressBarWindow.ProgressWindow_UpdateProgress(progress);
            }
        }
        catch
        {
        }
    }

    public void ProgressStop()
    {
        // Windows are re-enabled even when no progress window exists, so calling this unpaired is
        // harmless to the UI state.
        Helper_SetAllWindowsToEnabled();

        try
        {
            if (ProgressBarWindow != null)
            {
                ProgressBarWindow.Close();
                ProgressBarWindow = null;
            }
        }
        catch
        {
        }
    }

    public void ProgressIndefiniteStart(string title)
    {
        try
        {
            // Same pattern as ProgressStart for the indefinite bar. Both stop methods re-enable
            // all windows, so stopping either one re-enables the UI even if the other is still
            // showing.
            ProgressIndefiniteStop();
            ProgressIndefiniteBarWindow = new ProgressIndefiniteWindow();
            ProgressIndefiniteBarWindow.Owner = Application.Current.MainWindow;
            ProgressIndefiniteBarWindow.ProgressIndefiniteWindow_SetTitle(title);
            ProgressIndefiniteBarWindow.ShowInTaskbar = false;
            ProgressIndefiniteBarWindow.Show();
            ProgressIndefiniteBarWindow.Activate();
            Helper_SetAllWindowsToDisabled();
        }
        catch
        {
        }
    }

    public void ProgressIndefiniteStop()
    {
        Helper_SetAllWindowsToEnabled();

        try
        {
            if (ProgressIndefiniteBarWindow != null)
            {
                ProgressIndefiniteBarWindow.Close();
                ProgressIndefiniteBarWindow = null;
            }
        }
        catch
        {
        }
    }

    public MainWindow()
    {
        // The splash is started before InitializeComponent so it is visible while the main
        // window's controls are built.
        SplashStart();

        this.InitializeComponent();
        this.ShowInTaskbar = true;

        // Raises the Click routed event on the restore button, so whatever Click handlers are
        // attached to it run as if it had been clicked.
        button_Restore.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));

        DefaultRepo("a");

        Loaded += MainWindow_Loaded;
        SizeChanged += MainWindow_Resize;
        StateChanged += MainWindow_StateChanged;

        // *********************
        // eToolTip control
        //
        // Note: Important set time to maximum for tooltip contents to remain open as long as mouse is over object
        //
        // *********************
        System.Windows.Controls.ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject),
            new FrameworkPropertyMetadata(Int32.MaxValue));


        // Default selections for the bound option groups are all filled in before the object
        // becomes the DataContext below.
        userDataContext = new UserDataContext();
        userDataContext.priorityVolumeType = new PriorityVolumeType();
        userDataContext.priorityVolumeType.PriorityVolumeEnum = PriorityVolumeEnum.PriorityVolume_PostMaster;

        userDataContext.priorityPrecedenceType = new PriorityPrecedenceType();
        userDataContext.priorityPrecedenceType.PriorityPrecedenceEnum = PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging;

        userDataContext.pagingVolumeType = new PagingVolumeType();
        userDataContext.pagingVolumeType.PagingVolumeEnum = PagingVolumeEnum.PagingVolume_PostMaster;

        userDataContext.sourceSelectionType = new SourceSelectionType();
        userDataContext.sourceSelectionType.SourceSelectionEnum = SourceSelectionEnum.SourceSelection_MixerMode;

        userDataContext.priorityModeType = new PriorityModeType();
        userDataContext.priorityModeType.PriorityModeEnum = PriorityModeEnum.PriorityMode_In1ThenIn2;

        DataContext = userDataContext;


        // Default connection is nothing at first
        MainWindow_DeviceIsConnectedFlag = false;
        // Initial state is disconnected: only the connect button is enabled.
        label_connectedDeviceserialNumber.Content = "None";

        button_Connect_Serial.IsEnabled = true;
        button_Disconnect_Serial.IsEnabled = false;
    }

    private void MainWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // **************************
        // DELAY FOR SPLASH SCREEN
        // **************************
        Thread.Sleep(6000);

        SplashStop();
        Show();
        Activate();
        MainWindow_Opening();
    }

    
    private void MainWindow_Resize(object sender, SizeChangedEventArgs e)
    {
        // Keeps a 1000:808 width-to-height ratio by adjusting the other dimension. Example: a
        // resize to 600 wide by 404 high sets Width to 404 × 1000 / 808 = 500. Setting Width
        // raises SizeChanged again, and the new size satisfies the ratio.
        if (e.NewSize.Height < e.NewSize.Width)
        {
            Double newWidth = (e.NewSize.Height * (1000.0 / 808.0));
            Width = newWidth;
        }
        else
        {
            Double newHeight = (e.NewSize.Width * (808.0 / 1000.0));
            Height = newHeight;
        }
    }

    private void MainWindow_StateChanged(object sender, EventArgs e)
    {
        // Maximising is refused by putting the window straight back into the Normal state.
        if (WindowState == WindowState.Maximized)
        {
            WindowState = WindowState.Normal;
        }
    }

    public void MainWindow_Opening()
    {
        // Must be paired with Helper_StopWindowRefresherTimer in MainWindow_Closing, because the
        // start adds a Tick handler.
        Helper_StartWindowRefresherTimer();

        PrintToDeveloperWindowEnabledFlag = true;

        DefaultRepo("a");
        Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();
        Helper_ApplicationPathHandler.Helper_CreateDirectories();

        // The session always starts disconnected, and the connection-dependent controls are
        // updated to match before the redraw.
        MainWindow_DeviceIsConnectedFlag = false;
        MainWindow_HandleDeviceIsConnectedUIEnableDisable();

        MainWindowRedraw();

        Show();

        var appVersion = Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build;
        label_ControlAppVersion.Content = "V" + appVersion;

        Activate();
        // **************************************
        // Connection Attempt Needed Once After Application Initializes
        // **************************************
        DispatcherTimer timer = new DispatcherTimer();
        timer.Interval = TimeSpan.FromSeconds(0.1);
        timer.Start();
        timer.Tick += (object sender, EventArgs args) =>
        {
            timer.Stop();
            MainWindow_Populate_comboBox_comport();
        };
    }

    private void MainWindow_CheckForPreviousConfiguration()
    {
        // Serial Connection Check For LOCAL Configuration Removal
        if (MainWindow_DeviceIsConnectedFlag == true)
        {
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("There is an existing previous configuration in your local machine\nDo you want to load them?", "Important", PelteNia.DialogBoxes.PromptPopupWindowButtonEnum.YesNo) == false)
            {
                Helper_WallpanelHandler.Helper_RemoveExistingLocalConfiguration();
            }
        }
    }

    private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Stopping the refresher first keeps its tick from touching controls while sub-windows and
        // the port are being closed.
        Helper_StopWindowRefresherTimer();
        MainWindow_CloseSubFunctions();
    }

    private void MainWindow_CloseSubFunctions()
    {
        Console.WriteLine("CloseSubFunctions");

        // Wallpanel Specific First
        try
        {
            StopUpdater();
            // Also re-enables all windows if a progress window had disabled them.
            ProgressStop();

            if (DeveloperSubWindow != null)
            {
                DeveloperSubWindow.Close();
            }

            // Windows of each listed type are found through the application's open window list
            // rather than through fields, so copies not held in a field are closed too.
            foreach (var window in Application.Current.Windows.OfType<AboutWindow>())
            {
                window.Close();
            }

            foreach (var window in Application.Current.Windows.OfType<SerialConnectionWindow>())
            {
                window.Close();
            }

            foreach (var window in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                window.Close();
            }

            foreach (var window in Application.Current.Windows.OfType<ConnectionHelpWindow>())
            {
                window.Close();
            }

            foreach (var window in Application.Current.Windows.OfType<WallpanelsWindow>())
            {
                window.Close();
            }

            foreach (var window in Application.Current.Windows.OfType<WallpanelUpdateStatusWindow>())
            {
                window.Close();
            }

            // The port is closed only when open; this is the same port every send method checks.
            if (CMD_ComPort != null)
            {
                if (CMD_ComPort.IsOpen == true)
                {
                    CMD_ComPort.Close();
                }
            }
        }
        catch (Exception error)
        {
            Console.WriteLine(error.Message);
        }
    }

    /// <summary>
    /// Sends the command up to three times and returns the first line longer than five characters.
    /// Any text before the first "reply" is cut off; for example, "xx reply OK" becomes "reply OK".
    /// An empty result is logged to the developer window.
    /// </summary>
    public string MainWindow_SendCommand(string command)
    {
        const int NUM_RETRIES_FOR_NO_RESPONSE_TO_COMMAND = 3;
        int loop_count = 0;
        string reply = string.Empty;

        try
        {
            // Empty or null commands return an empty string without touching the port.
            if (string.IsNullOrEmpty(command))
            {
                return reply;
            }

            // A missing or closed port triggers the failure handler, which may take the
            // application offline, and an empty string is returned.
            if (CMD_ComPort == null || CMD_ComPort.IsOpen == false)
            {
                MainWindow_Serial_ComPortFailHandler();
                return reply;
            }

            while (loop_count < NUM_RETRIES_FOR_NO_RESPONSE_TO_COMMAND)
            {
                // Stale input and output are discarded before each attempt, so a reply left over
                // from an earlier command is not read as this one's.
                CMD_ComPort.DiscardInBuffer();
                CMD_ComPort.DiscardOutBuffer();
                CMD_ComPort.Write(command + "\r\n");

                try
                {
                    // A failed or timed-out read is only logged. Reply then keeps its previous
                    // value, which is empty on the first attempt, and the length check decides
                    // whether to retry.
                    reply = CMD_ComPort.ReadLine();
                }
                catch (Exception error)
                {
                    Console.WriteLine(error.Message);
                }

                if (reply.Length > 5)
                {
                    if (reply.IndexOf("reply") > 0)
                    {
                        reply = reply.Substring(reply.IndexOf("reply"), reply.Length - reply.IndexOf("reply"));
                    }

                    break;
                }
                else
                {
                    loop_count++;
                }
            }
        }
        catch (Exception error)
        {
            Console.WriteLine(error.Message);
        }

        if (string.IsNullOrEmpty(reply))
        {
            PrintToDeveloperWindow(command);
            PrintToDeveloperWindow("ERROR: No reply.");
        }

        return reply;
    }

    // Send Command to Serial Com Port & Receive Return Value
    public string MainWindow_SendCommand_Console(string command)
    {
        // Polls the port and accumulates everything received until a terminating keyword appears
        // or 1500 polls pass. It returns the accumulated text on success and an empty string on an
        // ERROR reply, a timeout, offline mode or a closed port.
        DateTime timeBegin = System.DateTime.Now;
        const int READ_COM_PORT_RETRIES = 1500;
        string COM_PORT_RESULT = string.Empty;
        int timeoutLimit = READ_COM_PORT_RETRIES;

        if (OfflineModeFlag == false)
        {
            LastOperationError = "";

            try
            {
                if (CMD_ComPort == null || CMD_ComPort.IsOpen == false)
                {
                    MainWindow_Serial_ComPortFailHandler();
                    return string.Empty;
                }

                try
                {
                    // Cleared for the duration of the exchange and restored in the finally block,
                    // so it reads false only while a command is in flight.
                    gMutexIsAvailable = false;

                    int loop_count = 0;
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort.Write(command + "\r\n");
                    
                    Console.WriteLine("MainWindow_SendCommand_Console SEND: " + command);

                    while (loop_count < timeoutLimit)
                    {
                        try
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(5);
                            // ReadExisting returns whatever has arrived so far, so a reply split
                            // across several polls is joined here before the keyword checks.
                            COM_PORT_RESULT += CMD_ComPort.ReadExisting();
                            Console.WriteLine("Reply: " + COM_PORT_RESULT + ":End");

                            // The checks run in this order. SUCCESS wins even if ERROR also
                            // appears. "OK" is matched case-insensitively and only counts when no
                            // ERROR is present. ERROR alone empties the result.
                            if (COM_PORT_RESULT.IndexOf("SUCCESS") != -1)
                            {
                                Console.WriteLine("[TimeSpan]: " + command + " : " + (System.DateTime.Now - timeBegin).TotalMilliseconds.ToString() + " ms");
                                break;
                            }
                            else if(COM_PORT_RESULT.ToUpper().IndexOf("OK") != -1 && COM_PORT_RESULT.IndexOf("ERROR") == -1)
                            {
                                break;
                            }
                            else if (COM_PORT_RESULT.IndexOf("ERROR") != -1)
                            {
                                Console.WriteLine("MainWindow_SendCommand_Console REPLY: " + command);
                                // RETURNED ERROR SHOULD NOT BE NULL
                                COM_PORT_RESULT = "";

                                break;
                            }
                        }
                        catch (Exception error)
                        {
                            Console.WriteLine(error.Message);
                            // A read exception shows an alert and stops polling. The text gathered
                            // so far is returned, because loop_count is below the limit and the
                            // timeout branch does not run.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in processing command " + command.ToString() + ". Error is: " + error.Message, "Error", DialogBoxes.PromptAlertWindowButtonEnum.Continue);
                            break;
                        }

                        // Each poll waits 5 ms before reading and 10 ms after, so the limit is
                        // reached only after all 1500 iterations without a break.
                        MainWindowHelper.Helper_WaitForXMilliSeconds(10);
                        loop_count++;
                    }
                    

                    // TIMEOUT EXHAUSTED CONDITION
                    if (loop_count == READ_COM_PORT_RETRIES)
                    {
                        COM_PORT_RESULT = "";
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Command timeout after 5 seconds\nCommmand: " + command, "Error", DialogBoxes.PromptAlertWindowButtonEnum.Continue);
                    }

                }
                catch (Exception error)
                {
                    Console.WriteLine(error.Message);
                }
                finally
                {
                    gMutexIsAvailable = true;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Failed serial command: " + command);
                Console.WriteLine(error.Message);
            }
        }

        return COM_PORT_RESULT;
    }

    // Send Command to Serial Com Port & Receive Return Value
    public string MainWindow_SendCommand_Console_NoErrorReporting(string command)
    {
        // Follows the same send-and-poll sequence and keyword order as
        // MainWindow_SendCommand_Console, but shows no alerts. A read exception or timeout is only
        // logged, or yields an empty string.
        const int READ_COM_PORT_RETRIES = 1500;
        string COM_PORT_RESULT = string.Empty;
        int timeoutLimit = READ_COM_PORT_RETRIES;

        if (OfflineModeFlag == false)
        {
            LastOperationError = "";

            try
            {
                if (CMD_ComPort == null || CMD_ComPort.IsOpen == false)
                {
                    MainWindow_Serial_ComPortFailHandler();
                    return string.Empty;
                }

                try
                {
                    gMutexIsAvailable = false;

                    int loop_count = 0;
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort.Write(command + "\r\n");

                    Console.WriteLine("MainWindow_SendCommand_Console_NoErrorReporting SEND: " + command);

                    while (loop_count < timeoutLimit)
                    {
                        try
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(5);
                            COM_PORT_RESULT += CMD_ComPort.ReadExisting();

                            if (COM_PORT_RESULT.IndexOf("SUCCESS") != -1)
                            {
                                break;
                            }
                            else if (COM_PORT_RESULT.ToUpper().IndexOf("OK") != -1 && COM_PORT_RESULT.IndexOf("ERROR") == -1)
                            {
                                break;
                            }
                            else if (COM_PORT_RESULT.IndexOf("ERROR") != -1)
                            {
                                Console.WriteLine("MainWindow_SendCommand_Console REPLY: " + command);
                                // RETURNED ERROR SHOULD NOT BE NULL
                                COM_PORT_RESULT = "";

                                break;
                            }
                        }
                        catch (Exception error)
                        {
                            Console.WriteLine(error.Message);
                            break;
                        }

                        MainWindowHelper.Helper_WaitForXMilliSeconds(10);
                        loop_count++;
                    }

                    // TIMEOUT EXHAUSTED CONDITION
                    if (loop_count == READ_COM_PORT_RETRIES)
                    {
                        COM_PORT_RESULT = "";
                    }

                }
                catch (Exception error)
                {
                    Console.WriteLine(error.Message);
                }
                finally
                {
                    gMutexIsAvailable = true;
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("Failed serial command: " + command);
                Console.WriteLine(error.Message);
            }
        }

        return COM_PORT_RESULT;
    }

    // Send Command to Serial Com Port & NO Receive Return Value
    public bool MainWindow_SendCommand_NoReadReply(string command)
    {
        try
        {
            if (string.IsNullOrEmpty(command))
            {
                return false;
            }

            if (CMD_ComPort == null || CMD_ComPort.IsOpen == false)
            {
                MainWindow_Serial_ComPortFailHandler();
                return false;
            }

            CMD_ComPort.DiscardInBuffer();
            CMD_ComPort.DiscardOutBuffer();
            CMD_ComPort.Write(command + "\r\n");
            Console.WriteLine("MainWindow_SendCommand_NoReadReply SEND: " + command);
        }
        catch (Exception error)
        {
            Console.WriteLine(error.Message);
            return false;
        }

        return true;
    }

    // Send Command to Serial Com Port & Receive Returned Single Line Value
    public string MainWindow_SendCommand_ReturnSingleLineReply(string command)
    {
        // Returns the first non-blank line after trimming, trying the command up to three times.
        // Each attempt rewrites the command after discarding both buffers.
        int loop_count = 0;
        string reply = string.Empty;

        try
        {
            if (string.IsNullOrEmpty(command))
            {
                return reply;
            }

            if (CMD_ComPort == null || CMD_ComPort.IsOpen == false)
            {
                MainWindow_Serial_ComPortFailHandler();
                return reply;
            }

            while (loop_count < 3)
            {
                bool process_loop = true;
                CMD_ComPort.DiscardInBuffer();
                CMD_ComPort.DiscardOutBuffer();
                CMD_ComPort.Write(command + "\r\n");

                // Blank lines are skipped and reading continues. A read exception, such as a
                // timeout, ends this attempt so the outer loop can resend.
                while (process_loop == true)
                {
                    try
                    {
                        reply = CMD_ComPort.ReadLine().Trim();

                        if (reply != string.Empty)
                        {
                            break;
                        }
                    }
                    catch (Exception error)
                    {
                        Console.WriteLine(error.Message);
                        break;
                    }
                }

                if (reply != string.Empty)
                {
                    break;
                }
                else
                {
                    loop_count++;
                }
            }
        }
        catch (Exception error)
        {
            Console.WriteLine(error.Message);
        }

        if (string.IsNullOrEmpty(reply))
        {
            PrintToDeveloperWindow(command);
            PrintToDeveloperWindow("ERROR: No reply.");
        }

        return reply;
    }

    // Firmware Handling
    public string MainWindow_ReadComms_ReadExisting()
    {
        string readComms = string.Empty;
        // No exception handling here, so a failure from ReadExisting reaches the caller. The
        // ReadLine variant below returns an empty string instead.
        readComms = (CMD_ComPort.ReadExisting()).Trim();
        Console.WriteLine("MainWindow_ReadComms_ReadExisting: " + readComms);

        return readComms;
    }

    // Firmware Handling
    public string MainWindow_ReadComms_ReadLine()
    {
        string readComms = string.Empty;

        try
        {
            // On any read failure readComms stays empty, so the method returns an empty string
            // instead of throwing.
            readComms = CMD_ComPort.ReadLine();
            Console.WriteLine("MainWindow_ReadComms_ReadLine: " + readComms);
        }
        catch
        {
        }

        return readComms.Trim();
    }

    public void MainWindow_Serial_ComPortFailHandler()
    {
        // Acts only the first time a failure is seen while online. Setting OfflineModeFlag before
        // tearing down means calls made during the teardown, or later sends, do not repeat the
        // alert.
        if (OfflineModeFlag == false)
        {
            OfflineModeFlag = true;
            // Closes sub-windows and the serial port before the alert is shown and the session is
            // de-initialised.
            MainWindow_CloseSubFunctions();
            MainWindowHelper.Helper_Popup_ShowAlertMessage("COM Port failure. Closing Port.", "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
            MainWindow_Deinit_Session();
        }
    }
}
