/*
 * Holds the program's folder and file locations as static strings that other code reads through
 * the GET_ accessors. The fields start out with a default layout under the per-user roaming
 * ApplicationData folder, plus two paths based on the installation directory.
 * InitialiseDirectoryPath rebuilds every roaming path under a per-device subfolder named by the
 * serial number, then creates some of those folders. A read before InitialiseDirectoryPath gets
 * the default layout. Calling it again with another serial number repoints every roaming accessor,
 * but not the installation ones.
 */
using System;
using PelteNia.DialogBoxes;

namespace PelteNia.Helpers {
    public static class Helper_ApplicationPathHandler {

        /// <summary>
        /// Helper_CreateDirectories Create directories that need to exist.
        /// </summary> 
        public static void Helper_CreateDirectories() {
            // Only five folders are made here: the device root, slaves, SlavesConfiguration, temp
            // and Resources. Backup, Scheduler with its two subfolders, Logs, DaylightSavings and
            // Metadata are not made by this method;
            // FileNamePath_CheckAndCreateDirectoryIfDoesNotExist can create a file's parent folder
            // when it is needed. CreateDirectory builds any missing intermediate levels and does
            // nothing for a folder that already exists, so calling this again is harmless. There
            // is no try/catch, so a permission or I/O failure reaches the caller.
            System.IO.Directory.CreateDirectory( Path_AppRoamingFolderPath );
            System.IO.Directory.CreateDirectory( Path_AppRoamingSlaveFolderPath );
            System.IO.Directory.CreateDirectory( Path_AppRoamingSlavesConfigurationFolderPath );
            System.IO.Directory.CreateDirectory( Path_AppRoamingTempFolderPath );
            System.IO.Directory.CreateDirectory( Path_AppRoamingResourcesFolderPath );
        }// END Function: Helper_CreateDirectories

        /// <summary>
        /// InitialiseDirectoryPath Initialises the application paths for a device.
        /// </summary> 
        public static void  InitialiseDirectoryPath( string serialNumber ) {
            // Rebuilds all roaming folder and file paths for one device, then calls
            // Helper_CreateDirectories. The serial number is inserted unchanged as one folder
            // segment in every path, so any separator characters it contains add further folder
            // levels.
            Path_DeviceSerialNumber = serialNumber;

            // Folder
            Path_AppRoamingFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber );
            // Each folder is stored twice. The ...FolderName form has no trailing separator, and
            // the ...FolderPath form ends with a backslash, so a file name can be appended by
            // plain concatenation. Take serial number 1234: the temp pair becomes
            // <ApplicationData>\<fixed root>\1234\temp and <ApplicationData>\<fixed
            // root>\1234\temp\. Path.Combine adds a separator only between the ApplicationData
            // folder and the relative tail. The backslashes inside the tail are literal text.
            Path_AppRoamingFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\" );
            // slaves and SlavesConfiguration are two separate sibling folders under the device
            // root, and both are among the five that Helper_CreateDirectories makes.
            Path_AppRoamingSlaveFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\slaves" );
            Path_AppRoamingSlaveFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\slaves\\" );
            Path_AppRoamingSlavesConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\SlavesConfiguration" );
            Path_AppRoamingSlavesConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\SlavesConfiguration\\" );
            Path_AppRoamingTempFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\temp" );
            Path_AppRoamingTempFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\temp\\" );
            Path_AppRoamingResourcesFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Resources" );
            Path_AppRoamingResourcesFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Resources\\" );
            // Backup is set here but is not created by Helper_CreateDirectories, so it may not
            // exist on disk after initialisation.
            Path_AppRoamingBackupFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Backup" );
            Path_AppRoamingBackupFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Backup\\" );
            // Scheduler is the only folder with nested subfolders. SchedulerUIConfiguration and
            // SchedulerFirmwareConfiguration sit inside it, and none of the three is created by
            // Helper_CreateDirectories.
            Path_AppRoamingSchedulerFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler" );
            Path_AppRoamingSchedulerFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\" );
            Path_AppRoamingSchedulerUIConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration" );
            Path_AppRoamingSchedulerUIConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\" );
            Path_AppRoamingSchedulerFirmwareConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerFirmwareConfiguration" );
            Path_AppRoamingSchedulerFirmwareConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerFirmwareConfiguration\\" );
            // Logs and DaylightSavings, like Backup, exist only as strings after this method,
            // because neither is in the create list.
            Path_AppRoamingLogsFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Logs" );
            Path_AppRoamingLogsFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Logs\\" );
            Path_AppRoamingDaylightSavingsFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\DaylightSavings" );
            Path_AppRoamingDaylightSavingsFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\DaylightSavings\\" );
            // The Metadata folder pair has no GET_ accessor in this class. Only the metadata.txt
            // file inside it is exposed, through GET_Path_AppRoamingMetadataFileName.
            Path_AppRoamingMetadataFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Metadata" );
            Path_AppRoamingMetadataFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Metadata\\" );

