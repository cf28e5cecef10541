/*
 * Builds and reads Open Packaging Convention zip packages that hold one main document plus
 * referenced XML files, exposed to COM through IGTCToGTCX. CreatePackage writes the document as a
 * part, points a package-level relationship at it, and relates each reference part from the
 * document part under an id the caller supplies. Reference lookups find the main part as the
 * target of the first package-level relationship, then match that part's relationships by id.
 * Extraction writes parts as flat files named by the last URI segment, unescaped.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALDENORInterface
{
    //Build our own dll so no need tlb file now

    // Create a GUID by using Guidgen.exe 
    [GuidAttribute("498A2F70-D7C3-4C4D-A164-92E876D6EB41")]

    //Make this class COM visible
    [ComVisible(true)]
    public class ALDENORToGTCX : IGTCToGTCX
    {
        /// <summary>
        /// Writes a new package at ALDENORFileName. IDs, FullPaths and FolderReference are parallel
        /// arrays read with one index, so IDs and FolderReference need at least as many entries as
        /// FullPaths.
        /// </summary>
        public void CreatePackage(string documentPath, string ALDENORFileName, string[] IDs, string[] FullPaths, string ALDENORFolder, string[] FolderReference)
        {
            //////// Specify the output path                       
            string packagePathName = ALDENORFileName;
            // Both strings hold the same officeDocument type, so package links and reference links
            // differ only by source part and id.
            string mainDocType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
            string docType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

            // New document part placed in the given folder
            Uri documentUri = PackUriHelper.CreatePartUri(new Uri(ALDENORFolder + "/" + Path.GetFileName(documentPath), UriKind.Relative));
            // Content type is "data/" plus the extension without its dot, e.g. "report.spc" gives
            // "data/spc"; no extension gives "data/".
            string extensionName = "data/" + GetFileExtentionName(documentPath);

            // FileMode.Create replaces any existing file; parts are saved when the using block
            // disposes the package.
            using (Package genPack = System.IO.Packaging.Package.Open(packagePathName, FileMode.Create))
            {
                // Add the document
                PackagePart docPart = genPack.CreatePart(documentUri, extensionName, CompressionOption.Normal);

                // Copy the source document into the document part.
                using (FileStream fileStream = new FileStream(documentPath, FileMode.Open, FileAccess.Read))
                {
                    CopyStream(fileStream, docPart.GetStream());
                }

                // Add package relationships to document.
                genPack.CreateRelationship(docPart.Uri, TargetMode.Internal, mainDocType);
        
                // iIndex steps through IDs and FolderReference in step with FullPaths and is
                // advanced only where the id is read.
                int iIndex = 0;
                foreach (string strFullPath in FullPaths)
                {
                    ////////Add XML part and relationship to document
                    string strFolderPath = "";
                    if (FolderReference[iIndex].Length > 0)
                    {
                        if (System.IO.Path.HasExtension(FolderReference[iIndex]))
                        {
                            strFolderPath = FolderReference[iIndex];
                        }
                        else
                        {
                            strFolderPath = FolderReference[iIndex] + "\\" + System.IO.Path.GetFileName(strFullPath);
                        }
                    }
                    else
                    {
                        strFolderPath = "References/" + System.IO.Path.GetFileName(strFullPath);
                    }
                    // Two entries resolving to the same part name make CreatePart throw, since a
                    // package holds each part URI once.
                    Uri partUri = PackUriHelper.CreatePartUri(new Uri(strFolderPath, UriKind.Relative));
                    PackagePart packagePartFile = genPack.CreatePart(partUri, "text/xml",
                        CompressionOption.Normal);
                    using (FileStream fileStream = new FileStream(strFullPath, FileMode.Open, FileAccess.Read))
                    {
                        CopyStream(fileStream, packagePartFile.GetStream());
                    }

                    // This id is what ExtractPackage and GetExternalReferencesInfo later match to
                    // find the part.
                    docPart.CreateRelationship(packagePartFile.Uri, TargetMode.Internal,
                        docType, IDs[iIndex++]);
                } // end of foreach 
            } // end of Package

        }//end of CreatePackage

        /// <summary>
        /// Saves the reference part whose relationship id is NCID into folder sPathName.
        /// </summary>
        public void ExtractPackage(string packagePath, string NCID, string sPathName)
        {
            using (FileStream fileStream = new FileStream(packagePath, FileMode.Open))
            {
                UnzipSpecificFileFromStream(fileStream, sPathName, NCID);
            }
        }//end of Extract

        /// <summary>
        /// Unpacks all parts into a temp folder named after the package, then reports that folder
        /// and the path of the first part under /Contents/, or an empty name if none.
        /// </summary>
        public void ExtractALDENORFile(string packagePath, out string strALDENORFileName, out string strExtractPath)
        {
            string extractPath = Path.GetTempPath();
            string packagename = Path.GetFileNameWithoutExtension(packagePath);
            // Spaces at both ends are cut, e.g. " Job 1 .pkg" gives folder "Job 1".
            packagename = packagename.TrimEnd(new char[] { ' ' });
            packagename = packagename.TrimStart(new char[] { ' ' });
            extractPath = Path.Combine(extractPath, packagename);

            strALDENORFileName = "";
            // Unzip runs first, so the returned name points to a file already written to
            // extractPath.
            Unzip(packagePath, extractPath);

            using (Package package = System.IO.Packaging.Package.Open(packagePath, FileMode.Open, FileAccess.Read))
            {
                PackagePart part = package.GetParts().FirstOrDefault(name => name.Uri.ToString().StartsWith("/Contents/"));
                if (part != null)
                {
                    strALDENORFileName = Path.Combine(extractPath, Path.GetFileName(part.Uri.ToString()));
                    // Part URIs are escaped; "my%20file.spc" becomes "my file.spc", matching the
                    // file Unzip wrote.
                    strALDENORFileName = Uri.UnescapeDataString(strALDENORFileName);
                }
            }

            strExtractPath = extractPath;
        }//end of ExtractALDENOR

        private string GetFileExtentionName(string path)
        {
            string extension = Path.GetExtension(path);
            if (!string.IsNullOrWhiteSpace(extension) && extension.StartsWith("."))
            {
                extension = extension.Substring(1);  //change .spc to spc
            }
            return extension;
        }

        /// <summary>
        /// Writes only the target of the first package-level relationship; First throws if the
        /// package has none.
        /// </summary>
        private void UnzipALDENORFileFromStream(Stream source, string baseFolder)
        {
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }

            using (Package pkg = System.IO.Packaging.Package.Open(source, FileMode.Open))
            {
                PackagePart part = pkg.GetPart(pkg.GetRelationships().First().TargetUri);

                string[] arryFileFullPath = part.Uri.ToString().Split('/');
                    
                string originFilePath = Path.Combine(baseFolder, arryFileFullPath[arryFileFullPath.Length - 1]);
                originFilePath = Uri.UnescapeDataString(originFilePath);

                using (Stream outStream = part.GetStream())
                {
                    using (FileStream fileStream = new FileStream(originFilePath, FileMode.Create))
                    {
                        CopyStream(outStream, fileStream);
                    }
                }
                return;
            }
        }//end of UnzipALDENORFileFromStream

        /// <summary>
        /// Parts with the same file name in different folders land on one path, so the one
        /// enumerated last remains.
        /// </summary>
        private void UnzipFilesFromStream(Stream source, string baseFolder)
        {
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }

            using (Package pkg = System.IO.Packaging.Package.Open(source, FileMode.Open))
            {
                foreach (PackagePart part in pkg.GetParts())
                {
                    string[] arryFileFullPath = part.Uri.ToString().Split('/');

                    string originFilePath = Path.Combine(baseFolder, arryFileFullPath[arryFileFullPath.Length - 1]);
                    originFilePath = Uri.UnescapeDataString(originFilePath);

                    try
                    {
                        using (Stream outStream = part.GetStream())
                        {
                            using (FileStream fileStream = new FileStream(originFilePath, FileMode.Create))
                            {
                                CopyStream(outStream, fileStream);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A part that fails to read or write is skipped so the rest still extract.
                        continue;
                    }
                }
                return;
            }
        }//end of UnzipFilesFromStream

        private void Unzip(string zipPath, string baseFolder)
        {
            using (FileStream fileStream = new FileStream(zipPath, FileMode.Open))
            {
                UnzipFilesFromStream(fileStream, baseFolder);
            }
        }

        private void CopyStream(Stream source, Stream target)
        {
            // With 4096-byte reads the counter passes 10,000,000 on the 2442nd read (10,002,432
            // bytes); the target is flushed before that chunk is written and counting restarts at
            // zero.
            const int bufSize = 4096;
            byte[] buf = new byte[bufSize];
            int cnt;
            int bytesCopied = 0;

            while ((cnt = source.Read(buf, 0, bufSize)) > 0)
            {
                bytesCopied += cnt;

                // avoid copying a very large files into one stream in memory
                if (bytesCopied > 10000000) // 10 Meg
                {
                    target.Flush();
                    bytesCopied = 0;
                }

                target.Write(buf, 0, cnt);
            }
        }//end of CopyStream

        /// <summary>
        /// Returns three parallel arrays, one entry per relationship of the main part: id,
        /// unescaped target file name, and target folder as the type.
        /// </summary>
        public void GetExternalReferencesInfo(string packagePath, out string[] arrIDs, out string[] arrReferenceNames,
            out string[] arrReferenceTypes)
        {
            List<string> ids = new List<string>();
            List<string> files = new List<string>();
            List<string> types = new List<string>();

            using (Package package = System.IO.Packaging.Package.Open(packagePath, FileMode.Open, FileAccess.Read))
            {
                PackagePart part = package.GetPart(package.GetRelationships().First().TargetUri);
                var relationships = part.GetRelationships(); //this part has relationships
                foreach (PackageRelationship existingRelationship in relationships)
                {
                    string NCID = existingRelationship.Id;

                    ids.Add(NCID);

                    string targetFileName = Uri.UnescapeDataString(Path.GetFileName(existingRelationship.TargetUri.ToString()));
                    files.Add(targetFileName);

                    // GetDirectoryName turns "/References/a.xml" into "\References" on Windows, so
                    // both slash kinds are trimmed; a root-level target gives an empty type.
                    string targetFolderName = Uri.UnescapeDataString(Path.GetDirectoryName(existingRelationship.TargetUri.ToString()));
                    //remove first '\' or '/' in folder path
                    targetFolderName = targetFolderName.TrimStart("\\/".ToCharArray());
                    types.Add(targetFolderName);
                }
            }////end of Package

            arrIDs = ids.ToArray();
            arrReferenceNames = files.ToArray();
            arrReferenceTypes = types.ToArray();
        }//end of GetExternalReferencesInfo

        /// <summary>
        /// Writes the first relationship matching NCID and returns; with no match nothing is
        /// written, though baseFolder may already exist.
        /// </summary>
        private void UnzipSpecificFileFromStream(Stream source, string baseFolder, string NCID)
        {
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }

            using (Package pkg = System.IO.Packaging.Package.Open(source, FileMode.Open))
            {
                PackagePart part = pkg.GetPart(pkg.GetRelationships().First().TargetUri);
                var relationships = part.GetRelationships();
                foreach (PackageRelationship rel in relationships)
                {
                    if (rel.Id == NCID)
                    {
                        PackagePart packagePartFile = pkg.GetPart(rel.TargetUri);

                        string originFilePath = Path.Combine(baseFolder, Path.GetFileName(rel.TargetUri.ToString()));
                        originFilePath = Uri.UnescapeDataString(originFilePath);


                        using (Stream outStream = packagePartFile.GetStream())
                        {
                            using (FileStream fileStream = new FileStream(originFilePath, FileMode.Create))
                            {
                                CopyStream(outStream, fileStream);
                            }
                        }
                        return;
                    }
                }
                return;
            }
        }//end of UnzipSpecificFileFromStream
    }
}
