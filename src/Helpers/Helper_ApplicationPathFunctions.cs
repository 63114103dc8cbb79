/*
 * Creates the parent folder of a file path when it is missing, and shows an error popup and
 * returns false instead of throwing if that fails.
 */
using System;

namespace PelteNia.Helpers {
    public static class Helper_ApplicationPathFunctions
    {
        public static bool FileNamePath_CheckAndCreateDirectoryIfDoesNotExist(string filename)
        {
            try { 
                string folderPath = System.IO.Path.GetDirectoryName(filename);
                // A bare file name has no folder part, so nothing is created and true is returned.
                if (!string.IsNullOrEmpty(folderPath) && !System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not create directory. Original error: " + ex.Message, "Error", DialogBoxes.PromptAlertWindowButtonEnum.OK);
                return false;
            }
        }
    }
}