            // Filenames
            Path_AppRoamingZ624FileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\BRINOBEX.cfg" );
            // File paths are built the same way but never end with a separator. The first four
            // files sit directly in the device root. AllZippedConfiguration.zip and
            // configurationBackup.zip are two different archives even though their field names
            // differ only in word order (AllZipped versus ZippedAll), so choose the getter by the
            // file it returns.
            Path_AppRoamingAllZippedConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\AllZippedConfiguration.zip" );
            Path_AppRoamingRepoConfigFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\BRINOBEX_Configuration.txt" );
            Path_AppRoamingZippedAllConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\configurationBackup.zip" );
            // These four JSON lists and schedulerConfiguration.json all live in
            // SchedulerUIConfiguration. That folder is not created during initialisation, so
            // writing any of them first needs the folder made.
            Path_AppRoamingSchedulerTaskListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\schedulerTaskList.json" );
            Path_AppRoamingSchedulerTaskGroupListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\schedulerTaskGroupList.json" );
            Path_AppRoamingSchedulerDayGroupListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\schedulerDayGroupList.json" );
            Path_AppRoamingSchedulerDayScheduleListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\schedulerDayScheduleList.json" );
            Path_AppRoamingSchedulerConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\SchedulerUIConfiguration\\schedulerConfiguration.json" );
            // This archive sits in Scheduler, one level above SchedulerUIConfiguration, so it is
            // not one of the files inside the folder it is named after.
            Path_AppRoamingZippedSchedulerUIConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Scheduler\\schedulerUIConfiguration.zip" );
            Path_AppRoamingDaylightSavingsFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\DaylightSavings\\daylightSavings.json" );
            // Unlike the scheduler archive, the slaves archive sits inside the folder it is named
            // after, SlavesConfiguration, which Helper_CreateDirectories does create.
            Path_AppRoamingZippedSlavesConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\SlavesConfiguration\\slavesConfiguration.zip" );
            // metadata.txt sits in Metadata, a folder this class does not create.
            Path_AppRoamingMetadataFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" + serialNumber + "\\Metadata\\metadata.txt" );

            // Create directories
            Helper_CreateDirectories();
        }// END Function: InitialiseDirectoryPath

