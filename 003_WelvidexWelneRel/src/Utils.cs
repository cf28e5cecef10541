/*
 * Static helpers that resolve two install paths: one read from a fixed value in the machine
 * registry, and one built under the common program files folder. Neither method keeps state.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Welvidex.WelneRel
{
    [Guid("830B0A7F-B659-46D4-B5E9-DE7FFF18A6CB"), ComVisible(true)]
    public class Utils
    {
        public static string GetGAMPath()
        {
            string strPath = "";

            // Registry.GetValue yields null for a missing key, and the null default covers a
            // missing value, so callers get an empty string, never null.
            object regValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Autodesk\\AdvanceSteel\\2019\\ManagementTools", "PATH", null);
            if (regValue != null)
                strPath = regValue.ToString();

            return strPath;
        }

        public static string GetLicenceUtilityPath()
        {
            string strDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86);
            if (System.String.IsNullOrEmpty(strDir))
                strDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
            strDir += "\\Welvidex\\LicenseUtility.exe";
            return strDir;
        }
    }
}
