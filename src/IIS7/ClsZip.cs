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
            // The archive's parent folder is created first, since File.Create fails when it is
            // missing.
            bool flag = !Directory.Exists(Path.GetDirectoryName(Ddir));
            if (flag)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Ddir));
            }
            ZipOutputStream zipOutputStream = null;
            try
            {
                zipOutputStream = new ZipOutputStream(File.Create(Ddir));
              
                zipOutputStream.SetLevel(6);
                string[] files =Directory.GetFiles(Sdir, "*", SearchOption.AllDirectories);  
                ClsZip.ZipFileDictory(Sdir, zipOutputStream, pgBar, "");
            }
            finally
            {
                // Disposing the zip stream finishes the archive and closes the file, even if
                // packing threw.
                if (zipOutputStream != null)
                {
                    ((IDisposable)zipOutputStream).Dispose();
                }
            }
        }
        /// <summary>
        /// Recursive walk: a file path becomes one entry, a directory path recurses into its
        /// children. The prefix o carries the parent's entry path, joined with "/" as zip entry
        /// names require.
        /// </summary>
        private static void ZipFileDictory(object e, object f, WebDownUpProgress m = null, string o = "")
        {
            bool flag = File.Exists((string)e);
            if (flag)
            {
                // FileShare.ReadWrite lets files still held open for writing by another process be
                // read while the site is being backed up.
                using (FileStream fileStream = new FileStream((string)e, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    FileStream fileStream2 = fileStream;
                    string name = Path.GetFileName((string)e);
                    bool flag2 = o != "";
                    if (flag2)
                    {
                        name = o + "/" + name;
                    }
                    ZipEntry entry = new ZipEntry(name);
                    entry.DateTime = DateTime.Now;
                    // The size is set before PutNextEntry so the entry header carries it.
                    entry.Size = fileStream2.Length;
                    ((ZipOutputStream)f).PutNextEntry(entry);
                    // A 4 MB buffer is reused for every read of this file; progress advances by
                    // the bytes actually read, not by the buffer length.
                    byte[] array = new byte[1024 * 1024 * 4];
                    bool flag3 = m != null;
                    int num;
                    while ((num=fileStream2.Read(array, 0, array.Length))>0)
                    {
                        ((ZipOutputStream)f).Write(array, 0, num);
                        if (flag3)
                        {
                            long value = Convert.ToInt64(num);
                            m.AddDidSize(value);
                        }
                    }
                }
            }
            else
            {
                string[] fileSystemEntries = Directory.GetFileSystemEntries((string)e);
                // The folder's own entry segment comes from a pattern match on the path; its
                // result is prefixed to every child below it.
                string folderName = Regex.Match((string)e, StringTable.StringLookup.GetText2(26782)).ToString();
                bool flag2 = o != "";
                if (flag2)
                {
                    folderName = o + "/" + folderName;
                }
                // A folder with no children would otherwise leave no trace in the archive, so it
                // gets an entry of its own to preserve empty folders.
                bool flag3 = fileSystemEntries.Length == 0;
                if (flag3)
                {
                    ZipEntry entry2 = new ZipEntry(folderName + StringTable.StringLookup.GetText2(13642));
                    ((ZipOutputStream)f).PutNextEntry(entry2);
                }
                else
                {
                    string[] array2 = fileSystemEntries;
                    for (int i = 0; i < array2.Length; i++)
                    {
                        string e2 = array2[i];
                        ClsZip.ZipFileDictory(e2, f, m, folderName);
                    }
                }
            }
        }
    }
}