        /// <summary>
        /// The installation getters are never affected by InitialiseDirectoryPath, because that
        /// method does not assign these two fields. They keep the values fixed when the class was
        /// first used.
        /// </summary>
        public static string GET_Path_InstallationBaseFolderName() { return Path_InstallationBaseFolderName; }
        public static string GET_Path_InstallationFirmwareFolderName() { return Path_InstallationFirmwareFolderName; }
        /// <summary>
        /// Each accessor returns whatever its field holds at the moment of the call. Before
        /// InitialiseDirectoryPath that is the default layout, after it the serial-number layout,
        /// and after a later call the newest layout. Strings are immutable, so a caller that stored
        /// a returned path keeps the old location after re-initialisation.
        /// </summary>
        public static string GET_Path_AppRoamingFolderName() { return Path_AppRoamingFolderName; }
        public static string GET_Path_AppRoamingFolderPath() { return Path_AppRoamingFolderPath; }
        public static string GET_Path_AppRoamingSlaveFolderName() { return Path_AppRoamingSlaveFolderName; }
        public static string GET_Path_AppRoamingSlaveFolderPath() { return Path_AppRoamingSlaveFolderPath; }
        public static string GET_Path_AppRoamingSlavesConfigurationFolderName() { return Path_AppRoamingSlavesConfigurationFolderName; }
        public static string GET_Path_AppRoamingSlavesConfigurationFolderPath() { return Path_AppRoamingSlavesConfigurationFolderPath; }
        public static string GET_Path_AppRoamingTempFolderName() { return Path_AppRoamingTempFolderName; }
        public static string GET_Path_AppRoamingTempFolderPath() { return Path_AppRoamingTempFolderPath; }
        public static string GET_Path_AppRoamingResourcesFolderName() { return Path_AppRoamingResourcesFolderName; }
        public static string GET_Path_AppRoamingResourcesFolderPath() { return Path_AppRoamingResourcesFolderPath; }
        public static string GET_Path_AppRoamingBackupFolderName() { return Path_AppRoamingBackupFolderName; }
        public static string GET_Path_AppRoamingBackupFolderPath() { return Path_AppRoamingBackupFolderPath; }
        public static string GET_Path_AppRoamingSchedulerFolderName() { return Path_AppRoamingSchedulerFolderName; }
        public static string GET_Path_AppRoamingSchedulerFolderPath() { return Path_AppRoamingSchedulerFolderPath; }
        public static string GET_Path_AppRoamingSchedulerUIConfigurationFolderName() { return Path_AppRoamingSchedulerUIConfigurationFolderName; }
        public static string GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() { return Path_AppRoamingSchedulerUIConfigurationFolderPath; }
        public static string GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderName() { return Path_AppRoamingSchedulerFirmwareConfigurationFolderName; }
        public static string GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() { return Path_AppRoamingSchedulerFirmwareConfigurationFolderPath; }
        public static string GET_Path_AppRoamingLogsFolderName() { return Path_AppRoamingLogsFolderName; }
        public static string GET_Path_AppRoamingLogsFolderPath() { return Path_AppRoamingLogsFolderPath; }
        public static string GET_Path_AppRoamingDaylightSavingsFolderName() { return Path_AppRoamingDaylightSavingsFolderName; }
        public static string GET_Path_AppRoamingDaylightSavingsFolderPath() { return Path_AppRoamingDaylightSavingsFolderPath; }
        /// <summary>
        /// The file getters return complete file paths without a trailing separator. They can be
        /// passed directly to file APIs or to FileNamePath_CheckAndCreateDirectoryIfDoesNotExist.
        /// </summary>
        public static string GET_Path_AppRoamingZ624FileName() { return Path_AppRoamingZ624FileName; }
        public static string GET_Path_AppRoamingAllZippedConfigurationFileName() { return Path_AppRoamingAllZippedConfigurationFileName; }
        public static string GET_Path_AppRoamingRepoConfigFileName() { return Path_AppRoamingRepoConfigFileName; }
        public static string GET_Path_AppRoamingZippedAllConfigurationFileName() { return Path_AppRoamingZippedAllConfigurationFileName; }
        public static string GET_Path_AppRoamingSchedulerTaskListFileName() { return Path_AppRoamingSchedulerTaskListFileName; }
        public static string GET_Path_AppRoamingSchedulerTaskGroupListFileName() { return Path_AppRoamingSchedulerTaskGroupListFileName; }
        public static string GET_Path_AppRoamingSchedulerDayGroupListFileName() { return Path_AppRoamingSchedulerDayGroupListFileName; }
        public static string GET_Path_AppRoamingSchedulerDayScheduleListFileName() { return Path_AppRoamingSchedulerDayScheduleListFileName; }
        public static string GET_Path_AppRoamingSchedulerConfigurationFileName() { return Path_AppRoamingSchedulerConfigurationFileName; }
        public static string GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName() { return Path_AppRoamingZippedSchedulerUIConfigurationFileName; }
        public static string GET_Path_AppRoamingDaylightSavingsFileName() { return Path_AppRoamingDaylightSavingsFileName; }
        public static string GET_Path_AppRoamingZippedSlavesConfigurationFileName() { return Path_AppRoamingZippedSlavesConfigurationFileName; }
        /// <summary>
        /// Every file field has a getter. Of the folder fields, only the Metadata pair lacks one.
        /// </summary>
        public static string GET_Path_AppRoamingMetadataFileName() { return Path_AppRoamingMetadataFileName; }

        


