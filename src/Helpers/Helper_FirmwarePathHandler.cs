/*
 * Keeps the fixed locations of folders and files on the device's storage as private static
 * strings, each returned unchanged by a matching GET_ method. Entries are grouped by feature: SD
 * card, firmware, the main configuration and its zip, slaves, scheduler, daylight savings and
 * metadata. Most groups have a folder name without a trailing slash, a folder path with one, and
 * full file paths inside that folder, all written with forward slashes. Nothing in this class
 * assigns the strings after initialisation, so every caller gets the same values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using PelteNia.DialogBoxes;


namespace PelteNia.Helpers
{
    /// <summary>
    /// Static, so any page can read the paths without an instance; the path strings are its only
    /// state.
    /// </summary>
    public static class Helper_FirmwarePathHandler
    {
        #region SD Card

        /// <summary>
        /// The only entry on the "A:" drive; every other location here is on "D:".
        /// </summary>
        private static String Path_SDCardFolderName
            = "A:";


        /// <summary>
        /// The trailing slash lets callers append a file name directly, so "A:/" plus a file name
        /// forms a full path without adding a separator.
        /// </summary>
        private static String Path_SDCardFolderPath
            = "A:/";



        public static String GET_Path_SDCardFolderName()
            => Path_SDCardFolderName;



        public static String GET_Path_SDCardFolderPath()
            => Path_SDCardFolderPath;


        #endregion


        #region FW


        /// <summary>
        /// The name form refers to the folder itself; the path form below adds the slash for
        /// building file paths inside it.
        /// </summary>
        private static String Path_AccessoryFirmwareFolderName
            = "D:/fw";


        private static String Path_AccessoryFirmwareFolderPath
            = "D:/fw/";


        public static String GET_Path_AccessoryFirmwareFolderName()
            => Path_AccessoryFirmwareFolderName;


        public static String GET_Path_AccessoryFirmwareFolderPath()
            => Path_AccessoryFirmwareFolderPath;


        #endregion


        #region BRINOBEX

        /// <summary>
        /// Unlike the other groups, both BRINOBEX entries are files placed directly in the drive root
        /// rather than in a sub-folder.
        /// </summary>
        private static String Path_Z624FilePathAndName
            = "D:/BRINOBEX.CFG";


        private static String Path_AllZippedConfigurationFilePathAndName
            = "D:/AllZippedConfiguration.zip";


        public static String GET_Path_Z624FilePathAndName()
            => Path_Z624FilePathAndName;


        public static String GET_Path_AllZippedConfigurationFilePathAndName()
            => Path_AllZippedConfigurationFilePathAndName;


        #endregion


        #region Slaves

        /// <summary>
        /// The slave folder and the slave configuration folder are separate locations; the zip
        /// below lives in the configuration folder, not here.
        /// </summary>
        private static String Path_AccessorySlaveFolderName
            = "D:/slaves";


        private static String Path_AccessorySlaveFolderPath
            = "D:/slaves/";


        private static String Path_AccessorySlavesConfigurationFolderName
            = "D:/slavesConfiguration";


        private static String Path_AccessorySlavesConfigurationFolderPath
            = "D:/slavesConfiguration/";


        /// <summary>
        /// Sits inside slavesConfiguration, so anything that clears that folder also removes this
        /// zip.
        /// </summary>
        private static String Path_AccessoryZippedSlavesConfigurationFilePathAndName
            = "D:/slavesConfiguration/slavesConfiguration.zip";


        public static String GET_Path_AccessorySlaveFolderName()
            => Path_AccessorySlaveFolderName;


        public static String GET_Path_AccessorySlaveFolderPath()
            => Path_AccessorySlaveFolderPath;


        public static String GET_Path_AccessorySlavesConfigurationFolderName()
            => Path_AccessorySlavesConfigurationFolderName;


        public static String GET_Path_AccessorySlavesConfigurationFolderPath()
            => Path_AccessorySlavesConfigurationFolderPath;


        public static String GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName()
            => Path_AccessoryZippedSlavesConfigurationFilePathAndName;

        #endregion


        #region Scheduler


        private static String Path_SchedulerFolderName
            = "D:/scheduler";


        private static String Path_SchedulerFolderPath
            = "D:/scheduler/";


        /// <summary>
        /// The three scheduler JSON files and the UI zip all live under "D:/scheduler/", matching
        /// the folder path above.
        /// </summary>
        private static String Path_SchedulerTaskListFilePathAndName
            = "D:/scheduler/SchedulerTaskList.json";


        private static String Path_SchedulerTaskGroupListFilePathAndName
            = "D:/scheduler/SchedulerTaskGroupList.json";


        private static String Path_SchedulerDayGroupListFilePathAndName
            = "D:/scheduler/SchedulerDayGroupList.json";

        private static String Path_SchedulerZippedSchedulerUIConfigurationFilePathAndName
            = "D:/scheduler/SchedulerUIConfiguration.zip";


        public static String GET_Path_SchedulerFolderName()
            => Path_SchedulerFolderName;


        public static String GET_Path_SchedulerFolderPath()
            => Path_SchedulerFolderPath;


        public static String GET_Path_SchedulerTaskListFilePathAndName()
            => Path_SchedulerTaskListFilePathAndName;


        public static String GET_Path_SchedulerTaskGroupListFilePathAndName()
            => Path_SchedulerTaskGroupListFilePathAndName;


        public static String GET_Path_SchedulerDayGroupListFilePathAndName()
            => Path_SchedulerDayGroupListFilePathAndName;


        /// <summary>
        /// The getter name drops the second "Scheduler" that appears in the field name.
        /// </summary>
        public static String GET_Path_SchedulerZippedUIConfigurationFilePathAndName()
            => Path_SchedulerZippedSchedulerUIConfigurationFilePathAndName;


        #endregion


        #region Day Light Savings


        private static String Path_DaylightSavingsFolderName
            = "D:/daylightSavings";


        private static String Path_DaylightSavingsFolderPath
            = "D:/daylightSavings/";


        /// <summary>
        /// A single JSON file inside the daylight savings folder.
        /// </summary>
        private static String Path_DaylightSavingsFilePathAndName
            = "D:/daylightSavings/daylightSavings.json";


        public static String GET_Path_DaylightSavingsFolderName()
            => Path_DaylightSavingsFolderName;


        public static String GET_Path_DaylightSavingsFolderPath()
            => Path_DaylightSavingsFolderPath;


        public static String GET_Path_DaylightSavingsFilePathAndName()
            => Path_DaylightSavingsFilePathAndName;



        #endregion


        #region Metadata


        private static String Path_MetadataFolderName
            = "D:/metadata";


        private static String Path_MetadataFolderPath
            = "D:/metadata/";


        /// <summary>
        /// The only .txt entry here; the other files are .CFG, .json or .zip.
        /// </summary>
        private static String Path_MetadataFilePathAndName
            = "D:/metadata/metadata.txt";


        public static String GET_Path_MetadataFolderName()
            => Path_MetadataFolderName;


        public static String GET_Path_MetadataFolderPath()
            => Path_MetadataFolderPath;


        public static String GET_Path_MetadataFilePathAndName()
            => Path_MetadataFilePathAndName;




        #endregion

    }
}
