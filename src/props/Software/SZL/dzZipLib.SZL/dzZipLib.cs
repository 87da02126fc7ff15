using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace dzZipLib
{
    public class dzZipLib
    {
        private FastZip fzip;

        public dzZipLib()
        {
            fzip = new FastZip();
        }

        public bool ZipFiles(string[] FilesToZip, string ZipFile)
        {
            string CurrentFile;
            string DirectoryName;
            DirectoryName = Path.GetDirectoryName(ZipFile);
            // GetDirectoryName gives an empty string for a bare file name, and CreateDirectory
            // throws on empty, so the zip then goes to the working directory.
            if (!string.IsNullOrEmpty(DirectoryName) && Directory.Exists(DirectoryName) == false)
            {
                Directory.CreateDirectory(DirectoryName);
            }
            ZipOutputStream ZIP = new ZipOutputStream(File.Create(ZipFile));
            ZIP.SetLevel(5);
            for (int i = 0; i < FilesToZip.Length; i++)
            {
                CurrentFile = FilesToZip[i];
                // Entries keep only the file name, so folder structure is dropped.
                ZipEntry ent = new ZipEntry(Path.GetFileName(CurrentFile));
                // Stamps the time of zipping, not the file's own modified time.
                ent.DateTime = DateTime.Now;
                FileStream fs = File.OpenRead(CurrentFile);
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                // Size is set before PutNextEntry so the entry header records the length.
                ent.Size = fs.Length;
                fs.Close();
                ZIP.PutNextEntry(ent);
                ZIP.Write(buffer, 0, buffer.Length);
            }
            // Finish writes the central directory; without it the archive cannot be read.
            ZIP.Finish();
            ZIP.Close();
            // Always true; failures surface as exceptions instead.
            return true;
        }

        public bool UnZipFiles(string TargetDirectory, string ZipFile)
        {
            if (Directory.Exists(TargetDirectory) == false)
            {
                Directory.CreateDirectory(TargetDirectory);
            }
            this.ExtractZip(ZipFile, TargetDirectory, "");
            return true;
        }

        /// <summary>
        /// Create a zip file from the specified directory with optional filtering for filenames and directory recursion.
        /// </summary>
        /// <param name="zipFileName">Name of the zip file to create or overwrite.</param>
        /// <param name="sourceDirectory">Directory to get file names from.</param>
        /// <param name="recurse">true to recurse directories, false for no recursion.</param>
        /// <param name="fileFilter">A filter to apply to files.</param>
        public void CreateZip(string zipFileName, string sourceDirectory, bool recurse, string fileFilter)
        {
            fzip.CreateZip(zipFileName, sourceDirectory, recurse, fileFilter);
        }

        /// <summary>
        /// Extract the contents of a zip file.
        /// </summary>
        /// <param name="zipFileName">Zip file name to extract from.</param>
        /// <param name="targetDirectory">Directory to save extracted information in.</param>
        /// <param name="fileFilter">A filter to apply to files.</param>
        public void ExtractZip(string zipFileName, string targetDirectory, string fileFilter)
        {
            fzip.ExtractZip(zipFileName, targetDirectory, fileFilter);
        }

        /// <summary>
        /// Only drops the FastZip reference, so CreateZip or ExtractZip afterwards throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            fzip = null;
        }

     
    }
}
