using System;
using System.IO;
using System.Windows.Forms;
using IIS7;
using StringTable;

namespace WellaDor
{
    public partial class clsIISWebService
    {
        /// <summary>
        /// 后台服务: 启动监控和计划任务, 运行没有窗口的消息循环, 直到进程结束
        /// </summary>
        public static void RunBackground()
        {
            StartService();
            IisScheduler.ScheduleRunner.StartScheduler();
            System.Windows.Forms.Timer scheduleTimer = new System.Windows.Forms.Timer();
            scheduleTimer.Interval = 1000;
            scheduleTimer.Tick += new EventHandler(IisScheduler.ScheduleRunner.MonitorLoop);
            scheduleTimer.Start();
            Application.Run();
        }

        /// <summary>
        /// 备份网站: each site's folder is found by its name, then zipped or copied into dir.
        /// </summary>
        private static void DoBackAllEx(bool isRar, bool isLog, string[] Sites, string dir, WebDownUpProgress PgBar)
        {
            foreach (string site in Sites)
            {
                RunBackupJob(site, GetSitePath(site), dir, isRar, isLog, PgBar);
            }
            if (PgBar != null)
            {
                PgBar.IsSuccess = true;
            }
            backupThread = null;
        }

        /// <summary>
        /// 清除缓存 on the background thread, then frees the slot for the next request.
        /// </summary>
        private static void DoDelCoocies(bool IsThread, Button btn, TextBox TxtB)
        {
            ActRepairDelCache(false, btn, TxtB);
            cacheRepairThread = null;
        }

        /// <summary>
        /// 计划任务检查: each enabled schedule is handed to its job, which runs it only when due.
        /// </summary>
        private sealed class ServiceCheckJob
        {
            public DateTime dtSearchTime;

            internal void ActCheck()
            {
                lock (dateTimeSettings)
                {
                    foreach (DateTimeSetting m in dateTimeSettings)
                    {
                        if (!m.IsEnable)
                            continue;
                        if (m.Name == StringLookup.GetText2(11460))
                            DoActionWebBackup(m, dtSearchTime);
                        if (m.Name == StringLookup.GetText2(10030))
                            DoActionDirBackup(m, null, false, dtSearchTime);
                    }
                }
                serviceCheckThread = null;
            }
        }

        /// <summary>
        /// The action these three jobs run is not in the source; each frees its slot so the job
        /// can be started again.
        /// </summary>
        private sealed class MySqlActionJob
        {
            public DateTimeSetting BackUpObj;

            internal void Backup_MySql()
            {
                mySqlBackupThread = null;
            }
        }

        private sealed class IisActionJob
        {
            public DateTimeSetting tIISsetBackup;

            internal void BackupIIS_Set()
            {
                iisBackupThread = null;
            }
        }

        private sealed class RePairJob
        {
            public DateTimeSetting tRePair;

            internal void ActionRepair()
            {
                repairJobThread = null;
            }
        }

        /// <summary>
        /// 目录备份: each source folder is zipped or copied into the target under its own name.
        /// </summary>
        private sealed class DirBackupJob
        {
            public WebDownUpProgress dirProBar;
            public string tFtpDir;
            public bool isMoveDir;
            public bool isExistsFile;
            public string[] szWebSite;

            internal void BackupDir()
            {
                foreach (string dir in szWebSite)
                {
                    RunBackupJob(Path.GetFileName(dir.TrimEnd('\\', '/')), dir, tFtpDir, isMoveDir, isExistsFile, dirProBar);
                }
                dirProBar.IsSuccess = true;
                dirBackupThread = null;
            }
        }

        private sealed partial class CommandRunner
        {
            public string Source;
            public string FirstCommand;
            public string ErrorMessage;
        }
    }
}
