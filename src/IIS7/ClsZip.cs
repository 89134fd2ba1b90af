/*
 * Compresses a directory tree into one zip archive and reports the bytes written to an optional
 * progress object. Zip creates the destination's folder if needed, opens the output stream and
 * passes the source directory to a recursive walker with an empty prefix. The walker adds each
 * file as an entry under its parent folder's entry path, and adds an explicit entry for each empty
 * directory. The stream is disposed in a finally block, so the archive is closed even when the
 * walk throws.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
namespace IIS7
{
	public class ClsZip
	{
        public static void Zip(string Sdir, string Ddir, WebDownUpProgress pgBar = null)
        {
            // For a destination of "out/a.zip", this checks that "out" exists before File.Create
            // opens the archive file.
            if (!Directory.Exists(Path.GetDirectoryName(Ddir)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Ddir));
            }
            ZipOutputStream zipOutputStream = null;
            try
            {
                zipOutputStream = new ZipOutputStream(File.Create(Ddir));
              
                // Deflate levels run from 0 to 9, and 6 is a middle setting between speed and
                // size.
                zipOutputStream.SetLevel(6);
                string[] files =Directory.GetFiles(Sdir, "*", SearchOption.AllDirectories);  
                // With an empty prefix, the top-level folder name taken from Sdir becomes the root
                // of every entry path.
                ClsZip.ZipFileOrDirectory(Sdir, zipOutputStream, pgBar, "");
            }
            finally
            {
                if (zipOutputStream != null)
                {
                    // Disposing finishes the archive and closes the wrapped file, so the zip must
                    // not be used after this point.
                    zipOutputStream.Dispose();
                }
            }
        }
        /// <summary>
        /// Recursive walk: a file path becomes one entry, a directory path recurses into its
        /// children. The prefix parentEntry carries the parent's entry path, joined with "/" as zip
        /// entry names require.
        /// </summary>
        private static void ZipFileOrDirectory(string path, ZipOutputStream zipStream, WebDownUpProgress progress = null, string parentEntry = "")
        {
            if (File.Exists(path))
            {
                // FileShare.ReadWrite lets the code read files that another process still has open
                // for writing.
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    string name = Path.GetFileName(path);
                    if (parentEntry != "")
                    {
                        name = parentEntry + "/" + name;
                    }
                    ZipEntry entry = new ZipEntry(name);
                    entry.DateTime = DateTime.Now;
                    // The size is set before PutNextEntry so that the entry header can record it.
                    entry.Size = fileStream.Length;
                    zipStream.PutNextEntry(entry);
                    byte[] buffer = new byte[1024 * 1024 * 4];
                    int read;
                    // The file is copied in 4 MB chunks, and progress gets each chunk's real
                    // count, so a 10 MB file reports 4, 4 and then 2 MB.
                    while ((read=fileStream.Read(buffer, 0, buffer.Length))>0)
                    {
                        zipStream.Write(buffer, 0, read);
                        if (progress != null)
                        {
                            progress.AddDidSize(read);
                        }
                    }
                }
            }
            else
            {
                string[] fileSystemEntries = Directory.GetFileSystemEntries(path);
                string folderName = Regex.Match(path, StringTable.StringLookup.GetText2(26782)).ToString();
                if (parentEntry != "")
                {
                    folderName = parentEntry + "/" + folderName;
                }
                // A directory with no children gets its own entry, because otherwise only files
                // create entries and the empty folder would not appear in the archive.
                if (fileSystemEntries.Length == 0)
                {
                    ZipEntry folderEntry = new ZipEntry(folderName + StringTable.StringLookup.GetText2(13642));
                    zipStream.PutNextEntry(folderEntry);
                }
                else
                {
                    foreach (string child in fileSystemEntries)
                    {
                        // Passing folderName as the prefix nests the children, so a file "x" in
                        // "docs" under "top" becomes "top/docs/x".
                        ClsZip.ZipFileOrDirectory(child, zipStream, progress, folderName);
                    }
                }
            }
        }
    }
}