        // Application paths
        static string Path_InstallationBaseFolderName = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// BaseDirectory is the folder the application was loaded from. Nothing in this class
        /// reassigns either installation field, so Firmware always resolves next to the installed
        /// program, whatever device serial number is set. Path.Combine inserts a separator only if
        /// BaseDirectory does not already end with one.
        /// </summary>
        static string Path_InstallationFirmwareFolderName = System.IO.Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Firmware" );
        /// <summary>
        /// These defaults apply until InitialiseDirectoryPath runs. They use the same layout as the
        /// per-device paths but without the serial-number segment, so the fixed root itself serves
        /// as the device root. For example, the default temp path &lt;ApplicationData&gt;\&lt;fixed
        /// root&gt;\temp\ becomes &lt;ApplicationData&gt;\&lt;fixed root&gt;\1234\temp\ after
        /// initialising with 1234. Static initialisers run once, when the class is first accessed,
        /// so GetFolderPath is read at that moment.
        /// </summary>
        static string Path_AppRoamingFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX" );
        static string Path_AppRoamingFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\" );
        static string Path_AppRoamingSlaveFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\slaves" );
        static string Path_AppRoamingSlaveFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\slaves\\" );
        static string Path_AppRoamingSlavesConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\SlavesConfiguration" );
        static string Path_AppRoamingSlavesConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\SlavesConfiguration\\" );
        static string Path_AppRoamingTempFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\temp" );
        static string Path_AppRoamingTempFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\temp\\" );
        static string Path_AppRoamingResourcesFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Resources" );
        static string Path_AppRoamingResourcesFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Resources\\" );
        static string Path_AppRoamingBackupFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Backup" );
        static string Path_AppRoamingBackupFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Backup\\" );
        static string Path_AppRoamingSchedulerFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler" );
        static string Path_AppRoamingSchedulerFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\" );
        static string Path_AppRoamingSchedulerUIConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration" );
        static string Path_AppRoamingSchedulerUIConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\" );
        static string Path_AppRoamingSchedulerFirmwareConfigurationFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerFirmwareConfiguration" );
        static string Path_AppRoamingSchedulerFirmwareConfigurationFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerFirmwareConfiguration\\" );
        static string Path_AppRoamingLogsFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Logs" );
        static string Path_AppRoamingLogsFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Logs\\" );
        static string Path_AppRoamingDaylightSavingsFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\DaylightSavings" );
        static string Path_AppRoamingDaylightSavingsFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\DaylightSavings\\" );
        static string Path_AppRoamingMetadataFolderName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Metadata" );
        static string Path_AppRoamingMetadataFolderPath = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Metadata\\" );
        /// <summary>
        /// The default file paths mirror the per-device ones minus the serial segment. A file
        /// written through one of these before initialisation is therefore not found at the
        /// per-device path once InitialiseDirectoryPath has run.
        /// </summary>
        static string Path_AppRoamingZ624FileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\BRINOBEX.cfg" );
        static string Path_AppRoamingAllZippedConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\AllZippedConfiguration.zip" );
        static string Path_AppRoamingRepoConfigFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\BRINOBEX_Configuration.txt" );
        static string Path_AppRoamingZippedAllConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\configurationBackup.zip" );
        static string Path_AppRoamingSchedulerTaskListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\schedulerTaskList.json" );
        static string Path_AppRoamingSchedulerTaskGroupListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\schedulerTaskGroupList.json" );
        static string Path_AppRoamingSchedulerDayGroupListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\schedulerDayGroupList.json" );
        static string Path_AppRoamingSchedulerDayScheduleListFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\schedulerDayScheduleList.json" );
        static string Path_AppRoamingSchedulerConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\SchedulerUIConfiguration\\schedulerConfiguration.json" );
        static string Path_AppRoamingZippedSchedulerUIConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Scheduler\\schedulerUIConfiguration.zip" );
        static string Path_AppRoamingDaylightSavingsFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\DaylightSavings\\daylightSavings.json" );
        static string Path_AppRoamingZippedSlavesConfigurationFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\SlavesConfiguration\\slavesConfiguration.zip" );
        static string Path_AppRoamingMetadataFileName = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GardaTra\\BRINOBEX\\Metadata\\metadata.txt" );
        /// <summary>
        /// This field starts empty and is assigned only by InitialiseDirectoryPath. The path fields
        /// are not derived from it, because each one embeds the serialNumber argument directly.
        /// </summary>
        static string Path_DeviceSerialNumber = "";
    }// END Class: Helper_ApplicationPathHandler
}// END NAMESPACE: PelteNia.Helpers
