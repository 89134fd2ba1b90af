/*
 * Wraps single library calls in untyped static helpers, and runs clsIISWebService's monitoring,
 * repair, restart, settings-load and helper-restart work as parameterless methods on a nested
 * ThreadStarts object. The worker routines share the outer class's static state. The repair,
 * restart, settings-load and helper-restart routines set their own thread field to null as their
 * last step. MonitorLoop stops on isBusy or AppGlobals.isExit, and LoadDateTimeSettings rebuilds
 * dateTimeSettings under a lock on that list. MonitorLoop runs DoServiceCheck and then DoRepair
 * about once a second, and WaitForThreadAlive waits for the old monitor thread before starting a
 * new one.
 */
using IIS7;
using Microsoft.Web.Administration;
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class clsIISWebService
    {
        internal static object GetFolderPath(Environment.SpecialFolder e)
        {
            return Environment.GetFolderPath(e);
        }

        /// <summary>
        /// string.Concat treats a null argument as an empty string, so only a non-string argument
        /// makes this fail, at the cast.
        /// </summary>
        internal static object JoinStrings(object e, object f, object m)
        {
            return string.Concat((string)e, (string)f, (string)m);
        }

        internal static object GetApplicationHostConfig(object e)
        {
            return ((ServerManager)e).GetApplicationHostConfiguration();
        }

        internal static object GetConfigSection(object e, object f)
        {
            return ((Configuration)e).GetSection((string)f);
        }

        internal static object GetChildElement(object e, object f)
        {
            return ((ConfigurationElement)e).GetChildElement((string)f);
        }

        internal static object GetAttributeValue(object e, object f)
        {
            return ((ConfigurationElement)e).GetAttributeValue((string)f);
        }

        internal static object GetProcesses()
        {
            return Process.GetProcesses();
        }

        /// <summary>
        /// Passes the name straight to AppGlobals.KillProc; matching and killing happen there.
        /// </summary>
        internal static void KillProcess(object e)
        {
            AppGlobals.KillProc((string)e);
        }

        internal static object GetStartInfo(object e)
        {
            return ((Process)e).StartInfo;
        }

        internal static bool StartProcess(object e)
        {
            return ((Process)e).Start();
        }

        internal static object GetIISHelper()
        {
            return IIS7.IISHelper.Instance;
        }

        internal static object GetHelperPath(object e, object f)
        {
            return ((IISHelper)e).GetPath((string)f);
        }

        internal static void SetDidSize(object e, long value)
        {
            ((WebDownUpProgress)e).DidSize = value;
        }

        internal static object CombinePath(object e, object f)
        {
            return Path.Combine((string)e, (string)f);
        }

        /// <summary>
        /// Returns GetDirectorySize of the argument and reads no WebDownUpProgress field.
        /// </summary>
        internal static long GetProgressSize(object e)
        {
            return GetDirectorySize(e);
        }

        internal static void SetSize(object e, long value)
        {
            ((WebDownUpProgress)e).Size = value;
        }

        internal static bool EndsWithText(object e, object f)
        {
            return ((string)e).EndsWith((string)f);
        }

        internal static long GetSize(object e)
        {
            return ((WebDownUpProgress)e).Size;
        }

        internal static long GetFileLength(object e)
        {
            return ((FileInfo)e).Length;
        }

        internal static bool DirectoryExists(object e)
        {
            return Directory.Exists((string)e);
        }

        internal static void SetError(object e, object f)
        {
            ((WebDownUpProgress)e).Err = (string)f;
        }

        internal static object ReplaceText(object e, object f, object m)
        {
            return ((string)e).Replace((string)f, (string)m);
        }

        internal static bool FileExists(object e)
        {
            return File.Exists((string)e);
        }

        /// <summary>
        /// Casts the first two arguments to strings and the third to WebDownUpProgress before
        /// calling CopyFile, so a wrong argument type throws InvalidCastException here.
        /// </summary>
        internal static void CopyFileWithProgress(object e, object f, object m)
        {
            CopyFile((string)e, (string)f, (WebDownUpProgress)m);
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than requested, and returns 0 at the end of the
        /// stream, so callers must loop on the returned count.
        /// </summary>
        internal static int ReadStream(object e, object f, int m, int o)
        {
            return ((Stream)e).Read((byte[])f, m, o);
        }

        internal static void WriteStream(object e, object f, int m, int o)
        {
            ((Stream)e).Write((byte[])f, m, o);
        }

        internal static void FlushStream(object e)
        {
            ((Stream)e).Flush();
        }

        internal static void AddDidSize(object e, long value)
        {
            ((WebDownUpProgress)e).AddDidSize(value);
        }

        internal static object GetError(object e)
        {
            return ((WebDownUpProgress)e).Err;
        }

        internal static void CloseStream(object e)
        {
            ((Stream)e).Close();
        }

        internal static object RunCommand(object e)
        {
            return AppGlobals.DoCmd((string)e);
        }

        internal static void StartServiceController(object e)
        {
            ((ServiceController)e).Start();
        }

        internal static void StopService(object e)
        {
            ((ServiceController)e).Stop();
        }

        /// <summary>
        /// Holds seven static ThreadStart fields and a shared Default instance; every instance
        /// method below takes no arguments and returns void, matching the ThreadStart signature.
        /// </summary>
        [Serializable]
        private sealed class ThreadStarts
        {
            public static ThreadStart MonitorThreadStart;
            public static ThreadStart RepairThreadStart;
            public static ThreadStart LoadSettingsThreadStart;
            public static ThreadStart KillThreadStart;
            public static ThreadStart RestartThreadStart;
            public static ThreadStart IisRepairThreadStart;
            public static ThreadStart MysqlRepairThreadStart;

            public static readonly ThreadStarts Default = new ThreadStarts();

            internal void MonitorLoop()
            {
                // The looked-up text is used as a date format: now is formatted with it and parsed
                // back, and the milliseconds between now and that reparsed value are taken from
                // 1000 to get wait.
                string timeFormat = StringTable.StringLookup.GetText2(3550);
                DateTime now = DateTime.Now;
                DateTime second = DateTime.Parse(now.ToString(timeFormat));
                int wait = (int)(1000d - (now - second).TotalMilliseconds);
                if (wait < 1)
                {
                    Thread.Sleep(wait + 1);
                }
                // Each pass checks and repairs once, then waits out the rest of a 1000 ms cycle
                // measured from the reparsed check time.
                while (true)
                {
                    DateTime checkTime = DateTime.Now;
                    clsIISWebService.CurCheckTime = checkTime;
                    clsIISWebService.DoServiceCheck(checkTime);
                    clsIISWebService.DoRepair();
                    // The check time is reparsed through the same format so that elapsed time
                    // below is measured against that reparsed value, not the raw clock reading.
                    checkTime = DateTime.Parse(checkTime.ToString(StringTable.StringLookup.GetText2(3550)));
                    int step = 100;
                    // Example: if 250 ms have passed since the reparsed check time, steps is (1000
                    // - 250) / 100 = 7.
                    int steps = (int)((1000d - (DateTime.Now - checkTime).TotalMilliseconds) / step);
                    bool stop = false;
                    // Sleeping in 100 ms slices lets a busy or exit flag end the loop within about
                    // 100 ms; with 7 steps there are 6 slices, and with steps of 1 or less there
                    // are none.
                    for (int i = 0; i < steps - 1; i++)
                    {
                        Thread.Sleep(step);
                        if (clsIISWebService.isBusy || AppGlobals.isExit)
                        {
                            stop = true;
                            break;
                        }
                    }
                    if (stop)
                    {
                        break;
                    }
                    // Continuing the example, after 6 slices about 850 ms have passed, so rest is
                    // about 150; when a cycle overruns 1000 ms, rest is clamped to 0 and the next
                    // pass starts at once.
                    int rest = 1000 - (int)(DateTime.Now - checkTime).TotalMilliseconds;
                    if (rest < 0)
                    {
                        rest = 0;
                    }
                    Thread.Sleep(rest);
                    if (clsIISWebService.isBusy || AppGlobals.isExit)
                    {
                        break;
                    }
                    // The counter wraps after passing 10000: 10000 becomes 10001 and is reset to
                    // 0.
                    clsIISWebService.checkCounter++;
                    if (clsIISWebService.checkCounter > 10000)
                    {
                        clsIISWebService.checkCounter = 0;
                    }
                }
                // Reached only after a busy or exit flag broke the loop; the thread field is
                // cleared before RunUntilExit runs.
                clsIISWebService.iisCheckThread = null;
                clsIISWebService.RunUntilExit();
            }

            internal void WaitForThreadAlive()
            {
                // Polls every 50 ms; the loop breaks once retries goes below 0, after 1001 sleeps,
                // about 50 seconds, if the thread is still alive.
                int retries = 1000;
                while (clsIISWebService.iisCheckThread != null && clsIISWebService.iisCheckThread.IsAlive)
                {
                    Thread.Sleep(50);
                    retries--;
                    if (retries < 0)
                    {
                        break;
                    }
                }
                // The field is cleared and a new monitor started even if the old thread never
                // ended within the wait.
                clsIISWebService.iisCheckThread = null;
                clsIISWebService.StartMonitor();
                clsIISWebService.failureCount = 0;
                clsIISWebService.checkTimer.Enabled = true;
            }

            internal void RepairIis()
            {
                // The log flag and the site list are read from errorRepairSettings at the moment
                // the repair starts.
                clsIISWebService.DoRepairIIS(clsIISWebService.errorRepairSettings.IIS_isLog, clsIISWebService.errorRepairSettings.sites.ToArray());
                clsIISWebService.iisRepairThread = null;
            }

            internal void RepairMysql()
            {
                clsIISWebService.DoRepairMysql(clsIISWebService.errorRepairSettings.MySql_isLog);
                clsIISWebService.mySqlRepairThread = null;
            }

            internal void RestartService()
            {
                clsIISWebService.AddLog(StringTable.StringLookup.GetText2(37122), true);
                try
                {
                    clsIISWebService.ActRestart(false);
                }
                catch (Exception ex)
                {
                    clsIISWebService.AddLog(StringTable.StringLookup.GetText2(37140) + ex.Message, true);
                }
                clsIISWebService.AddLog(StringTable.StringLookup.GetText2(37160), true);
                // The thread field is cleared after the restart even when it failed, since the
                // exception is caught and logged above.
                clsIISWebService.restartThread = null;
            }

            internal void LoadDateTimeSettings()
            {
                // The repair settings load outside the lock, so only dateTimeSettings is guarded.
                clsIISWebService.errorRepairSettings.Load();
                // Locking on the list itself means code that locks the same object never sees it
                // half rebuilt.
                lock (clsIISWebService.dateTimeSettings)
                {
                    clsIISWebService.dateTimeSettings.Clear();
                    DateTimeSetting first = new DateTimeSetting(StringTable.StringLookup.GetText2(4260));
                    first.Load();
                    DateTimeSetting second = new DateTimeSetting(StringTable.StringLookup.GetText2(10816));
                    second.Load();
                    DateTimeSetting third = new DateTimeSetting(StringTable.StringLookup.GetText2(36898));
                    third.Load();
                    DateTimeSetting fourth = new DateTimeSetting(StringTable.StringLookup.GetText2(11460));
                    fourth.Load();
                    DateTimeSetting fifth = new DateTimeSetting(StringTable.StringLookup.GetText2(11876));
                    fifth.Load();
                    DateTimeSetting sixth = new DateTimeSetting(StringTable.StringLookup.GetText2(10030));
                    sixth.Load();
                    // All six settings are loaded before any is added, and they are added in this
                    // fixed order; if a Load throws, the list stays empty and settingsLoadThread
                    // is not cleared.
                    clsIISWebService.dateTimeSettings.Add(first);
                    clsIISWebService.dateTimeSettings.Add(second);
                    clsIISWebService.dateTimeSettings.Add(third);
                    clsIISWebService.dateTimeSettings.Add(fourth);
                    clsIISWebService.dateTimeSettings.Add(fifth);
                    clsIISWebService.dateTimeSettings.Add(sixth);
                }
                clsIISWebService.settingsLoadThread = null;
            }

            /// <summary>
            /// The scan stops at the first running process whose name starts with the helper name;
            /// the kill and the fresh start follow either way, and the thread field is cleared at the
            /// end.
            /// </summary>
            internal void KillFrozenProcesses()
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process process in processes)
                {
                    if (process.ProcessName.StartsWith(StringTable.StringLookup.GetText2(13316)))
                    {
                        break;
                    }
                }
                // The kill ends any running helper by exact name before a fresh start.
                AppGlobals.KillProc(StringTable.StringLookup.GetText2(13316));
                try
                {
                    Process helper = new Process();
                    // Only the file name is set, so the helper starts with default start options
                    // and no arguments.
                    helper.StartInfo.FileName = StringTable.StringLookup.GetText2(13334);
                    helper.Start();
                }
                catch (Exception ex)
                {
                    // A failed start is only logged; the thread field is still cleared below, so the
                    // helper can be tried again.
                    clsIISWebService.AddLog(StringTable.StringLookup.GetText2(13360) + ex.Message, true);
                }
                clsIISWebService.helperRestartThread = null;
            }
        }

        private sealed partial class SiteFilter
        {
            public string SiteName;

            /// <summary>
            /// A site matches when IsNotEqual reports false for the name GetSiteName gives for it
            /// against SiteName.
            /// </summary>
            internal bool MatchesSite(Site s)
            {
                return !IsNotEqual(GetSiteName(s), SiteName);
            }
        }
    }
}
