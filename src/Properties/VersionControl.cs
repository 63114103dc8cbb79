/*
 * Builds a table that pairs UI versions with firmware versions, as a list of
 * RepoConfig.VersionNumbers filled in one entry at a time. Each entry sets a UI version and a
 * firmware version, and puts -1 in Major, Minor and Build of all five accessory fields. The list
 * is built afresh on every call, so a caller may change it without affecting later calls.
 */
using System.Collections.Generic;

namespace PelteNia.Properties
{
    internal class VersionControl
    {
        /// <summary>
        /// Returns four entries in rising UI order: UI 0.0.0 with firmware 0.31.0, 1.0.0 with
        /// 1.0.0, 1.1.0 with 1.2.0, and 1.2.0 with 1.3.0. Appending a new block at the end keeps
        /// that order.
        /// </summary>
        public static List<Repository.RepoConfig.VersionNumbers> VersionControl_GenerateCompatibleVersionTable() {
            List<Repository.RepoConfig.VersionNumbers> newList = new List<Repository.RepoConfig.VersionNumbers>();

            // The first entry pairs UI 0.0.0 with firmware 0.31.0, so the UI and firmware numbers
            // need not match within an entry.
            Repository.RepoConfig.VersionNumbers newVersion = new Repository.RepoConfig.VersionNumbers();
            newVersion.UIVersion.Major = 0;
            newVersion.UIVersion.Minor = 0;
            newVersion.UIVersion.Build = 0;
            newVersion.FirmwareVersion.Major = 0;
            newVersion.FirmwareVersion.Minor = 31;
            newVersion.FirmwareVersion.Build = 0;
            // All three parts of every accessory field are -1 in each of the four entries; no
            // entry gives an accessory a real version.
            newVersion.WP4R_WPVOL.Major = -1;
            newVersion.WP4R_WPVOL.Minor = -1;
            newVersion.WP4R_WPVOL.Build = -1;
            newVersion.WP10.Major = -1;
            newVersion.WP10.Minor = -1;
            newVersion.WP10.Build = -1;
            newVersion.WPBT.Major = -1;
            newVersion.WPBT.Minor = -1;
            newVersion.WPBT.Build = -1;
            newVersion.PagingStation.Major = -1;
            newVersion.PagingStation.Minor = -1;
            newVersion.PagingStation.Build = -1;
            newVersion.ISCP.Major = -1;
            newVersion.ISCP.Minor = -1;
            newVersion.ISCP.Build = -1;
            newList.Add(newVersion);

            // A new VersionNumbers is made before each block. If the type is a reference type,
            // reusing the old one would make every list element the same object holding the last
            // block's values.
            newVersion = new Repository.RepoConfig.VersionNumbers();
            newVersion.UIVersion.Major = 1;
            newVersion.UIVersion.Minor = 0;
            newVersion.UIVersion.Build = 0;
            newVersion.FirmwareVersion.Major = 1;
            newVersion.FirmwareVersion.Minor = 0;
            newVersion.FirmwareVersion.Build = 0;
            newVersion.WP4R_WPVOL.Major = -1;
            newVersion.WP4R_WPVOL.Minor = -1;
            newVersion.WP4R_WPVOL.Build = -1;
            newVersion.WP10.Major = -1;
            newVersion.WP10.Minor = -1;
            newVersion.WP10.Build = -1;
            newVersion.WPBT.Major = -1;
            newVersion.WPBT.Minor = -1;
            newVersion.WPBT.Build = -1;
            newVersion.PagingStation.Major = -1;
            newVersion.PagingStation.Minor = -1;
            newVersion.PagingStation.Build = -1;
            newVersion.ISCP.Major = -1;
            newVersion.ISCP.Minor = -1;
            newVersion.ISCP.Build = -1;
            newList.Add(newVersion);

            // UI 1.1.0 is paired with firmware 1.2.0, so from here on the firmware minor runs one
            // ahead of the UI minor.
            newVersion = new Repository.RepoConfig.VersionNumbers();
            newVersion.UIVersion.Major = 1;
            newVersion.UIVersion.Minor = 1;
            newVersion.UIVersion.Build = 0;
            newVersion.FirmwareVersion.Major = 1;
            newVersion.FirmwareVersion.Minor = 2;
            newVersion.FirmwareVersion.Build = 0;
            newVersion.WP4R_WPVOL.Major = -1;
            newVersion.WP4R_WPVOL.Minor = -1;
            newVersion.WP4R_WPVOL.Build = -1;
            newVersion.WP10.Major = -1;
            newVersion.WP10.Minor = -1;
            newVersion.WP10.Build = -1;
            newVersion.WPBT.Major = -1;
            newVersion.WPBT.Minor = -1;
            newVersion.WPBT.Build = -1;
            newVersion.PagingStation.Major = -1;
            newVersion.PagingStation.Minor = -1;
            newVersion.PagingStation.Build = -1;
            newVersion.ISCP.Major = -1;
            newVersion.ISCP.Minor = -1;
            newVersion.ISCP.Build = -1;
            newList.Add(newVersion);

            newVersion = new Repository.RepoConfig.VersionNumbers();
            newVersion.UIVersion.Major = 1;
            newVersion.UIVersion.Minor = 2;
            newVersion.UIVersion.Build = 0;
            newVersion.FirmwareVersion.Major = 1;
            newVersion.FirmwareVersion.Minor = 3;
            newVersion.FirmwareVersion.Build = 0;
            newVersion.WP4R_WPVOL.Major = -1;
            newVersion.WP4R_WPVOL.Minor = -1;
            newVersion.WP4R_WPVOL.Build = -1;
            newVersion.WP10.Major = -1;
            newVersion.WP10.Minor = -1;
            newVersion.WP10.Build = -1;
            newVersion.WPBT.Major = -1;
            newVersion.WPBT.Minor = -1;
            newVersion.WPBT.Build = -1;
            newVersion.PagingStation.Major = -1;
            newVersion.PagingStation.Minor = -1;
            newVersion.PagingStation.Build = -1;
            newVersion.ISCP.Major = -1;
            newVersion.ISCP.Minor = -1;
            newVersion.ISCP.Build = -1;
            newList.Add(newVersion);

            // Entries stay in the order they were added; nothing sorts the list.
            return newList;
        }


    }
}
