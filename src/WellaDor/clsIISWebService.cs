/*
 * Supervises IIS and MySQL services from static state. A one-second Windows Forms timer watches a
 * background monitoring thread, and when that thread's progress counter stops changing it aborts
 * the thread and starts a recovery thread. DoRepair is a per-call tick that uses counters and
 * configured intervals to decide when to launch IIS or MySQL repair threads, each only if its
 * thread field is empty. DoRepairIIS starts stopped application pools and stopped sites for a list
 * of site names and logs a summary. All fields are static, so the timer, threads and counters are
 * shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Web.Administration;
using IIS7;

namespace WellaDor
{
    public partial class clsIISWebService
    {
        #region 注册表服务监控部分

        public static DateTime CurCheckTime;
        private static List<DateTimeSetting> dateTimeSettings = new List<DateTimeSetting>();
        private static Thread serviceCheckThread;
        private static int checkTickCount;
        private static bool serviceCheckPending;
        private static bool isStarted;//是否已启动服务
        private static System.Windows.Forms.Timer monitorTimer;
        private static System.Windows.Forms.Timer checkTimer = new System.Windows.Forms.Timer();//跟踪线程定时器
        private static bool isMonitorRunning;
        private static Thread dbThread;
        private static bool isBusy;
        private static Thread iisCheckThread;
        /// <summary>
        /// Progress counter that the tick handler only reads and compares with lastCheckCounter;
        /// failureCount holds how many ticks in a row it has not changed.
        /// </summary>
        private static int checkCounter;
        private static int failureCount;
        private static int lastCheckCounter;
        private static int iisTickCount;
        private static int mySqlTickCount;
        private static Thread iisRepairThread;
        private static Thread mySqlRepairThread;
        /// <summary>
        /// Supplies the enable flags and tick intervals read by DoRepair.
        /// </summary>
        private static clsSetting_ErrRepair errorRepairSettings = new clsSetting_ErrRepair();
        private static object logLock = new object();
        private static Thread mySqlBackupThread;
        private static Thread iisBackupThread;
        private static Thread repairJobThread;
        private static Thread dirBackupThread;
        private static Thread restartThread;
        private static Thread settingsLoadThread;
        public const string mySqlServiceName = "mysql";
        public const string IISServiceName = "W3SVC";//IIS服务名字
        private static Thread cacheRepairThread;
        private static Thread helperRestartThread;
        private static Thread backupThread;
        private static clsIISWebService instance;

        /// <summary>
        /// 启动注册表服务监控
        /// </summary>
        public static void StartService()
        {
            try
            {
                // Setup runs only once, and isStarted is set last. If loading settings or adding
                // the handler throws, the next call repeats the setup, while the monitoring start
                // below runs on every call.
                if (isStarted == false)
                {
                    AddLog(StringTable.StringLookup.GetText2(12718), true);
                    LoadServiceSettings();
                    AddDbChangeHandler(ClsData.DB, new EventHandler(OnServiceLoaded));
                    isStarted = true;
                }
                StartMonitoring();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the monitoring start, is only logged, never
                // rethrown.
                AddLog("注册表服务监控失败：" + ex.Message, true);
            }
        }

        private static void StartMonitor()
        {
            isBusy = false;
            checkTimer.Enabled = true;
            // The isMonitorRunning guard attaches the Tick handler only once; without it each call
            // would add another handler and the check would run several times per tick.
            if (isMonitorRunning == false)
            {
                isMonitorRunning = true;
                checkTimer.Interval = 1000;
                checkTimer.Tick += new EventHandler(OnCheckTimerTick);
                checkTimer.Start();
            }
            // An existing monitor thread is given 100 ms and checked again. A new thread is
            // created only if the field is then null, so repeated calls do not start a second
            // monitor loop.
            if (iisCheckThread != null)
            {
                DelayMilliseconds(100L);
                if (iisCheckThread != null)
                {
                    return;
                }
            }
            ThreadStart ts1 = new ThreadStart(ThreadStarts.Default.MonitorLoop);
            iisCheckThread = new Thread(ts1);
            iisCheckThread.Priority = ThreadPriority.BelowNormal;//设置线程的优先级
            iisCheckThread.Start();
        }

        //定时器程序
        private static void OnCheckTimerTick(object sender, object e)
        {
            // Nothing is watched until a monitor thread exists.
            if (iisCheckThread == null)
            {
                return;
            }
            // With the 1000 ms interval, a counter stuck for four ticks in a row (failureCount 4,
            // about four seconds) trips the watchdog; any change resets the count to zero.
            if (checkCounter == lastCheckCounter)
            {
                failureCount++;
            }
            else
            {
                failureCount = 0;
                lastCheckCounter = checkCounter;
            }
            if (failureCount > 3)
            {
                // The timer is disabled so the watchdog does not fire again while the thread is
                // replaced; StartMonitor enables it again.
                checkTimer.Enabled = false;
                if (iisCheckThread != null)
                {
                    iisCheckThread.Abort();
                }
                ThreadStart ts1 = new ThreadStart(ThreadStarts.Default.WaitForThreadAlive);
                Thread repairThread = new Thread(ts1);
                repairThread.Start();
            }
        }

        private static void RunUntilExit()
        {
            isBusy = true;
        }

        #endregion

        #region IIS服务部分

        public static void DoRepair()
        {
            bool IIS_run;
            bool MySql_run;

            // Both counters advance on every call, even when that repair is disabled.
            iisTickCount++;
            mySqlTickCount++;

            if (errorRepairSettings.IIS_isRun)
            {
                // Example: with IIS_SplitSeconds = 30 the repair is due when the counter reaches
                // 30, and the counter is then reset to 0. An interval of 0 would throw
                // DivideByZeroException here.
                IIS_run = iisTickCount % errorRepairSettings.IIS_SplitSeconds == 0;
            }
            else
            {
                IIS_run = false;
            }
            if (IIS_run)
            {
                // The counter is reset even when a repair thread is still assigned, so that due
                // repair is skipped rather than queued.
                iisTickCount = 0;
                if (iisRepairThread == null)
                {
                    ThreadStart ts1 = new ThreadStart(ThreadStarts.Default.RepairIis);
                    iisRepairThread = new Thread(ts1);
                    iisRepairThread.Start();//启动线程
                }
            }

            // Same scheme for MySQL, with its own counter and interval.
            if (errorRepairSettings.MySql_isRun)
            {
                MySql_run = mySqlTickCount % errorRepairSettings.MySql_SplitSeconds == 0;
            }
            else
            {
                MySql_run = false;
            }
            if (MySql_run)
            {
                mySqlTickCount = 0;
                if (mySqlRepairThread == null)
                {
                    ThreadStart ts2 = new ThreadStart(ThreadStarts.Default.RepairMysql);
                    mySqlRepairThread = new Thread(ts2);
                    mySqlRepairThread.Start();//启动线程
                }
            }
        }

        #endregion

        #region IIS 监控站点代码部分

        //修复IIS站点
        public static void DoRepairIIS(bool IsLog, string[] sites)
        {
            IISHelper iisHelper = null;

            List<Microsoft.Web.Administration.Site> siteList;
            string errMsg = "";
            string strLog = "";
            int i;
            int foundCount;
            int restartCount;
            bool isRestarted;
            try
            {
                iisHelper = new IISHelper();
                siteList = iisHelper.GetSites();
                errMsg = "";
                restartCount = 0;
                foundCount = 0;

                if (IsLog)
                {
                    AddLog((string)GetLocalizedText(12760), true);
                }

                // Names with no matching site are skipped and are not counted in foundCount. A
                // null array throws, and the outer handler logs only the exception message.
                for (i = 0; i < sites.Length; ++i)
                {
                    SiteFilter filter = new SiteFilter();
                    filter.SiteName = sites[i];
                    Microsoft.Web.Administration.Site site = siteList.Find(new Predicate<Microsoft.Web.Administration.Site>(filter.MatchesSite));
                    if (site == null)
                    {
                        continue;
                    }

                    foundCount++;
                    isRestarted = false;
                    try
                    {
                        // Only the first application's pool is checked. A site without
                        // applications throws here, the error is appended to errMsg, and the
                        // site's own state is still checked below.
                        string appPoolName = site.Applications[0].ApplicationPoolName;
                        ApplicationPool ap = (ApplicationPool)GetApplicationPoolByName(GetApplicationPools(GetIisManager(iisHelper)), appPoolName);
                        if (ap.State == ObjectState.Stopped)
                        {
                            isRestarted = true;
                            ap.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                        errMsg = string.Concat(new string[] { errMsg, site.Name, (string)GetLocalizedText(12778), ex.Message, StringTable.StringLookup.GetText2(12796) });
                    }

                    // isRestarted is set before the start attempt, so a site whose start fails
                    // still counts toward restartCount.
                    if (site.State == ObjectState.Stopped)
                    {
                        isRestarted = true;
                        try
                        {
                            site.Start();
                        }
                        catch (Exception ex)
                        {
                            errMsg = string.Concat(new string[] { errMsg, site.Name, (string)GetLocalizedText(12802), ex.Message, StringTable.StringLookup.GetText2(12796) });
                        }
                    }

                    // A site counts once even if both its pool and the site itself were stopped.
                    if (isRestarted)
                    {
                        restartCount++;
                    }
                }

                if (IsLog)
                {
                    // The summary is built from the found count, a suffix added when anything was
                    // restarted, and the collected per-site errors.
                    strLog = string.Format((string)GetLocalizedText(12818), foundCount);
                    if (restartCount > 0)
                    {
                        strLog = strLog + StringTable.StringLookup.GetText2(12858);
                    }
                    if (errMsg != "")
                    {
                        strLog = strLog + (string)GetLocalizedText(12884) + errMsg;
                    }
                    AddLog(strLog, true);
                }
            }
            catch (Exception ex)
            {
                AddLog(ex.Message ?? "", true);
            }

        }
        #endregion
    }
}
