/*
 * Rewrites downloaded remote settings in the app's roaming temp folder so stereo pairing is off,
 * and raises each remote's version number to mark the change. Each sub-folder of "slaves" whose
 * name contains "EW" or "FR" is scanned: its bt.cfg gets STEREO_ENABLED forced to FALSE and its
 * version.json gets ConfigVersionNumber increased by one. Both files are deleted and rewritten in
 * place. In offline mode it does nothing, and failures inside the loop return false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.IO;
using System.Net.Http.Headers;
using System.Windows;
using PelteNia.Repository;
using PelteNia.DialogBoxes;
using System.IO.Ports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;




namespace PelteNia.Helpers
{
    internal static class Helper_RemotesConfigurationHandler
    {

        /// <summary>
        /// A custom version update of the Stereo Remote pairing files.
        /// </summary>
        public static Boolean Helper_Remotes_CustomUpdateRemotesConfiguration()
        {
            string path_AppRoaming_TempFolderName = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();

            // Offline mode counts as success, so callers carry on without the temp files being
            // touched.
            if ( ( ( MainWindow ) ( Application.Current.MainWindow ) ).OfflineModeFlag == true )
            {
                return true;
            }

            // The listing runs before the try, so an error here reaches the caller as an exception
            // rather than a false result.
            List<string> slavePaths = Directory.GetDirectories( path_AppRoaming_TempFolderName + @"\slaves" ).ToList();
            try
            {

                foreach ( string slavePath in slavePaths )
                {
                    // Takes the text after the last backslash, which is the folder's own name; a
                    // path ending in "\slaves\X" gives "X".
                    var slaveName = slavePath.Substring( slavePath.LastIndexOf( @"\" ) + 1 );
                    if ( slaveName.Contains( "EW" ) || slaveName.Contains( "FR" ) )
                    {
                        List<string> folderPaths = Directory.GetFiles( path_AppRoaming_TempFolderName + @"\slaves\" + slaveName ).ToList();
                        foreach ( string folderPath in folderPaths )
                        {
                            // Both values are reset for every file, so each bt.cfg is handled on
                            // its own.
                            int index = 0;
                            bool stereoFixed = false;
                            // Matches a substring of the full path, so any file whose path
                            // contains "bt.cfg" is rewritten.
                            if ( folderPath.Contains( @"bt.cfg" ) )
                            {
                                String slaveWrittenConfiguration = "";
                                using ( StreamReader read = new StreamReader( folderPath ) )
                                {
                                    do
                                    {
                                        index++;

                                        String nextLine = read.ReadLine() ?? "";
                                        // If no STEREO_ENABLED line has been seen yet, the setting
                                        // is inserted just before a line made of a single NUL
                                        // character; that NUL line is still copied after it.
                                        if ( nextLine.Equals( "\0" ) && stereoFixed == false )
                                        {
                                            slaveWrittenConfiguration += "STEREO_ENABLED=FALSE" +
                                            System.Environment.NewLine;
                                            stereoFixed = true;
                                        }
                                        // Empty lines are dropped, so the rewritten file has no
                                        // blank lines.
                                        if ( nextLine != "" )
                                        {
                                            if ( nextLine.Contains( "STEREO_ENABLED" ) )
                                            {
                                                // Only the exact TRUE form is changed and a FALSE
                                                // line is copied as is; either way stereoFixed stops
                                                // a second entry from being inserted later.
                                                nextLine = nextLine.Replace( "STEREO_ENABLED=TRUE", "STEREO_ENABLED=FALSE" );
                                                stereoFixed = true;

                                            }
                                            slaveWrittenConfiguration += nextLine + System.Environment.NewLine;
                                        }

                                    } while ( read.EndOfStream != true );
                                }

                                // The whole new content is built in memory while the reader is
                                // open, so the file can be deleted after the reader closes and
                                // written back in one call.
                                File.Delete( folderPath );
                                File.WriteAllText( folderPath, slaveWrittenConfiguration );

                            }

                            if ( folderPath.Contains( @"version.json" ) )
                            {

                                String updatedValue = string.Empty;
                                Repository.RepoConfig.Config_Version tmp_Version = new Repository.RepoConfig.Config_Version();


                                using ( FileStream stream = new FileStream( folderPath, FileMode.Open, FileAccess.Read ) )
                                using ( StreamReader reader = new StreamReader( stream, Encoding.UTF8 ) )
                                {
                                    // Trimmed so surrounding whitespace or a trailing newline does
                                    // not reach the JSON conversion.
                                    updatedValue = reader.ReadToEnd().Trim();
                                    reader.Close();
                                    stream.Close();
                                }

                                tmp_Version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject( updatedValue );
                                // A stored ConfigVersionNumber of 4 is written back as 5; every
                                // run raises it again.
                                tmp_Version.ConfigVersionNumber = ( tmp_Version.ConfigVersionNumber ) + 1;


                                File.Delete( folderPath );

                                using ( StreamWriter outputFile = new StreamWriter( folderPath ) )
                                {
                                    // Newtonsoft's default settings write the whole Config_Version
                                    // object as compact, unindented JSON.
                                    string updatedVersion = Newtonsoft.Json.JsonConvert.SerializeObject( tmp_Version );
                                    outputFile.Write( updatedVersion );
                                    outputFile.Close();

                                }


                            }

                        }
                    }
                }
            }
            catch
            {

                // A failure on any file stops the loop; files already rewritten stay rewritten.
                return false;

            }


            return true;
        }

    }
}
