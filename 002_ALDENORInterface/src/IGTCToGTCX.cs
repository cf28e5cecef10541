/*
 * Declares the COM-visible contract ALDENORToGTCX implements: packing a document with its
 * referenced files and reading it back, either whole or one reference at a time by relationship
 * id.
 */
using System.IO.Packaging;

using System.Runtime.InteropServices;

namespace ALDENORInterface
{
    // Create a GUID by using Guidgen.exe 
    [GuidAttribute("FE7579BC-01B6-4DC2-9D26-7A8E671B2264")]
    //Make this class COM visible
    [ComVisible(true)]
    public interface IGTCToGTCX
    {
        void CreatePackage(string sPathName, string ALDENORFileName, string[] IDs, string[] FullPaths, string ALDENORFolder, string[] FolderReference);

        void ExtractPackage(string packagePath, string NCID, string sPathName);


        /// <summary>
        /// strALDENORFileName comes back empty when no part lies under /Contents/.
        /// </summary>
        void ExtractALDENORFile(string packagePath, out string strALDENORFileName, out string strExtractPath);

        void GetExternalReferencesInfo(string packagePath, out string[] arrIDs, out string[] arrReferenceNames,
            out string[] arrReferenceTypes);
    }
}
