/*
 * Discovers serial ports, opens and reopens the shared CMD_ComPort at 115200 baud, and confirms a
 * device by sending "ver" and looking for a bootloader or application version reply. The firmware
 * update picks a .bin image and checks its embedded header and total size. It then tells the
 * device the image size, waits for the device's XMODEM prompt, streams the file in 32768-byte
 * slices, resets the device and polls until it reconnects. Version and device-type replies are
 * parsed into ActiveRepo and DEVICETYPE, and a text configuration file is parsed line by line into
 * ActiveRepo.Bluetooth_Config. CMD_ComPortName is stored by the connect path and reused by the
 * reconnect path, so connect must run first; OfflineModeFlag is set by the fail handlers and the
 * reset step, and cleared by a successful connection test.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System.Collections;
using System.Management;
using System.Text;
using PelteNia.DialogBoxes;

namespace PelteNia
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    #region MainWindow specific FUNCTIONS 

    /// <summary>
    /// Fills the COM port drop-down from a WMI query and preselects the device that matches a fixed
    /// hardware ID fragment. Returns true only when such a device was seen; any exception shows an
    /// alert and returns the flag as it stood at that point.
    /// </summary>
    public bool MainWindow_Populate_comboBox_comport()
    {
      comboBox_comport.SelectedItem = -1;
      comboBox_comport.Items.Clear();
      bool foundComportFlag = false;
      try
      {
        // Only Plug and Play entities whose caption contains "(COM" are returned, so every entry
        // added carries the "(COMn)" suffix that the connect method later cuts out.
        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\cimv2", "SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
        {
          foreach (ManagementObject queryObj in searcher.Get())
          {
            var name = queryObj["Caption"].ToString();
            var deviceIDroot = queryObj["DeviceID"].ToString();
            if (name != null && deviceIDroot != null)
            {
              comboBox_comport.Items.Add(name);
              // Every captioned port is listed, but only a DeviceID containing this fragment
              // becomes the selected text; if several ports match, the last one enumerated wins.
              if (deviceIDroot.IndexOf("VID_0483&PID_5740") > -1) // USB Device properties - Hardware ID : USB\VID_0483&PID_5740&REV_0200
              {
                comboBox_comport.Text = name;
                foundComportFlag = true;
              }
            }
          }

          // When nothing matched, the first listed port is selected so the box is not left blank.
          if (comboBox_comport.Text == "")
          {
            comboBox_comport.SelectedIndex = 0;
          }
        }
      }
      catch
      {
        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error encountered while searching for COM ports", "Error", PromptAlertWindowButtonEnum.Continue);
      }
      return foundComportFlag;
    }

    /// <summary>
    /// Handles a failed configuration exchange. OfflineModeFlag is set before sub-functions close
    /// so no further serial traffic starts, then the error is shown; unlike the COM port handler,
    /// this one runs and alerts every time it is called, and any exception inside is swallowed.
    /// </summary>
    public void MainWindow_ConfigUpdateFailHandler(string errorMsg)
    {
      try
      {
        /// Shuts down timers and closes all sub-windows

        OfflineModeFlag = true; /// Makes sure no more serial communication happens after failure
        MainWindow_CloseSubFunctions();

        MainWindowHelper.Helper_Popup_ShowAlertMessage("Device communication failure:\n" + errorMsg, "Error", PromptAlertWindowButtonEnum.Continue);
      } catch { }
    }


    /// <summary>
    /// Reacts only while online: the first failure sets OfflineModeFlag, closes sub-functions and
    /// alerts once. Later calls do nothing until a successful TestDeviceConnection clears the flag
    /// again.
    /// </summary>
    public void MainWindow_ComPortFailHandler()
    {
      /// Shuts down timers and closes all sub-windows
      if (OfflineModeFlag == false)
      {
        OfflineModeFlag = true; /// Makes sure no more serial communication happens after failure
        MainWindow_CloseSubFunctions();
        MainWindowHelper.Helper_Popup_ShowAlertMessage("COM Port failure. Closing Port.", "Error", PromptAlertWindowButtonEnum.Continue);
      }
    }

    /// <summary>
    /// Opens the port named in the drop-down and confirms a device is answering. Returns true only
    /// when the port opened and TestDeviceConnection succeeded; every failure path shows exactly
    /// one alert and returns false.
    /// </summary>
    public bool MainWindow_Connect_To_SelectedComport()
    {
      bool success = false;
      if (string.IsNullOrEmpty(comboBox_comport.Text))
      {
        MainWindowHelper.Helper_Popup_ShowAlertMessage("No COM Port selected.\n\n• Click the \"Discover\" button.\n• Select the COM Port from the drop-down list", "Error", PromptAlertWindowButtonEnum.Continue);
      }
      else
      {
        // Cuts the port name out of the caption. For "USB Serial Device (COM5)" (length 24),
        // IndexOf("(COM") is 18, so Substring(19, 24 - 18 - 2 = 4) gives "COM5", dropping the
        // opening and closing brackets.
        int comportLength = comboBox_comport.Text.IndexOf("(COM");
        string selectedComport = comboBox_comport.Text.Substring(comportLength + 1, comboBox_comport.Text.Length - comportLength - 2);
        string error = string.Empty;

        try
        {
          try
          {
            // Any previously opened port is closed first and close errors are ignored, so a stale
            // or never-opened port does not block the new one.
            CMD_ComPort.Close();
          }
          catch { }
          // A fresh SerialPort is built each time rather than reconfigured, with 8-N-1 style
          // settings, 2 s read and 1 s write timeouts.
          CMD_ComPort = new System.IO.Ports.SerialPort();
          CMD_ComPort.Handshake = Handshake.None;
          CMD_ComPort.Parity = Parity.None;
          CMD_ComPort.StopBits = StopBits.One;
          CMD_ComPort.BaudRate = 115200;
          CMD_ComPort.ReadTimeout = 2000;
          CMD_ComPort.WriteTimeout = 1000;
          CMD_ComPort.PortName = selectedComport;
          CMD_ComPort.Open();

          if (CMD_ComPort.IsOpen)
          {
            if (TestDeviceConnection())
            {
              /// COMPort exists and is open
              error = string.Empty;
            }
            else
            {
              error = "Could not connect to device.\n\n• Check the COM port selection\n• Check cable connection to device\n• Check the device is switched on\n• Try switching device off & on";
            }
          }
          else
          {
            error = "Failed to open COM port.\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
          }
        }
        catch (Exception E)
        {
          // A port that vanished, for example a device that was unplugged, raises an exception
          // whose message contains "does not exist"; it gets a power-cycle hint instead of the
          // generic text.
          if (E.Message.Contains("does not exist"))
          {
            error = "Failed to open COM port.\n\n• Power device off\n• Wait 2 seconds\n• Power device on";
          }
          else
          {
            error = "Failed to open COM port:\n" + E.Message + "\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
          }
        }
        // The name is stored whether or not the connection worked, so the reconnect method always
        // reuses the last port the user picked.
        CMD_ComPortName = selectedComport;

        if (string.IsNullOrEmpty(error))
        {
          success = true;
        }
        else
        {
          MainWindowHelper.Helper_Popup_ShowAlertMessage(error, "Error", PromptAlertWindowButtonEnum.Continue);
        }
      }
      return success;
    }

    /// <summary>
    /// Reopens the port stored in CMD_ComPortName up to commsRetryMax times and returns an empty
    /// string on the first success, otherwise the last error text. Each failed attempt, including
    /// the last, waits 2.5 s, so the default of 10 can take over 25 s. With commsRetryMax of 0 no
    /// attempt is made and the empty string comes back.
    /// </summary>
    public string MainWindow_Reconnect_To_SelectedComport_WithRetries(int commsRetryMax = 10)
    {
      string error = string.Empty;
      for (int commsRetryCounter = 0; commsRetryCounter < commsRetryMax; commsRetryCounter++)
      {
        error = "";
        try
        {
          try
          {
            CMD_ComPort.Close();
          }
          catch { }
          CMD_ComPort = new System.IO.Ports.SerialPort();
          CMD_ComPort.Handshake = Handshake.None;
          CMD_ComPort.Parity = Parity.None;
          CMD_ComPort.StopBits = StopBits.One;
          CMD_ComPort.BaudRate = 115200;
          CMD_ComPort.ReadTimeout = 3000;
          CMD_ComPort.PortName = CMD_ComPortName;
          CMD_ComPort.Open();

          if (CMD_ComPort.IsOpen)
          {
            if (TestDeviceConnection())
            {
              return string.Empty;
            }
            else
            {
              error = "Could not connect to device.\n\n• Check the COM port selection\n• Check cable connection to device\n• Check the device is switched on\n• Try switching device off & on";
              // The port is closed on a failed test so the next attempt starts from a closed port.
              CMD_ComPort.Close();
            }
          }
          else
          {
            error = "Failed to open COM port.\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
            CMD_ComPort.Close();
          }
        }
        catch (Exception E)
        {
          if (E.Message.Contains("does not exist"))
          {
            error = "Failed to open COM port.\n\n• Power device off\n• Wait 2 seconds\n• Power device on";
          }
          else
          {
            error = "Failed to open COM port:\n" + E.Message + "\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
          }
        }
        if (error == "")
        {
          /// Will break out of the retry loop by returning at this point
          return error;
        }
        Console.WriteLine(string.Format("MainWindow_ConnectToDevice: Retry count: {0}/{1}..", commsRetryCounter + 1, commsRetryMax));
        MainWindowHelper.Helper_WaitForXMilliSeconds(2500);
      }
      /// Failed to get a positive communication reply. Return the error string.
      return error;
    }

    /// <summary>
    /// Clears MainWindow_DeviceIsConnectedFlag even when the port is null or already closed; close
    /// errors are swallowed.
    /// </summary>
    public void MainWindow_Close_COM_Port()
    {
      try
      {
        if ((CMD_ComPort != null) && (CMD_ComPort.IsOpen == true))
        {
          CMD_ComPort.Close();
        }
        MainWindow_DeviceIsConnectedFlag = false;
      }
      catch { }
    }

    public System.IO.Ports.SerialPort MainWindow_GetComPort()
    {
      return CMD_ComPort;
    }

    /// <summary>
    /// Sends "ver" up to three times and returns true when a reply longer than five characters
    /// names a bootloader or application version. If the single-instance mutex is not held, it
    /// returns true without touching the port. Exceptions such as a closed port are swallowed and
    /// give false. A valid reply also clears OfflineModeFlag and updates the bootloader-mode
    /// tracking.
    /// </summary>
    public bool TestDeviceConnection()
    {
      int testRetryCount = 0;
      bool deviceIsConnected = false;
      string response = string.Empty;

      /// If Mutex is not available, make sure only one instance of the software is running.
      /// Do not perform connection tests to the device as another instance of the software has priority.
      if (gMutexIsAvailable == false) { return true; }

      try
      {
        for (testRetryCount = 0; testRetryCount <= 2; testRetryCount++)
        {
          // Both buffers are emptied before each try so an old or partial reply cannot be mistaken
          // for the answer to this "ver".
          CMD_ComPort.DiscardInBuffer();
          CMD_ComPort.DiscardOutBuffer();
          CMD_ComPort.Write("ver" + "\r\n");

          // ReadExisting does not wait, so this fixed 100 ms pause is the only time the device has
          // to answer each attempt.
          Thread.Sleep(100);
          response = CMD_ComPort.ReadExisting();
          Console.WriteLine("Send: ver(" + testRetryCount + "): " + response);

          if (response.Length > 5 && (response.Contains("Bootloader Version") == true || response.Contains("Application Version") == true))
          {
            OfflineModeFlag = false;
            deviceIsConnected = true;
            if (response.Contains("Application Version") == true)
            {
              deviceIsInBootloaderModeFlag = false;
              deviceIsInBootloaderMode_counterTodisplayError = 0;
            }
            else
            {
              /// if the device keeps replying with the bootloader version, then the device needs to update the firmware
              deviceIsInBootloaderMode_counterTodisplayError++;
              // Only repeated bootloader replies count: the counter rises on each one, is zeroed
              // by an application reply, and must exceed
              // deviceIsInBootloaderMode_displayErrorAtCount before the flag is raised.
              if (deviceIsInBootloaderMode_counterTodisplayError > deviceIsInBootloaderMode_displayErrorAtCount)
              {
                deviceIsInBootloaderModeFlag = true;
                if (deviceIsInBootloaderMode_errorHasBeenDisplayed == false)
                {
                  deviceIsInBootloaderMode_errorHasBeenDisplayed = true;
                  MainWindowHelper.Helper_Popup_ShowAlertMessage("Device is in bootloader mode. Please proceed with updating the firmware.", "Error", PromptAlertWindowButtonEnum.Continue);
                  // The alert and the firmware update it starts run once per session, guarded by
                  // deviceIsInBootloaderMode_errorHasBeenDisplayed. The update itself calls
                  // TestDeviceConnection again after flashing.
                  UpdateFirmware();
                }
                // Resets the counter to 3 rather than 0, so later bootloader replies exceed the
                // threshold again sooner when it is at or near 3.
                deviceIsInBootloaderMode_counterTodisplayError = 3;
              }
            }
            break;
          }
        }
      }
      catch { }

      return deviceIsConnected;
    }

    /// <summary>
    /// Returns the index just past the first match, or -1 when value is absent. For source "abc=5"
    /// and value "=", IndexOf is 3, so 4 is returned.
    /// </summary>
    public int GetEndIndexOf(string source, string value)
    {
      int index = source.IndexOf(value);
      if (index >= 0)
      {
        index += value.Length;
      }
      return index;
    }

    /// <summary>
    /// Messages are dropped unless the developer window exists and printing to it is enabled.
    /// </summary>
    private void PrintToDeveloperWindow(string message)
    {
      if (DeveloperSubWindow != null && PrintToDeveloperWindowEnabledFlag == true)
      {
        DeveloperSubWindow.DeveloperWindow_PrintMessage(message);
      }
    }

    /// <summary>
    /// True only when DEVICETYPE is the one known type and fileSize equals 196608 exactly; every
    /// other device type gives false.
    /// </summary>
    private bool PerformFirmwareSizeCheck(int fileSize)
    {
      bool compareMatch = false;
      int filesize_BRINOBEX = 196608;
      if (DEVICETYPE == DeviceTypeEnum.BRINOBEX)
      {
        compareMatch = (fileSize == filesize_BRINOBEX);
      }
      return compareMatch;
    }

    /// <summary>
    /// Asks for confirmation, chooses a firmware image, stops the updater and hands the file to the
    /// XMODEM transfer. Returns true only when that transfer reports success; a declined prompt,
    /// cancelled dialog or missing file gives false. An exception during the transfer call stops
    /// progress, alerts and deinitialises the session.
    /// </summary>
    public bool UpdateFirmware()
    {
      bool result = false;

      bool bypassFileSizeCheck = false;
      // Holding B while this runs skips the exact file size comparison; the header check still
      // runs.
      if (Keyboard.IsKeyDown(Key.B))
      {
        bypassFileSizeCheck = true; // Hidden function to bypass file SIZE check
      }

      if (MainWindowHelper.Helper_Popup_ShowPromptMessage("⚠️ Before updating, please remove the SD card and save your settings ⚠️\n\nKeep the USB cable connected during the update.\n\nAfter the update, the STATUS LED should stay on. If it does not, please check the manual.\nIf the update fails, please try again.\n\nDo you want to continue with the firmware update?", "Firmware Update", PromptPopupWindowButtonEnum.YesNo))
      {
        /// If 1 firmware file exists in the /Firmware/ folder, assume its the option to load
        string firmware_folderPath = System.AppDomain.CurrentDomain.BaseDirectory + @"Firmware\";
        string firmware_filePath = "";

        /// Check if only 1 file exists within the firmware directory. If so then set the path
        string[] fileEntries = new string[0];

        // A missing Firmware folder leaves fileEntries empty, which leads to the "no firmware
        // file" alert and then the manual dialog.
        if (System.IO.Directory.Exists(firmware_folderPath))
        {
          fileEntries = System.IO.Directory.GetFiles(firmware_folderPath, @"*.bin");
        }

        /// there are no .bin files in the firmware path, or the path doesn't exist
        if (fileEntries.Length <= 1)
        {
          if (fileEntries.Length == 0)
          {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("No firmware file found. Please manually select the firmware file. Otherwise, please try re-installing the software to restore the firmware files", "No firmware file found", PromptAlertWindowButtonEnum.Continue);
          }
          else if (fileEntries.Length == 1)
          {
            string filenameLoaded = fileEntries[0];
            // The single file is used automatically only if its name contains the expected image
            // prefix; otherwise, as with two or more .bin files, the user picks one in the dialog.
            if (filenameLoaded.Contains("BRINOBEX_DiskAndToneImage_V"))
            {
              firmware_filePath = filenameLoaded;
            }
          }
        }

        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Title = "Load firmware application file";
        openFileDialog.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory + @"Firmware\";
        openFileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;

        /// Add single firmware file for auto-loading
        bool? dialogResult;
        // With an auto-selected file the dialog is never shown and the result is forced to true,
        // so the file name set above is what gets flashed.
        if (firmware_filePath != "") // only 1 firmware image found
        {
          openFileDialog.FileName = firmware_filePath;
          dialogResult = true;
        }
        else
        {
          dialogResult = openFileDialog.ShowDialog();
        }

        if (dialogResult == true)
        {
          try
          {
            if (System.IO.File.Exists(openFileDialog.FileName))
            {
              //Turn off CPU intensive tasks which can interrupt firmware update
              StopUpdater();

              result = UpdateFirmware_SERIAL_VIA_XMODEM(openFileDialog.FileName, false, bypassFileSizeCheck);

              if (result == true)
              {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update completed.", "Success", PromptAlertWindowButtonEnum.Continue);
                result = true;
              }
            }
            else
            {
              MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file", "Error", PromptAlertWindowButtonEnum.Continue);
              result = false;
            }
          }
          catch
          {
            ProgressStop();
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
            MainWindow_Deinit_Session();
          }
        }
        else
        {
          result = false;
        }
      }
      else
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Reads a little-endian 32-bit header length from bytes 4 to 7. For bytes 00 01 00 00 this
    /// gives 0 + (1 &lt;&lt; 8) = 256. Files shorter than 8 bytes throw IndexOutOfRangeException.
    /// </summary>
    private int Helper_GetDiskImageHeaderLength(byte[] dataByteArray)
    {
      int length3 = dataByteArray[5] << 8;
      int length4 = dataByteArray[6] << 16;
      int length5 = dataByteArray[7] << 24;
      int headerLength = dataByteArray[4] + length3 + length4 + length5;
      return headerLength;
    }

    /// <summary>
    /// Decodes the header, walks its key=value pairs and returns false when the model is not the
    /// expected one. Any parsing exception shows the corrupted-file alert and returns false, so a
    /// malformed header never reaches the size check.
    /// </summary>
    private bool Helper_GetDiskImageHeaderInformationAndConfirm(byte[] dataByteArray)
    {
      try
      {
        int length3 = dataByteArray[5] << 8;
        int length4 = dataByteArray[6] << 16;
        int length5 = dataByteArray[7] << 24;
        int headerLength = dataByteArray[4] + length3 + length4 + length5;

        // Bytes 0 to headerLength-1 are decoded, which includes the 8 bytes the length was read
        // from; the search for "model" below skips them.
        string headerString = Encoding.UTF8.GetString(dataByteArray, 0, headerLength);
        // If "model" is absent, IndexOf gives -1 and Substring throws, which the catch turns into
        // the corrupted-file result.
        int headerStartPos = headerString.IndexOf("model");
        headerString = headerString.Substring(headerStartPos, (headerString.Length - headerStartPos));
        // CR LF becomes a comma so line-separated and comma-separated fields split the same way. A
        // trailing separator leaves an empty element that falls to the default case.
        headerString = headerString.Replace("\r\n", ",");
        string[] headerElements = headerString.Split(',');
        foreach (var element in headerElements)
        {
          var data = element.Split('=');
          // Keys are matched case-insensitively. A known key without "=" makes data[1] throw and
          // fails the whole check, while unknown keys are only logged.
          switch (data[0].ToLower())
          {
            case "webpage version":
              break;
            case "model":
              // The value comparison is also case-insensitive, so "model=brinobex" style lowercase
              // values pass.
              if (data[1].ToUpper() != "BRINOBEX")
              {
                return false;
              }
              break;
            case "type":
              _ = data[1];
              break;
            case "application version":
              _ = data[1];
              break;
            case "disk image version":
              _ = data[1];
              break;
            case "date":
              _ = data[1];
              break;
            default:
              Console.WriteLine("Skipped unrecognised data" + element);
              break;
          }
        }
        return true;
      }
      catch
      {
        MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware file is corrupted. Please re-download it again at https://www.vendor.example/.\n", "Error", PromptAlertWindowButtonEnum.OK);
        return false;
      }
    }


    /// <summary>
    /// Validates the image, uploads it over XMODEM-1K, and then confirms the device and resets it.
    /// Returns true only once the device answers again after the reset. Every failure shows its own
    /// alert and returns false, and exceptions are mapped to either a lost-connection message or
    /// the raw error.
    /// </summary>
    public bool UpdateFirmware_SERIAL_VIA_XMODEM(string diskImageFilePath, bool showConnectionWindowAfterFinishFlag, bool bypassFileSizeCheck)
    {
      bool success = false;
      int percentageFinished = 0;

      string deviceResponse = "";
      try
      {
        if (System.IO.File.Exists(diskImageFilePath))
        {
          byte[] dataByteArray = File.ReadAllBytes(diskImageFilePath);

          System.IO.FileInfo fileInformation = new System.IO.FileInfo(diskImageFilePath);

          // This runs outside the header check's own try, so a file under 8 bytes is caught by
          // this method's outer catch.
          int headerLength = Helper_GetDiskImageHeaderLength(dataByteArray);
          int firmwareLength = 4;
          int webpageLength = 4;
          int webpageBytes = 0x3FD000;
          int applicationBytes = 0x300000;
          // The expected size is the header plus two 4-byte fields plus both fixed regions: with a
          // 256-byte header, 256 + 4 + 4 + 4182016 + 3145728 = 7328008. The file must match this
          // exactly unless bypassFileSizeCheck is set.
          int fileSizeBytes = headerLength + firmwareLength + webpageLength + webpageBytes + applicationBytes;

          if (Helper_GetDiskImageHeaderInformationAndConfirm(dataByteArray) == false)
          {
            return success;
          }

          if (bypassFileSizeCheck == true)
          {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Disk image file size check has been disabled for this attempt.\n\nExpected file size: " + fileSizeBytes.ToString() + " Bytes\nSelected file size: " + fileInformation.Length.ToString() + " Bytes" , "System Override", PromptAlertWindowButtonEnum.Continue);
          }

          /// This is the correct size, update is possible!
          if ((dataByteArray.Length == fileSizeBytes) | (bypassFileSizeCheck == true))
          {
            StopUpdater();
            ProgressStart("Firmware Update");

            // The sender wraps the same SerialPort object returned by MainWindow_GetComPort, so
            // nothing else may use CMD_ComPort during the transfer.
            XMODEM_FullDotNET XM = new XMODEM_FullDotNET(MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);
            // The image size sent is the file's length on disk, so a bypassed size check still
            // announces the true size.
            MainWindow_SendCommand_NoReadReply("xmodem set imagesize " + fileInformation.Length.ToString() + "\n");
            Thread.Sleep(200);
            MainWindow_SendCommand_NoReadReply("xmodem u dati\n");

            // Polls up to 30 times, 2 s apart, so the device has about a minute to print its start
            // prompt. Replies are accumulated so a prompt split across reads is still found.
            int retries = 30;
            while (retries-- > 0)
            {
              // retries is already decremented when this runs, so the bar shows 1 on the first
              // poll and 30 on the last.
              ProgressUpdate(Math.Abs(retries - 30));
              MainWindowHelper.Helper_WaitForXSeconds(2);
              deviceResponse += MainWindow_ReadComms_ReadExisting();
              if (deviceResponse.Contains("Start XMODEM file send now"))
              {
                break;
              }
            }

            if ((deviceResponse.Length > 0) && deviceResponse.Contains("Start XMODEM file send now"))
            {
              XM.Send();

              // The image is queued in 32768-byte slices; the final slice holds whatever remains.
              byte[][] result = Slice.Slices(dataByteArray, 32768).ToArray();
              foreach (var dataBlock in result)
              {
                XM.AddToOutboundPacket(dataBlock);
                // Maps upload progress onto 17 to 100 percent: half the bytes sent gives 17 + 50 *
                // 0.83 = 58.5, shown as 58.
                percentageFinished = (int)((float)17 + (float)(XM.TotalUserDataBytesSent * 100 / dataByteArray.Length) * 0.83f);
                Console.WriteLine("Progress: " + percentageFinished.ToString());
                ProgressUpdate(percentageFinished);
              }
              XM.EndFile();

              ProgressStop();
              // Success needs both every byte acknowledged by the sender and a device reply line
              // without "ERROR".
              deviceResponse = MainWindow_ReadComms_ReadLine();
              if ((XM.TotalUserDataBytesSent == dataByteArray.Length) && (!deviceResponse.Contains("ERROR")))
              {
                // Up to five connection tests. If all fail, the post-decrement leaves retries at
                // -1; a success even on the fifth try leaves it at 0 or more.
                retries = 5;
                while (retries-- > 0)
                {
                  if (TestDeviceConnection())
                  {
                    break;
                  }
                }

                if (retries >= 0)
                {
                  string commandResponse = "";
                  ProgressStart("Resetting Device");
                  try
                  {
                    Console.WriteLine("Resetting device...");
                    // OfflineModeFlag is raised right after sending reset so other serial activity
                    // stays off while the device restarts.
                    MainWindow_SendCommand_NoReadReply("reset\n");
                    OfflineModeFlag = true;
                  }
                  catch { }

                  /// Wait for device to reset
                  int i = 1;
                  // Up to 100 rounds: a 250 ms pause plus one reconnect attempt, which itself
                  // waits 2.5 s when it fails.
                  while (i <= 100)
                  {
                    ProgressUpdate(i);
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    System.Threading.Thread.Sleep(250);
                    try
                    {
                      // One attempt per round, so the UI progress keeps moving between tries; an
                      // empty string means the device answered "ver" again.
                      commandResponse = MainWindow_Reconnect_To_SelectedComport_WithRetries(1);

                      if (string.IsNullOrEmpty(commandResponse))
                      {
                        Console.WriteLine("Reconnected to device after " + (i * 100).ToString() + "ms");
                        ProgressStop();
                        success = true;
                        break;
                      }
                      else
                      {
                        Console.WriteLine("err " + commandResponse);
                      }
                    }
                    catch { }
                    i++;
                  }
                  ProgressStop();
                  // i ends at 101 only when every round failed, which triggers the power-cycle
                  // instructions.
                  if ((string.IsNullOrEmpty(commandResponse) == false) || i > 100)
                  {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update incomplete.\nUnable to reset device.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", PromptAlertWindowButtonEnum.OK);
                  }
                }
                else
                {
                  MainWindowHelper.Helper_Popup_ShowAlertMessage("Device connection lost, Firmware update incomplete.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", PromptAlertWindowButtonEnum.OK);
                }
              }
              else
              {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
              }
            }
            else
            {
              ProgressStop();
              MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start Firmware update. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
            }
          }
          else
          {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file.\nPlease choose the correct file.", "Error", PromptAlertWindowButtonEnum.OK);
            success = false;
          }
        }
        else
        {
          MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file", "Error", PromptAlertWindowButtonEnum.OK);
          success = false;
        }
      }
      catch (Exception xmodemError)
      {
        ProgressStop();
        string errorString = xmodemError.Message.ToString();
        // Both listed messages mean the port went away mid-transfer, so the user is told to retry
        // and keep the cable connected.
        if (errorString == "The XMODEM.Send() method must first be called before XMODEM.AddToOutboundPacket() is used." || errorString == "The port is closed.")
        {
          MainWindowHelper.Helper_Popup_ShowAlertMessage("Connection to BRINOBEX is lost.\nPlease re-attempt to \"Update Firmware\" again to ensure correct product operation.\nDO NOT UNPLUG USB CABLE DURING FIRMWARE UPDATE.", "Failed to update firmware", PromptAlertWindowButtonEnum.OK);
        }
        else
        {
          MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed. Error: " + xmodemError.Message, "Error", PromptAlertWindowButtonEnum.OK);
        }
      }
      return success;
    }

    /// <summary>
    /// Runs the "dev" command through ProcessCommand_serial and only calls GetDeviceVersionRepo
    /// when that succeeds; the return mirrors the command result.
    /// </summary>
    public bool MainWindow_ReadBackDeviceConfig()
    {
      bool result;

      result = ProcessCommand_serial("dev");
      if (result == false)
      {
        return false;
      }
      else
      {
        GetDeviceVersionRepo();
      }
      return true;
    }

    /// <summary>
    /// Stores parsed values in ActiveRepo.Device_Version or DEVICETYPE and returns false in every
    /// branch. Unknown commands change nothing.
    /// </summary>
    public bool MainWindow_ProcessSerialReply(string command, string reply)
    {
      bool result = false;

      if (command == "app_ver")
      {
        // Text after the first ":" is trimmed, every "V" removed and split on dots: "Application
        // Version: V1.2.3" gives [1, 2, 3]. Parts that are not integers become -1. Without a
        // colon, IndexOf is -1 and the whole reply is parsed.
        string[] appVersion = reply.Substring(reply.IndexOf(":") + 1, (reply.Length - reply.IndexOf(":") - 1)).Trim().Replace("V", "").Split('.');
        int[] appVersionInt = new int[appVersion.Length];
        for (int i = 0; i < appVersion.Length; i++)
        {
          if (int.TryParse(appVersion[i], out int val))
          {
            appVersionInt[i] = val;
          }
          else
          {
            appVersionInt[i] = -1;
          }
        }
        ActiveRepo.Device_Version.app = appVersionInt;
      }
      else if (command == "boot_ver")
      {
        string[] bootVersion = reply.Substring(reply.IndexOf(":") + 1, (reply.Length - reply.IndexOf(":") - 1)).Trim().Replace("V", "").Split('.');
        int[] bootVersionInt = new int[bootVersion.Length];
        for (int i = 0; i < bootVersion.Length; i++)
        {
          if (int.TryParse(bootVersion[i], out int val))
          {
            bootVersionInt[i] = val;
          }
          else
          {
            bootVersionInt[i] = -1;
          }
        }
        ActiveRepo.Device_Version.boot = bootVersionInt;
      }
      else if (command == "pcb_rev")
      {
        string[] pcbVersion = reply.Substring(reply.IndexOf(":") + 1, (reply.Length - reply.IndexOf(":") - 1)).Trim().Replace("V", "").Split('.');
        int[] pcbVersionInt = new int[pcbVersion.Length];
        for (int i = 0; i < pcbVersion.Length; i++)
        {
          if (int.TryParse(pcbVersion[i], out int val))
          {
            pcbVersionInt[i] = val;
          }
          else
          {
            pcbVersionInt[i] = -1;
          }
        }
        ActiveRepo.Device_Version.pcbrev = pcbVersionInt;
      }
      else if (command == "dev")
      {
        // The text after the first "=" decides the type, compared case-insensitively; anything
        // else sets Unknown.
        if (reply.Substring(reply.IndexOf("=") + 1, (reply.Length - reply.IndexOf("=") - 1)).Trim().ToUpper() == "BRINOBEX")
        {
          DEVICETYPE = DeviceTypeEnum.BRINOBEX;
        }
        else
        {
          DEVICETYPE = DeviceTypeEnum.Unknown;
        }
      }

      return result;
    }


    /// <summary>
    /// Returns true without reading the UI or writing the repository.
    /// </summary>
    public bool MainWindow_WriteUIValueToRepository()
    {
      return true;
    }

    /// <summary>
    /// Parses trimmed KEY=value lines into ActiveRepo.Bluetooth_Config. Keys are found by substring
    /// containment and the first matching branch wins, so branch order decides which key claims a
    /// line. Returns false for a null array or when an exception triggers the alert and session
    /// deinit, and true otherwise, including for an empty array.
    /// </summary>
    public bool MainWindow_WriteBluetoothConfigToRepository(string[] configArray)
    {
      bool validConfig = false;
      string tempString = "";
      if (configArray != null)
      {
        try
        {
          for (int i = 0; i < configArray.Length; i++)
          {
            // Lines are trimmed in place, so the caller's array is changed too.
            configArray[i] = configArray[i].Trim();
            if (configArray[i].Contains("CONFIG_VERSION="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              ActiveRepo.Bluetooth_Config.CONFIG_VERSION = tempString;
            }
            else if (configArray[i].Contains("BT_NAME="))
            {
              // Takes the text between the first quote and the last character. For
              // BT_NAME="Kitchen" (length 17), the quote is at 8, so Substring(9, 7) gives
              // Kitchen.
              tempString = configArray[i].Substring(configArray[i].IndexOf("\"") + 1, configArray[i].Length - (configArray[i].IndexOf("\"") + 2));
              ActiveRepo.Bluetooth_Config.BT_NAME = tempString;
            }
            else if (configArray[i].Contains("BT_ENABLED="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              // Only "true", in any letter case, enables the option; any other value, including a
              // blank one, disables it.
              if (tempString.ToUpper() == "TRUE")
              {
                ActiveRepo.Bluetooth_Config.BT_ENABLED = true;
              }
              else
              {
                ActiveRepo.Bluetooth_Config.BT_ENABLED = false;
              }
            }
            else if (configArray[i].Contains("PIN_ENABLED="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              if (tempString.ToUpper() == "TRUE")
              {
                ActiveRepo.Bluetooth_Config.PIN_ENABLED = true;
              }
              else
              {
                ActiveRepo.Bluetooth_Config.PIN_ENABLED = false;
              }
            }
            else if (configArray[i].Contains("PIN="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              ActiveRepo.Bluetooth_Config.PIN = tempString.ToString();
            }
            else if (configArray[i].Contains("PHONE_ENABLED="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              if (tempString.ToUpper() == "TRUE")
              {
                ActiveRepo.Bluetooth_Config.PHONE_ENABLED = true;
              }
              else
              {
                ActiveRepo.Bluetooth_Config.PHONE_ENABLED = false;
              }
            }
            else if (configArray[i].Contains("PAIRING_TIMEOUT_ENABLED="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              if (tempString.ToUpper() == "TRUE")
              {
                ActiveRepo.Bluetooth_Config.PAIRING_TIMEOUT_ENABLED = true;
              }
              else
              {
                ActiveRepo.Bluetooth_Config.PAIRING_TIMEOUT_ENABLED = false;
              }
            }
            else if (configArray[i].Contains("TIMEOUT_PERIOD="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              int intVal = 0;
              // A non-numeric period leaves the previous TIMEOUT_PERIOD unchanged.
              if (Int32.TryParse(tempString, out intVal))
              {
                ActiveRepo.Bluetooth_Config.TIMEOUT_PERIOD = intVal;
              }
            }
            else if (configArray[i].Contains("PAIRING_MODE="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              ActiveRepo.Bluetooth_Config.PAIRING_MODE = tempString.ToString();
            }
            else if (configArray[i].Contains("STEREO_ENABLED="))
            {
              tempString = configArray[i].Substring(configArray[i].IndexOf("=") + 1, configArray[i].Length - (configArray[i].IndexOf("=") + 1));
              if (tempString.ToUpper() == "TRUE")
              {
                ActiveRepo.Bluetooth_Config.STEREO_ENABLED = true;
              }
              else
              {
                ActiveRepo.Bluetooth_Config.STEREO_ENABLED = false;
              }
            }
            else
            {
              // Unrecognised lines, including blank ones, are logged and skipped rather than
              // failing the load.
              Console.WriteLine("Unknown command, command is: " + configArray[i]);
            }
          }
          validConfig = true;
        }
        catch (Exception E)
        {
          MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed writing bluetooth configuration, error is:" + E.Message, "Error", PromptAlertWindowButtonEnum.Continue);
          MainWindow_Deinit_Session();
        }
      }
      return validConfig;
    }

    /// <summary>
    /// Reads a configuration file and passes every line after the header to the Bluetooth parser.
    /// Returns false for a missing file, a wrong header or a read error, each with an alert.
    /// </summary>
    public bool MainWindow_LoadConfigFile(string filename)
    {
      string inputLine = "";
      StreamReader sr = null;
      ArrayList ConfigFileArrayList = new ArrayList();

      if (System.IO.File.Exists(filename))
      {
        try
        {
          sr = new StreamReader(filename);
          inputLine = sr.ReadLine();
          // The first line must equal the fixed header exactly. An empty file gives null here,
          // which also fails the comparison and aborts.
          if (String.Compare(inputLine, "# This is a configuration file for an GardaTra product") != 0)
          {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid configuration file format. Aborting operation.", "Error", PromptAlertWindowButtonEnum.Continue);
            sr.Close();
            return false;
          }
          while (((inputLine = sr.ReadLine()) != null))
          {
            ConfigFileArrayList.Add(inputLine);
          }
          // The parser's result is not checked, so the method returns true once the file is read,
          // even if that parser alerted.
          MainWindow_WriteBluetoothConfigToRepository((string[])ConfigFileArrayList.ToArray(typeof(string)));
          sr.Close();
        }
        catch (Exception E)
        {
          if (sr != null)
          {
            sr.Close();
          }
          MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not read file. Original error: " + E.Message, "Error", PromptAlertWindowButtonEnum.Continue);
          return false;
        }
      }
      else
      {
        MainWindowHelper.Helper_Popup_ShowAlertMessage("File does not exist. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Detaches the window's event handlers, refreshes the serial label, all sixteen wall-panel
    /// controls (zones A to D, four each) and the override toggle, then reattaches them. Any new
    /// control refresh belongs between those two calls.
    /// </summary>
    public void MainWindowRedraw()
    {
      MainWindowRemoveEventHandlers();
      label_connectedDeviceserialNumber.Content = ActiveRepo.Device_Version.serial;
      wallpanelPairedUserControl_ZoneA_WP1.UpdateFormValues();
      wallpanelPairedUserControl_ZoneA_WP2.UpdateFormValues();
      wallpanelPairedUserControl_ZoneA_WP3.UpdateFormValues();
      wallpanelPairedUserControl_ZoneA_WP4.UpdateFormValues();
      wallpanelPairedUserControl_ZoneB_WP1.UpdateFormValues();
      wallpanelPairedUserControl_ZoneB_WP2.UpdateFormValues();
      wallpanelPairedUserControl_ZoneB_WP3.UpdateFormValues();
      wallpanelPairedUserControl_ZoneB_WP4.UpdateFormValues();
      wallpanelPairedUserControl_ZoneC_WP1.UpdateFormValues();
      wallpanelPairedUserControl_ZoneC_WP2.UpdateFormValues();
      wallpanelPairedUserControl_ZoneC_WP3.UpdateFormValues();
      wallpanelPairedUserControl_ZoneC_WP4.UpdateFormValues();
      wallpanelPairedUserControl_ZoneD_WP1.UpdateFormValues();
      wallpanelPairedUserControl_ZoneD_WP2.UpdateFormValues();
      wallpanelPairedUserControl_ZoneD_WP3.UpdateFormValues();
      wallpanelPairedUserControl_ZoneD_WP4.UpdateFormValues();
      MainWindow_UpdateOverrideBackPanelToggle();
      MainWindowAddEventHandlers();
    }

    #endregion
  }
}
