/*
 * Static actions that start, stop and restart services and IIS, clear cache folders, restart a
 * helper process and back up web sites, either inline or on background threads. Each background
 * job has its own static Thread field, and a threaded request starts a new thread only while that
 * field is null, so a request made while one is recorded is dropped. Service names and command
 * text come from StringTable lookups and go to ServicRun, ServicStop and DoCmd. RunBackupJob
 * archives or copies one site's folder into a timestamped target and can report progress through
 * an optional WebDownUpProgress.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Web.Administration;
using IIS7;


namespace WellaDor
{
    public partial class clsIISWebService
    {

        #region "线程报告状态"

        public static void DoLoadServiceSetting()
        {
            // The settings load runs on one thread at a time; while settingsLoadThread is set, later
            // calls do nothing, and the load clears the field when it ends.
            if (settingsLoadThread != null)
            {
                return;
            }
            settingsLoadThread = new Thread(ThreadStarts.Default.LoadDateTimeSettings);
            settingsLoadThread.Start();
        }

        public static void ActIISReStart(bool IsThread = true)
        {
            // Restart is a stop followed by a run of the same looked-up service name, in that
            // order and with no wait between them in this method.
            ServicStop(StringTable.StringLookup.GetText2(6526));
            ServicRun(StringTable.StringLookup.GetText2(6526));
        }
        public static void ActIISStart(bool IsThread = true)
        {
            ServicRun(StringTable.StringLookup.GetText2(6526));
        }
        public static void ActIISSop(bool IsThread = true)
        {
            ServicStop(StringTable.StringLookup.GetText2(6526));
        }

        public static void ActMysqlReStart(bool IsThread = true)
        {
            ServicStop(StringTable.StringLookup.GetText2(6902));
            ServicRun(StringTable.StringLookup.GetText2(6902));
        }
        /// <summary>
        /// Unlike the other actions, this one returns the string ServicRun reports to the caller.
        /// </summary>
        public static string ActMysqlStart(bool IsThread = true)
        {
            string strVar1 = ServicRun(StringTable.StringLookup.GetText2(6902));
            return strVar1;
        }
        public static void ActMysqlStop(bool IsThread = true)
        {
            // Stopping goes through DoCmd rather than ServicStop, and IsThread is passed on so
            // DoCmd receives the threading choice.
            DoCmd(StringTable.StringLookup.GetText2(7318), StringTable.StringLookup.GetText2(7350), StringTable.StringLookup.GetText2(7374), IsThread);
        }

        /// <summary>
        /// IsThread picks the path: true hands the work to DoDelCoocies on cacheRepairThread, and
        /// false runs both cleanup commands on the calling thread.
        /// </summary>
        public static void ActRepairDelCache(bool IsThread = true, Button btn = null, TextBox TxtB = null)
        {
            bool br;
            br = IsThread;

            if(br)
            {
                // If a cache-repair thread is already recorded, the request is dropped without
                // notice.
                if (cacheRepairThread == null)
                {
                    cacheRepairThread = new Thread(() => DoDelCoocies(IsThread, btn, TxtB));
                    cacheRepairThread.Start();
                }
            }
            else
            {
                // The command is built from the current user's Internet cache folder, which is
                // placed twice with different prefixes into one command line.
                string strVar1 = System.Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                string strCmd = StringTable.StringLookup.GetText2(13196) + strVar1 + StringTable.StringLookup.GetText2(13228);
                strCmd = strCmd + StringTable.StringLookup.GetText2(13242) + strVar1 + StringTable.StringLookup.GetText2(13228);
                DoCmd(strCmd, StringTable.StringLookup.GetText2(13278), "", IsThread);

                // The second cleanup reads a folder path from an attribute of a child element of a
                // section in the IIS application host configuration, then runs the same wrapping
                // command on that folder.
                ServerManager serverManager = new ServerManager();
                Configuration config = serverManager.GetApplicationHostConfiguration();
                ConfigurationSection section = config.GetSection(StringTable.StringLookup.GetText2(5946));
                ConfigurationElement element = section.GetChildElement(StringTable.StringLookup.GetText2(6002));
                string strTempDir = element.GetAttributeValue(StringTable.StringLookup.GetText2(6040)).ToString();
                DoCmd(StringTable.StringLookup.GetText2(13196) + strTempDir + StringTable.StringLookup.GetText2(13228), "", StringTable.StringLookup.GetText2(13294), IsThread);
            }
            
        }
        public static void ActRePairServicCopy(bool IsThread = true)
        {
            // true runs KillFrozenProcesses on helperRestartThread, and false does the kill and
            // relaunch inline.
            ThreadStart br = new ThreadStart(ThreadStarts.Default.KillFrozenProcesses);
            if(IsThread)
            { 
                if (helperRestartThread == null)
                {
                    helperRestartThread = new Thread(br);
                    helperRestartThread.Start();
                }
            }
            else
            {
                // The scan stops at the first running process whose name starts with "dllhost";
                // the kill and the fresh start follow either way.
                System.Diagnostics.Process[] vps = Process.GetProcesses();
                for (int k = 0; k < vps.Length; k++)
                {
                    Process p = vps[k];
                    bool bcontain;
                    bcontain = p.ProcessName.StartsWith("dllhost");
                    if(bcontain)
                    {
                        break;
                    }
                }
                // The dllhost processes are ended before the replacement is launched.
                KillProcess("dllhost");
                try
                {
                    // A launch failure does not propagate; its message is logged through AddLog.
                    Process pNew = new Process();
                    pNew.StartInfo.FileName = StringTable.StringLookup.GetText2(13334);
                    pNew.Start();
                }
                catch (System.Exception ex)
                {
                    AddLog(StringTable.StringLookup.GetText2(13360) + ex.Message, true);
                }
            }
        }
        public static void ActRestart(bool IsThread = true)
        {
            // The IsThread flag is passed to DoCmd, so DoCmd receives the choice of running
            // iisreset /restart on another thread.
            DoCmd("iisreset", @"/restart", StringTable.StringLookup.GetText2(13446), IsThread);
        }
        public static bool IsRunBack
        {
            get
            {
                bool br;
                bool bo;
                // true means no backup thread is recorded, so a DoBackWeb call now would start
                // one.
                br = backupThread == null ? true : false;
                if (br)
                {
                    bo = true;
                }
                else
                {
                    bo = false;
                }
                return bo;
            }
        }
        public static void DoBackWeb(bool isRar, bool isLog, string[] Sites, string dir, WebDownUpProgress PgBar = null)
        {
            // A second backup request while backupThread is set is ignored, and the caller gets no
            // sign of it.
            if(backupThread != null)
            {
                return;
            }
            else
            {
                // The lambda captures the Sites array reference, so changes the caller makes to
                // that array afterwards are seen by the thread.
                backupThread = new Thread(() => DoBackAllEx(isRar, isLog, Sites, dir, PgBar));
                backupThread.Start();
            }
        }

        private static string GetSitePath(object siteName)
        {
            // Convert.ToString turns a null helper result into an empty string, not null.
            return Convert.ToString(GetHelperPath(GetIISHelper(), siteName));
        }

        /// <summary>
        /// Any exception in the job is caught by the outer handler, so callers never see a backup
        /// failure.
        /// </summary>
        private static void RunBackupJob(object siteName, object sourceDir, object backDir, bool isRar, bool isLog, WebDownUpProgress PgBar = null)
        {
            try
            {
                string target;
                string logText;

                if (PgBar != null)
                {
                    SetDidSize(PgBar, 0);
                }
                // For example, backDir "D:\Back" and siteName "Shop" give "D:\Back\Shop", and the
                // timestamp is appended below it next.
                target = Path.Combine(Convert.ToString(backDir), Convert.ToString(siteName));
                if (PgBar != null)
                {
                    SetSize(PgBar, GetProgressSize(sourceDir));
                }
                // The timestamp subfolder or archive name keeps each run from overwriting earlier
                // backups of the same site; target is the site folder under backDir plus this stamp.
                target = Path.Combine(target, DateTime.Now.ToString(StringTable.StringLookup.GetText2(13460)));

                if (isRar)
                {
                    // The suffix is added only when missing, so a target that already ends with it
                    // is not doubled.
                    if (!target.EndsWith(StringTable.StringLookup.GetText2(1510)))
                    {
                        target = target + StringTable.StringLookup.GetText2(1510);
                    }
                    IIS7.ClsZip.Zip(Convert.ToString(sourceDir), target, PgBar);
                }
                else
                {
                    // CreateDirectory also creates the missing backDir and site folders above the
                    // timestamp folder.
                    try
                    {
                        if (!Directory.Exists(target))
                        {
                            Directory.CreateDirectory(target);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        AddLog(StringTable.StringLookup.GetText2(13570) + siteName + StringTable.StringLookup.GetText2(13578) + ex.Message, true);
                        // When the folder cannot be created the copy is skipped and the error goes
                        // to AddLog, not to the outer handler.
                        return;
                    }
                    if (PgBar != null)
                    {
                        // Progress is reset and sized again just before the copy.
                        SetDidSize(PgBar, 0);
                        SetSize(PgBar, GetProgressSize(sourceDir));
                    }
                    CopyFileToFile(Convert.ToString(sourceDir), target, PgBar, true);
                }

                // The log line joins the site name, the target path and the GetSize value
                // formatted with a looked-up format string.
                if (isLog)
                {
                    logText = string.Concat(new string[]
                    {
                        StringTable.StringLookup.GetText2(13494),
                        Convert.ToString(siteName),
                        StringTable.StringLookup.GetText2(13504),
                        target,
                        StringTable.StringLookup.GetText2(13524),
                        GetSize(PgBar).ToString(StringTable.StringLookup.GetText2(13536))
                    });
                    // Creating a FileInfo does not touch the disk; its Length is read only in the
                    // archive branch below.
                    FileInfo fi = new FileInfo(target);
                    // Archive size is appended only for archive backups, where target names a single
                    // file.
                    if (isRar)
                    {
                        logText = logText + StringTable.StringLookup.GetText2(13554) + fi.Length.ToString(StringTable.StringLookup.GetText2(13536));
                    }
                    AddLog(logText, true);
                }
            }
            catch (System.Exception ex)
            {
                // This outer handler writes to the application log through AppGlobals.AppendAppLog
                // with a fixed prefix, while other failures in this file use AddLog.
                IIS7.AppGlobals.AppendAppLog("备份网站失败: " + ex.Message ,true);
            }
        }


        #endregion
    }
}
