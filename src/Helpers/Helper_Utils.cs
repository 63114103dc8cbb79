/*
 * Shared utilities: finding the WPF colour name for a colour string, making an id from the current
 * UTC time, and renaming a folder with retries. The colour lookup reads every static property of
 * Colors through reflection on each call. RenameDirectory never throws; it reports problems in a
 * popup and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using PelteNia.DialogBoxes;


namespace PelteNia.Helpers
{
    public static class Helper_Utils
    {
        /// <summary>
        /// Three attempts in total with 1500 ms between them, so a locked folder can delay the
        /// caller by up to 3000 ms before it gives up.
        /// </summary>
        private const Int32 RenameMaxAttempts = 3;
        private const Int32 RenameRetryDelayMs = 1500;


        public static String Color_GetColorStringFromHexColor( String hexColorString )
        {
            String color = "";

            List<KeyValuePair<String, Object>> lst = new List<KeyValuePair<String, Object>>();
            foreach ( var pair in Helper_GetStaticPropertyBag( typeof( Colors ) ) )
            {
                lst.Add( pair );
            }


            for ( Int32 i = 0; i < lst.Count; ++i )
            {
                // Color.ToString() gives "#AARRGGBB", so the input needs the alpha part:
                // "#FFFF0000" finds "Red", while "#FF0000" matches nothing and yields the empty
                // string. When several names share a value, the first one in the list wins.
                if ( ( ( Color ) lst[i].Value ).ToString() == hexColorString )
                {
                    color = lst[i].Key.ToString();
                    break;
                }
            }


            return color;
        }


        private static Dictionary<String, Object> Helper_GetStaticPropertyBag( Type t )
        {
            var propertyBag = new Dictionary<String, Object>();
            // Non-public statics are read too; each value is fetched with a null target because
            // the properties are static.
            PropertyInfo[] properties = t.GetProperties( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static );
            foreach ( var property in properties )
            {
                propertyBag[property.Name] = property.GetValue( null, null );
            }
            return propertyBag;

        }


        /// <summary>
        /// Whole milliseconds since the Unix epoch in UTC; two calls within the same millisecond
        /// return the same id.
        /// </summary>
        public static long GenerateIdFromCurrentMilliSeconds() => ( long ) Math.Truncate( DateTime.UtcNow.Subtract( new DateTime( 1970, 1, 1 ) ).TotalMilliseconds );


        public static Boolean RenameDirectory( String sourceDirPathAndName, String destDirPathAndName, Boolean replaceDestDirIfExist = true )
        {
            try
            {
                // Ordinal comparison placed before the empty check, so two empty strings count as
                // a finished rename and return true.
                if ( sourceDirPathAndName == destDirPathAndName )
                    return true;
                if ( sourceDirPathAndName == String.Empty || destDirPathAndName == String.Empty )
                    throw new Exception( "Invalid path." );
                if ( !Directory.Exists( sourceDirPathAndName ) )
                    throw new Exception( "Source directory does not exist." );
                // When replaceDestDirIfExist is true, an existing destination and all its contents
                // are deleted just before the move.
                if ( Directory.Exists( destDirPathAndName ) && !replaceDestDirIfExist )
                    throw new Exception( "Destination directory is not empty." );

                Int32 attempt = 1;
                while ( true )
                {
                    try
                    {
                        if ( Directory.Exists( destDirPathAndName ) )
                            Directory.Delete( destDirPathAndName, true );
                        Directory.Move( sourceDirPathAndName, destDirPathAndName );
                        break;
                    }
                    catch ( Exception ex ) when ( ex is IOException || ex is UnauthorizedAccessException )
                    {
                        // Only IO and access errors reach this point; on the third failure the
                        // exception is rethrown to the outer handler, which shows it in the popup.
                        if ( attempt >= RenameMaxAttempts )
                            throw;
                        Console.WriteLine( $"Rename directory attempt {attempt} of {RenameMaxAttempts} failed ({ex.Message}). Retrying in {RenameRetryDelayMs} ms." );
                        MainWindowHelper.Helper_WaitForXMilliSeconds( RenameRetryDelayMs );
                    }
                    attempt++;
                }
            }
            catch ( Exception e )
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(
                    "Failed to rename directory.\n" +
                    "Error was: " + e.Message.ToString(),
                    "Failed to rename",
                    PromptAlertWindowButtonEnum.Continue
                );
                return false;
            }
            return true;
        }
    }
}
