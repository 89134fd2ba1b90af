/*
 * Schedules background jobs and writes the program's log. Each DoAction method checks its own
 * static thread field and, where it uses one, the DateTimeSetting's ShouldRun for the given time,
 * then starts one thread on a job object. While that field is non-null, later calls return at
 * once, so at most one thread per job is started. DoRepairMysql starts the service named by text
 * 6902 only when its state reads Stopped, and DoServiceCheck starts a ServiceCheckJob thread.
 * States and errors are reported through AddLog, which appends under a lock to a per-day file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using IIS7;
using Microsoft.Web.Administration;
using StringTable;

namespace WellaDor
{
    /// <summary>
    ///     IIS WEB 相关操作
    /// </summary>
    public partial class clsIISWebService
    {
        #region Static members

        /// <summary>
        ///     Mysql服务停止时启动Mysql
        /// </summary>
        /// <param name="isLog">是否记录服务器日志</param>
        public static void DoRepairMysql(bool isLog)
        {
            // The state text is compared with the name of ObjectState.Stopped, so any other text,
            // including an empty one, counts as not stopped.
            var strState = Convert.ToString(GetServiceStateText(StringLookup.GetText2(6902)));
            var IsMysqlStopped = strState == ObjectState.Stopped.ToString();
            if (!IsMysqlStopped)
            {
                // Texts containing 12906 or 12972 are both replaced by text 12948 before logging;
                // other states are logged as they are, and an empty state is not logged.
                if (strState.Contains(StringLookup.GetText2(12906)))
                    strState = StringLookup.GetText2(12948);
                if (strState.Contains(StringLookup.GetText2(12972)))
                    strState = StringLookup.GetText2(12948);
                if (isLog && strState != "")
                    AddLog(StringLookup.GetText2(13016) + strState, true);
                return;
            }

            try
            {
                // An empty return from ActMysqlStart means the service was started.
                var strExe = ActMysqlStart(false);
                // With isLog false, the outcome of the start attempt is not recorded anywhere.
                if (isLog)
                    if (strExe == "")
                        AddLog($@"启动Mysql数据库,命令:{strExe}", true);
                    else
                        AddLog(@"启动Mysql数据库失败!", true);
            }
            catch (Exception exp)
            {
                // Exceptions from the start attempt end here, so the caller never sees them.
                if (isLog)
                    AddLog($@"启动Mysql失败:{exp.Message}", true);
            }
        }

        /// <summary>
        ///     Mysql服务监听
        /// </summary>
        public static void DoServiceCheck(DateTime Tm = default)
        {
            var demon = new ServiceCheckJob();
            demon.dtSearchTime = Tm;
            // The pending flag is cleared on every call, even when a check thread is already set
            // and nothing new starts.
            serviceCheckPending = false;
            // The thread field works as a busy flag, and this method never clears it.
            if (serviceCheckThread != null)
                return;
            serviceCheckThread = new Thread(demon.ActCheck);
            serviceCheckThread.Start();
            // The counter only advances when a thread is started: counting up from 0, the 599th
            // start writes the message and resets the count to 0.
            checkTickCount++;
            if (checkTickCount != 599)
                return;
            AddLog("开始检测Mysql服务...", true);
            checkTickCount = 0;
        }

        /// <summary>
        ///     日志文件路径
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                // The name is rebuilt on each read, so writes roll over to a new file when the
                // date changes, for example Log_yyyy-MM-dd.log.
                var strName = $@"{GetLogDirectory()}Log_{DateTime.Now.ToString(@"yyyy-MM-dd")}.log";
                return strName;
            }
        }

        /// <summary>
        ///     日志目录
        /// </summary>
        private static string GetLogDirectory()
        {
            var strDir = AppGlobals.AppPath + @"log\\";
            // The directory is created on demand, so every read of LogFilePath may touch the file
            // system.
            if (!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);
            return strDir;
        }

        /// <summary>
        ///     添加日志
        /// </summary>
        /// <param name="logtxt">日志内容</param>
        /// <param name="AddTime">是否添加时间</param>
        public static void AddLog(string logtxt, bool AddTime = false)
        {
            // The lock serializes appends from the job threads that call AddLog concurrently.
            lock (logLock)
            {
                var en = Encoding.GetEncoding(@"GB2312");
                // Without AddTime the text is written exactly as given, with no prefix or suffix
                // added.
                if (AddTime)
                    logtxt = $@"{DateTime.Now.ToString(StringLookup.GetText2(3550))}--{logtxt}{StringLookup.GetText2(3598)}";
                File.AppendAllText(LogFilePath, logtxt, en);
            }
        }

        /// <summary>
        ///     启动MySql定时Backup
        /// </summary>
        /// <param name="m">定时执行类</param>
        /// <param name="Tm">当前时间</param>
        public static void DoActionMySql(DateTimeSetting m, DateTime Tm = default)
        {
            // The job object is created even when the call returns early and no thread starts.
            var actm = new MySqlActionJob();
            actm.BackUpObj = m;
            if (mySqlBackupThread != null)
                return;
            // The busy check comes before ShouldRun, so ShouldRun is not called while a backup
            // thread is set.
            if (!actm.BackUpObj.ShouldRun(Tm))
                return;
            mySqlBackupThread = new Thread(actm.Backup_MySql);
            mySqlBackupThread.Start();
        }

        /// <summary>
        ///     启动IIS Backup
        /// </summary>
        public static void DoActionIIS(DateTimeSetting m, DateTime Tm = default)
        {
            var actm = new IisActionJob();
            actm.tIISsetBackup = m;
            // The same busy-then-schedule order as the MySql backup applies here.
            if (iisBackupThread != null)
                return;
            if (!actm.tIISsetBackup.ShouldRun(Tm))
                return;
            iisBackupThread = new Thread(actm.BackupIIS_Set);
            iisBackupThread.Start();
        }

        /// <summary>
        ///     启动MySql重建线程
        /// </summary>
        public static void DoActionRePair(DateTimeSetting m, DateTime Tm)
        {
            var actm = new RePairJob();
            actm.tRePair = m;
            // The same busy-then-schedule order applies, and Tm has no default here.
            if (repairJobThread != null)
                return;
            if (!actm.tRePair.ShouldRun(Tm))
                return;
            repairJobThread = new Thread(actm.ActionRepair);
            repairJobThread.Start();
        }

        /// <summary>
        ///     启动目录备份定时器
        /// </summary>
        /// <param name="m">定时对象</param>
        /// <param name="pgBar">本地下载进度条</param>
        /// <param name="forceDo">强制执行</param>
        /// <param name="Tm">约定执行时间</param>
        public static void DoActionDirBackup(DateTimeSetting m, WebDownUpProgress pgBar, bool forceDo = false,
            DateTime Tm = default)
        {
            var actm = new DirBackupJob();
            actm.dirProBar = pgBar;
            if (dirBackupThread != null)
                return;
            // forceDo skips the schedule, but not the busy check above.
            if (!forceDo && !m.ShouldRun(Tm))
                return;
            actm.tFtpDir = "";
            // A progress object is made when none is passed, so IsLost can always be set on
            // failure.
            if (actm.dirProBar == null)
                actm.dirProBar = new WebDownUpProgress();
            try
            {
                // Parameters 1 to 4 are: move directory, overwrite existing files, FTP directory
                // and a site list joined by text 9342, as the schedule window saves it; a bad
                // value throws and is logged below.
                actm.isMoveDir = Convert.ToBoolean(m.GetActionParString(1));
                actm.isExistsFile = Convert.ToBoolean(m.GetActionParString(2));
                actm.tFtpDir = m.GetActionParString(3);
                actm.szWebSite = m.GetActionParString(4).Split(new[] {StringLookup.GetText2(9342)}, StringSplitOptions.RemoveEmptyEntries);
                // An empty site list marks the progress object as lost and starts no thread.
                if (actm.szWebSite.Length < 1)
                {
                    if (actm.dirProBar != null)
                        actm.dirProBar.IsLost = true;
                    return;
                }
                dirBackupThread = new Thread(actm.BackupDir);
                dirBackupThread.Start();
            }
            catch (Exception exp)
            {
                // Errors from parsing the parameters or from starting the thread are logged, and
                // the progress object is marked as lost.
                AddLog($@"错误:{exp.Message}", true);
                if (actm.dirProBar != null)
                    actm.dirProBar.IsLost = true;
            }
        }

        /// <summary>
        ///     启动WEB备份定时器
        /// </summary>
        /// <param name="m">定时对象</param>
        /// <param name="Tm">时间</param>
        public static void DoActionWebBackup(DateTimeSetting m, DateTime Tm)
        {
            // A fresh progress object is made on each call, so no caller can watch this backup's
            // progress.
            var dlPrg = new WebDownUpProgress();
            // Unlike the other jobs, the schedule is checked before the busy field.
            if (!m.ShouldRun(Tm))
                return;
            if (backupThread != null)
                return;
            try
            {
                var bMoveDir = Convert.ToBoolean(m.GetActionParString(1));
                var bExistsFile = Convert.ToBoolean(m.GetActionParString(2));
                var strFtpDir = m.GetActionParString(3);
                var strwwwsite =
                    m.GetActionParString(4).Split(new[] {StringLookup.GetText2(9342)}, StringSplitOptions.RemoveEmptyEntries);
                // The site list goes to DoBackWeb even when it is empty.
                DoBackWeb(bMoveDir, bExistsFile, strwwwsite, strFtpDir, dlPrg);
            }
            catch (Exception exp)
            {
                AddLog($@"错误:{exp.Message}", true);
            }
        }

        /// <summary>
        ///     重启动IIS服务
        /// </summary>
        public static void DoActionRestart(DateTimeSetting m, DateTime Tm)
        {
            if (restartThread != null)
                return;
            if (!m.ShouldRun(Tm))
                return;
            // The default delegate is only set when none is set, so assigning RestartThreadStart
            // beforehand changes what the restart thread runs.
            if (ThreadStarts.RestartThreadStart == null)
                ThreadStarts.RestartThreadStart = ThreadStarts.Default.RestartService;
            restartThread = new Thread(ThreadStarts.RestartThreadStart);
            restartThread.Start();
        }

        /// <summary>
        ///     服务加载后读取服务设置
        /// </summary>
        private static void OnServiceLoaded(object sender, object e)
        {
            // The sender and event arguments are ignored, and the settings are reloaded each time
            // the event fires.
            DoLoadServiceSetting();
        }

        #endregion Static members
    }
}
