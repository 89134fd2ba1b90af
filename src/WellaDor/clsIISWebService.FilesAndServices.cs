/*
 * Copies folder trees and single files with optional progress reporting, runs a list of commands
 * either on a new thread or inline with logging, and reads, starts and stops Windows services by
 * name. CopyFileToFile walks a source folder, recursing into subfolders and passing the same
 * progress object down every level, so all copies in one tree report to one object. The service
 * methods report through their return string: an empty string means success, and otherwise the
 * text is an exception message or, for status, the status name. Most members after the service
 * methods are thin wrappers that cast object arguments to a fixed type and forward one call, so a
 * wrong argument type throws InvalidCastException inside the wrapper.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Web.Administration;

namespace WellaDor
{
    public partial class clsIISWebService
    {
        public clsIISWebService()
        {
        }

        /// <summary>
        /// Adds up GetFileLength for every file that matches the string-table search pattern, in
        /// the folder and all its subfolders. The path arrives as object and is cast to string. A
        /// missing folder makes DirectoryInfo.GetFiles throw, and an empty folder gives 0.
        /// </summary>
        private static long GetDirectorySize(object s)
        {
            string path = (string)s;
            FileInfo[] fileInfos = new DirectoryInfo(path).GetFiles(StringTable.StringLookup.GetText2(13620), SearchOption.AllDirectories);
            long num = 0L;
            FileInfo[] array = fileInfos;
            long result;
            foreach (FileInfo fileInfo in array)
            {
                num += GetFileLength(fileInfo);
            }
            result = num;
            return result;
        }

        /// <summary>
        /// Copies a folder tree recursively into destFolderName and creates missing destination
        /// folders along the way. A missing source sets IsLost and an error on the progress object,
        /// if there is one, and copies nothing.
        /// </summary>
        public static void CopyFileToFile(string sourceFolderName, string destFolderName, IIS7.WebDownUpProgress PgBar = null, bool overwrite = true)
        {
            // A missing source stops the copy before the destination folder is created, so no
            // empty target folder is left behind.
            if (!DirectoryExists(sourceFolderName))
            {
                if (PgBar != null)
                {
                    SetProgressIsLost(PgBar, true);
                    SetError(PgBar, GetLocalizedText(13626));
                }
                return;
            }
            if (!DirectoryExists(destFolderName))
            {
                Directory.CreateDirectory(destFolderName);
            }
            string[] fileSystemEntries = Directory.GetFileSystemEntries(sourceFolderName);
            for (int i = 0; i < fileSystemEntries.Length; i++)
            {
                // Each entry path is rewritten with the string-table replacement before anything
                // else uses it. The file check, the '/' split and the copy source below all use
                // the rewritten text, not the raw entry.
                string text = (string)ReplaceText(fileSystemEntries[i], GetLocalizedText(454), GetLocalizedText(13642));
                string[] array = text.Split('/');
                bool isFile = FileExists(text);
                if (isFile)
                {
                    string fileName = Path.GetFileName(text);
                    CopyFileWithProgress(text, CombinePath(destFolderName, fileName), PgBar);
                }
                else
                {
                    // Entries that are neither files nor folders after the rewrite are skipped
                    // without any error.
                    if (Directory.Exists(text))
                    {
                        // The last '/'-separated segment of the rewritten path is used as the
                        // subfolder name, so the destination mirrors the source folder name one
                        // level down.
                        string text2 = array[array.Length - 1];
                        string destFolderName2 = (string)ReplaceText(CombinePath(destFolderName, text2), GetLocalizedText(454), StringTable.StringLookup.GetText2(13642));
                        if (!DirectoryExists(destFolderName2))
                        {
                            CreateDirectory(destFolderName2);
                        }
                        // Recursion goes depth-first through every subfolder, and the progress
                        // object and the overwrite flag are handed down unchanged.
                        CopyFileToFile(text, destFolderName2, PgBar, overwrite);
                    }
                }
            }
        }

        /// <summary>
        /// Streams one file to Dest in fixed-size chunks, adding each chunk's byte count to the
        /// progress object. Dest is opened with FileMode.Create, so an existing file is truncated.
        /// Any exception ends the copy early and its message is appended to the progress error
        /// text.
        /// </summary>
        public static void CopyFile(string Sour, string Dest, IIS7.WebDownUpProgress pgbar)
        {
            FileInfo fileInfo = new FileInfo(Sour);
            // Total size is set only when the progress object still holds zero, so a folder copy
            // that set the total beforehand keeps its total, and each file adds to one shared
            // running count. Without a progress object nothing is counted.
            if (pgbar != null && GetSize(pgbar) == 0L)
            {
                SetSize(pgbar, GetFileLength(fileInfo));
            }
            FileStream fileStream = null;
            FileStream fileStream2 = null;
            // The buffer size grows with the file size. Up to 10 MiB it is 128 KB. Above that it
            // is 1024 KB, and above 1 GiB it is 4086 KB. For example, a 50 MB file gets a
            // 1,048,576-byte buffer.
            int chunkKb = 128;
            if (fileInfo.Length > 10485760L)
            {
                chunkKb = 1024;
            }
            if (GetFileLength(fileInfo) > 1073741824L)
            {
                chunkKb = 4086;
            }
            byte[] buffer = new byte[chunkKb * 1024];
            int bytesRead = 0;
            try
            {
                // FileShare.ReadWrite lets the source be read while another process still has it
                // open for writing.
                fileStream = new FileStream(Sour, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fileStream2 = new FileStream(Dest, FileMode.Create);
                for (;;)
                {
                    // The write and flush run before the zero-length check, so the last pass
                    // writes and flushes zero bytes, then leaves the loop. Only non-zero reads are
                    // added to the progress count.
                    bytesRead = ReadStream(fileStream, buffer, 0, buffer.Length);
                    WriteStream(fileStream2, buffer, 0, bytesRead);
                    FlushStream(fileStream2);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    if (pgbar != null)
                    {
                        AddDidSize(pgbar, bytesRead);
                    }
                }
            }
            catch (Exception ex)
            {
                if (pgbar != null)
                {
                    // The new message is appended to any error text already on the progress
                    // object, so errors from several files in one folder copy pile up in one
                    // string.
                    SetError(pgbar, ConcatStrings(GetError(pgbar), GetExceptionMessage(ex)));
                }
            }
            finally
            {
                // Both streams are closed on success and on failure. A stream that failed to open
                // stays null and is skipped.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (fileStream2 != null)
                {
                    CloseStream(fileStream2);
                }
            }
        }

        /// <summary>
        /// Runs the commands in cmd. In threaded mode, the runner's Run method executes on a new
        /// thread and DoCmd returns at once. Otherwise the work runs inline: StartText is logged,
        /// then each command's output, then EndText.
        /// </summary>
        public static void DoCmd(string cmd, string StartText, string EndText, bool IsThread = true)
        {
            clsIISWebService.CommandRunner commandRunner = new clsIISWebService.CommandRunner();
            commandRunner.Source = cmd;
            commandRunner.FirstCommand = StartText;
            commandRunner.ErrorMessage = EndText;
            if (IsThread)
            {
                Thread thread = new Thread(new ThreadStart(commandRunner.Run));
                thread.Start();
            }
            else
            {
                // The start and end texts are logged only when they differ from an empty string. A
                // null text is still passed to AddLog, because null does not equal "".
                if (IsNotEqual(commandRunner.FirstCommand, ""))
                {
                    AddLog(commandRunner.FirstCommand, true);
                }
                // The source is split on every character of the string-table separator text. Empty
                // pieces are dropped, so separators in a row or at the ends add no empty commands.
                string[] array = (string[])SplitString(commandRunner.Source, ((string)GetLocalizedText(3598)).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    string value = array2[i];
                    AddLog(string.Concat(StringTable.StringLookup.GetText2(13648), (string)RunCommand(value)), false);
                }
                if (IsNotEqual(commandRunner.ErrorMessage, ""))
                {
                    AddLog(commandRunner.ErrorMessage, true);
                }
            }
        }

        /// <summary>
        /// Returns the ServiceControllerStatus name, such as "Running" or "Stopped". On failure,
        /// for example when the service does not exist, it returns the exception message instead. A
        /// caller cannot tell the two kinds of result apart by type.
        /// </summary>
        public static string GetServicState(string ServiceName)
        {
            try
            {
                ServiceController serviceController = new ServiceController(ServiceName);
                return serviceController.Status.ToString();
            }
            catch (Exception ex)
            {
                return (string)GetExceptionMessage(ex);
            }
        }

        public static string ServicRun(string ServiceName)
        {
            string result;
            try
            {
                ServiceController serviceController = new ServiceController(ServiceName);
                // The start is requested only when the status is not Running. A service that is
                // already running returns the empty success string without any call.
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    StartServiceController(serviceController);
                }
                result = "";
            }
            catch (Exception ex)
            {
                result = (string)GetExceptionMessage(ex);
            }
            return result;
        }

        public static string ServicStop(string ServiceName)
        {
            string result;
            try
            {
                ServiceController serviceController = new ServiceController(ServiceName);
                // The stop is requested whatever the current status is. Any exception this raises
                // becomes the returned message.
                StopService(serviceController);
                result = "";
            }
            catch (Exception ex)
            {
                result = (string)GetExceptionMessage(ex);
            }
            return result;
        }

        public static string GetServicStateInfo(string ServiceName)
        {
            string result;
            try
            {
                ServiceController serviceController = new ServiceController(ServiceName);
                // Only the Stopped status gives the string-table notice. Running, paused and
                // pending states all give an empty string.
                if (serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    result = (string)GetLocalizedText(13664);
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception ex)
            {
                result = (string)GetExceptionMessage(ex);
            }
            return result;
        }

        /// <summary>
        /// Entry points from here on forward to other members of this class.
        /// </summary>
        internal static void LoadServiceSettings() {
            DoLoadServiceSetting();
        }
        internal static void AddDbChangeHandler(
            object e,
            object f) => ((IIS7.ClsData)e).evDbChange += (System.EventHandler)f;
        internal static void StartMonitoring() {
            StartMonitor();
        }
        /// <summary>
        /// Returns only Message, so the exception type and stack trace are lost wherever this text
        /// is shown or logged.
        /// </summary>
        internal static object GetExceptionMessage(
            object e) => ((System.Exception)e).Message;
        internal static object ConcatStrings(
            object e,
            object f) {
            return string.Concat((string)e, (string)f);
        }
        internal static void SetTimerEnabled(
            object e,
            bool f) => ((System.Windows.Forms.Timer)e).Enabled = f;
        /// <summary>
        /// A Windows Forms timer throws ArgumentOutOfRangeException when the interval is less than
        /// 1 millisecond.
        /// </summary>
        internal static void SetTimerInterval(
            object e,
            int f) => ((System.Windows.Forms.Timer)e).Interval = f;
        internal static void AddTimerTickHandler(
            object e,
            object f) => ((System.Windows.Forms.Timer)e).Tick += (System.EventHandler)f;
        internal static void StartTimer(
            object e) => ((System.Windows.Forms.Timer)e).Start();
        internal static void DelayMilliseconds(
            long milliseconds) {
            IIS7.AppGlobals.
            DealyTime(milliseconds);
        }
        internal static void SetThreadPriority(
            object e,
            System.Threading.ThreadPriority f) => ((System.Threading.Thread)e).
        Priority = f;
        /// <summary>
        /// Thread.Abort raises ThreadAbortException in the target thread on .NET Framework. On .NET
        /// Core and later versions of .NET it throws PlatformNotSupportedException instead.
        /// </summary>
        internal static void AbortThread(
            object e) => ((System.Threading.Thread)e).Abort();
        /// <summary>
        /// Starting a thread that has already been started throws ThreadStateException.
        /// </summary>
        internal static void StartThread(
            object e) => ((System.Threading.Thread)e).Start();
        internal static object GetLocalizedText(
            int e) {
            return StringTable.StringLookup.GetText2(e);
        }
        internal static object GetSiteApplications(
            object e) => ((Microsoft.Web.Administration.Site)e).Applications;
        internal static object GetApplicationPoolName(
            object e) => ((Microsoft.Web.Administration.Application)e).
        ApplicationPoolName;
        internal static object GetIisManager(
            object e) => ((IIS7.IISHelper)e).IisManager;
        internal static object GetApplicationPools(
            object e) => ((Microsoft.Web.Administration.ServerManager)e).
        ApplicationPools;
        internal static object GetApplicationPoolByName(
            object e,
            object f) => ((Microsoft.Web.Administration.ApplicationPoolCollection)e)[
        (string)f];
        internal static Microsoft.Web.Administration.ObjectState
         StartApplicationPool(
            object e) => ((Microsoft.Web.Administration.ApplicationPool)e).Start();
        internal static object GetSiteName(
            object e) => ((Microsoft.Web.Administration.Site)e).Name;
        internal static object JoinStrings(
            object e) {
            return string.Concat((string[])e);
        }
        internal static Microsoft.Web.Administration.ObjectState
         GetSiteState(
            object e) => ((Microsoft.Web.Administration.Site)e).State;
        internal static Microsoft.Web.Administration.ObjectState
         StartSite(
            object e) => ((Microsoft.Web.Administration.Site)e).Start();
        internal static object FormatString(
            object e,
            object f) {
            // Only the placeholder {0} has an argument. A format string that uses {1} or higher
            // throws FormatException.
            return string.Format((string)e, f);
        }
        internal static bool IsNotEqual(
            object e,
            object f) {
            // Uses string inequality, which is ordinal and case-sensitive, so "a" and "A" count as
            // different.
            return (string)e != (string)f;
        }
        internal static object GetServiceStateText(
            object e) {
            return GetServicState((string)e);
        }
        internal static bool StringContains(
            object e,
            object f) => ((string)e).
        Contains((string)f);
        internal static object GetLogFolder() {
            return GetLogDirectory();
        }
        internal static object ConcatFourStrings(
            object e,
            object f,
            object m,
            object o) {
            return string.Concat((string)e, (string)f, (string)m, (string)o);
        }
        /// <summary>
        /// Returns the DirectoryInfo as object, and does nothing if the folder already exists.
        /// </summary>
        internal static object CreateDirectory(
            object e) {
            return System.IO.Directory.CreateDirectory((string)e);
        }
        internal static System.DateTime GetCurrentTime() {
            return System.DateTime.Now;
        }
        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException unless the calling thread holds the
        /// lock on e.
        /// </summary>
        internal static void ExitMonitor(
            object e) {
            System.Threading.Monitor.Exit(e);
        }
        internal static object GetDateTimeActionPar(
            object e,
            int index) => ((IIS7.DateTimeSetting)e).GetActionParString(
        index);
        internal static bool ParseBool(
            object e) {
            // bool.Parse accepts "True" or "False" in any letter case, with surrounding
            // whitespace. Any other text throws FormatException, and null throws
            // ArgumentNullException.
            return bool.Parse((string)e);
        }
        internal static object ToCharArray(
            object e) => ((string)e).ToCharArray();
        internal static void SetProgressIsLost(
            object e,
            bool value) => ((IIS7.WebDownUpProgress)e).IsLost = value;
        internal static object SplitString(
            object e,
            object f,
            System.StringSplitOptions m) => ((string)e).Split(
        (char[])f,
        m);
        /// <summary>
        /// Passes on ServicStop's convention: an empty string on success, otherwise the exception
        /// message.
        /// </summary>
        internal static object StopServiceByName(
            object e) {
            return ServicStop((string)e);
        }
        /// <summary>
        /// Starts the service only if it is not already running, and returns an empty string on
        /// success or the exception message on failure.
        /// </summary>
        internal static object RunServiceByName(
            object e) {
            return ServicRun((string)e);
        }
    }
}
