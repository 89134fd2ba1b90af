/*
 * Loads four date/time settings on a background thread and, on each monitor tick, runs a pass over
 * a copy of them on a second thread. The pass dispatches each enabled setting to a handler chosen
 * by the prefix of its action text. One handler launches a third thread that restarts, starts or
 * stops IIS when the setting is due. The settings list is shared and guarded by its own lock.
 * Three static thread fields act as busy flags: each is set when its thread is created and cleared
 * by that thread when it finishes, and no new thread of that kind is launched while the field is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace IisScheduler
{
    internal class ScheduleRunner
    {
        /// <summary>
        /// RunSettings copies this list and LoadSettings refills it, each only while holding a lock
        /// on the list object itself, so this field must keep pointing at the same instance.
        /// </summary>
        private static List<IIS7.DateTimeSetting> dateTimeSettings = new List<IIS7.DateTimeSetting>();
        /// <summary>
        /// RunSettings sets this back to null when it finishes, which is what lets MonitorLoop
        /// start the next pass.
        /// </summary>
        private static object monitorThread;
        /// <summary>
        /// Incremented once for each pass MonitorLoop starts. When it reaches 60 a line is logged
        /// and it resets, so the line appears on every 60th pass: after 59 passes it holds 59, and
        /// the next pass makes it 60, logs, and sets it to 0.
        /// </summary>
        private static int runCount;
        private static bool stopRequested;
        /// <summary>
        /// Set by StartIisIfDue and cleared at the end of ManageIis, so only one IIS action thread
        /// is launched at a time.
        /// </summary>
        private static object iisThread;
        /// <summary>
        /// Set by EnsureClockRunning and cleared at the end of LoadSettings, so a reload is not
        /// started while one is in progress.
        /// </summary>
        private static object loadThread;

        /// <summary>
        /// Logs and stamps a start time, then returns early if a pass is still running. In that
        /// case the counter and the elapsed-time log are skipped too. The elapsed time is taken
        /// right after the thread starts, so it measures only the launch, not the pass, which runs
        /// concurrently.
        /// </summary>
        public static void MonitorLoop(object sender, object args)
        {
            SettingsWorker worker = new SettingsWorker();
            IIS7.AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(12654), true);
            // The same instant is later passed to ShouldRun for every setting in this pass, so all
            // settings are judged against one time.
            worker.StartedAt = GetNow();
            stopRequested = false;
            if (monitorThread != null)
                return;
            monitorThread = new Thread(new ThreadStart(worker.RunSettings));
            StartThread(monitorThread);
            runCount++;
            if (runCount == 60)
            {
                IIS7.AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(12672), true);
                runCount = 0;
            }
            object format = LookupString(12688);
            TimeSpan timeSpan = GetElapsed(GetNow(), worker.StartedAt);
            IIS7.AppGlobals.AppendAppLog((string)FormatText(format, timeSpan.TotalMilliseconds), true);
        }

        public static void HandleStartedSetting(object setting)
        {
        }

        /// <summary>
        /// Called from the pass thread. It returns without acting if an IIS thread is still running
        /// or the setting is not due at the given time. Otherwise it runs ManageIis on a new
        /// thread, which clears iisThread when done.
        /// </summary>
        public static void StartIisIfDue(object setting, DateTime time)
        {
            IisWorker iisWorker = new IisWorker();
            iisWorker.Setting = (IIS7.DateTimeSetting)setting;
            if (iisThread != null)
                return;
            if (!iisWorker.Setting.ShouldRun(time))
                return;
            iisThread = new Thread(new ThreadStart(iisWorker.ManageIis));
            ((Thread)iisThread).Start();
        }

        public static void HandleDisabledSetting(object setting)
        {
        }

        public static void HandleEndedSetting(object setting)
        {
        }

        /// <summary>
        /// Loads the settings now and again on every database change event. Each call adds another
        /// handler, but the loadThread guard in EnsureClockRunning still allows only one load at a
        /// time.
        /// </summary>
        public static void StartScheduler()
        {
            EnsureClockRunning();
            IIS7.ClsData.DB.evDbChange += new EventHandler(OnDatabaseChanged);
        }

        private static void OnDatabaseChanged(object sender, object args)
        {
            EnsureClockRunning();
        }

        /// <summary>
        /// The ThreadStart delegate is created on first use and reused for every later reload, each
        /// of which runs on a new Thread.
        /// </summary>
        public static void EnsureClockRunning()
        {
            if (loadThread != null)
                return;
            if (ScheduleRunner.SettingsLoader.ClockThreadStart == null)
                ScheduleRunner.SettingsLoader.ClockThreadStart = new ThreadStart(ScheduleRunner.SettingsLoader.DefaultLoader.LoadSettings);
            loadThread = new Thread(ScheduleRunner.SettingsLoader.ClockThreadStart);
            StartThread(loadThread);
        }

        /// <summary>
        /// Local time, so the values compared in ShouldRun and in the elapsed-time log follow any
        /// change to the system clock.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static void StartThread(object thread)
        {
            ((Thread)thread).Start();
        }

        internal static object LookupString(int id)
        {
            return StringTable.StringLookup.GetText2(id);
        }

        /// <summary>
        /// Returns end minus start, which is negative if the clock moved back between the two
        /// readings.
        /// </summary>
        internal static TimeSpan GetElapsed(DateTime end, DateTime start)
        {
            return end - start;
        }

        internal static object FormatText(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// Holds a single DefaultLoader whose LoadSettings becomes the load thread's entry point.
        /// </summary>
        [Serializable]
        private sealed class SettingsLoader
        {
            public static readonly ScheduleRunner.SettingsLoader DefaultLoader = new ScheduleRunner.SettingsLoader();
            public static ThreadStart ClockThreadStart;

            internal void LoadSettings()
            {
                try
                {
                    // The list is emptied before the four settings are loaded, so a pass that reads
                    // it in the meantime may see it empty or only partly filled; it is changed only
                    // under its lock, which RunSettings takes to copy it.
                    lock (ScheduleRunner.dateTimeSettings)
                        ClearSettings(ScheduleRunner.dateTimeSettings);
                    // Each setting is built from a name looked up by ID and then loaded. The
                    // second one calls Load directly, which does the same as LoadSetting.
                    IIS7.DateTimeSetting first = new IIS7.DateTimeSetting((string)LookupText(4260));
                    LoadSetting(first);
                    IIS7.DateTimeSetting second = new IIS7.DateTimeSetting((string)LookupText(10816));
                    second.Load();
                    IIS7.DateTimeSetting third = new IIS7.DateTimeSetting((string)LookupText(36898));
                    LoadSetting(third);
                    IIS7.DateTimeSetting fourth = new IIS7.DateTimeSetting(StringTable.StringLookup.GetText2(36914));
                    LoadSetting(fourth);
                    // Settings are added only after all four have loaded, which fixes the order
                    // RunSettings processes them in. If a Load throws, the list stays empty and the
                    // error is logged.
                    lock (ScheduleRunner.dateTimeSettings)
                    {
                        ScheduleRunner.dateTimeSettings.Add(first);
                        ScheduleRunner.dateTimeSettings.Add(second);
                        ScheduleRunner.dateTimeSettings.Add(third);
                        ScheduleRunner.dateTimeSettings.Add(fourth);
                    }
                }
                catch (Exception ex)
                {
                    IIS7.AppGlobals.AppendAppLog("ScheduleRunner.LoadSettings " + ex.Message, true);
                }
                // Reached after success and after a logged failure alike, so a failed load does
                // not block the next reload.
                ScheduleRunner.loadThread = null;
            }

            internal static void ClearSettings(object list)
            {
                ((List<IIS7.DateTimeSetting>)list).Clear();
            }

            internal static object LookupText(int id)
            {
                return StringTable.StringLookup.GetText2(id);
            }

            internal static void LoadSetting(object setting)
            {
                ((IIS7.DateTimeSetting)setting).Load();
            }
        }

        private sealed class SettingsWorker
        {
            public DateTime StartedAt;

            /// <summary>
            /// For each setting it writes a log line with five values, skips the setting if it is
            /// disabled, and then tests four action prefixes. The prefix tests are independent, so
            /// one setting can reach more than one handler.
            /// </summary>
            internal void RunSettings()
            {
                // Iterates a copy of the shared list taken under its lock, so a reload on the load
                // thread cannot change it during this loop.
                List<IIS7.DateTimeSetting>.Enumerator enumerator;
                lock (ScheduleRunner.dateTimeSettings)
                    enumerator = new List<IIS7.DateTimeSetting>(ScheduleRunner.dateTimeSettings).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IIS7.DateTimeSetting current = enumerator.Current;
                        // The log line is built outside the inner try, so a formatting error here
                        // goes to the outer catch and ends the pass for all remaining settings.
                        IIS7.AppGlobals.AppendAppLog((string)FormatLog(StringTable.StringLookup.GetText2(36934), new object[5]
                        {
              GetSettingName(current),
              current.StartTime.ToString(),
              GetSplitNum(current),
              GetSplitUnit(current),
              GetActionString(current)
                        }), true);
                        if (!current.IsEnable)
                            continue;
                        // An exception from one setting's handlers is logged, and the loop moves
                        // on to the next setting.
                        try
                        {
                            // string.StartsWith(string) compares using the current culture, so the
                            // outcome can depend on the culture of the thread.
                            if (StartsWithText(GetActionString(current), LookupMessage(4260)))
                                InvokeStartIisIfDue(current, StartedAt);
                            if (((string)GetActionString(current)).StartsWith((string)LookupMessage(10816)))
                                InvokeHandleStarted(current);
                            if (StartsWithText(GetActionString(current), StringTable.StringLookup.GetText2(36898)))
                                InvokeHandleDisabled(current);
                            if (StartsWithText(GetActionString(current), LookupMessage(36984)))
                                InvokeHandleEnded(current);
                        }
                        catch (Exception ex)
                        {
                            IIS7.AppGlobals.AppendAppLog((string)ConcatText(LookupMessage(37000), ex.Message), true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    IIS7.AppGlobals.AppendAppLog((string)ConcatText(LookupMessage(37000), ex.Message), true);
                }
                finally
                {
                    enumerator.Dispose();
                }
                // Clearing the field is what lets the next MonitorLoop tick start a new pass; an
                // error that escapes the loop is logged above, so it is always reached.
                ScheduleRunner.monitorThread = null;
            }

            internal static object GetSettingName(object setting)
            {
                return ((IIS7.DateTimeSetting)setting).Name;
            }

            internal static int GetSplitNum(object setting)
            {
                return ((IIS7.DateTimeSetting)setting).SplitNum;
            }

            internal static object GetSplitUnit(object setting)
            {
                return ((IIS7.DateTimeSetting)setting).SplitUnit;
            }

            internal static object GetActionString(object setting)
            {
                return ((IIS7.DateTimeSetting)setting).ActionString;
            }

            /// <summary>
            /// args must be an object array. string.Format throws FormatException if the format
            /// refers to more than the five values supplied.
            /// </summary>
            internal static object FormatLog(object format, object args)
            {
                return string.Format((string)format, (object[])args);
            }

            internal static object LookupMessage(int id)
            {
                return StringTable.StringLookup.GetText2(id);
            }

            internal static bool StartsWithText(object text, object prefix)
            {
                return ((string)text).StartsWith((string)prefix);
            }

            internal static void InvokeStartIisIfDue(object setting, DateTime time)
            {
                ScheduleRunner.StartIisIfDue(setting, time);
            }

            internal static void InvokeHandleStarted(object setting)
            {
                ScheduleRunner.HandleStartedSetting(setting);
            }

            internal static void InvokeHandleDisabled(object setting)
            {
                ScheduleRunner.HandleDisabledSetting(setting);
            }

            internal static void InvokeHandleEnded(object setting)
            {
                ScheduleRunner.HandleEndedSetting(setting);
            }

            internal static object ConcatText(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }
        }

        /// <summary>
        /// Runs on its own thread for one due setting. Setting must be assigned before the thread
        /// starts.
        /// </summary>
        private sealed class IisWorker
        {
            public IIS7.DateTimeSetting Setting;

            /// <summary>
            /// The action text is trimmed, then checked against three prefixes in order. These
            /// checks are independent, so text matching more than one prefix triggers more than one
            /// IIS call. A failure is logged, and the end message and the clearing of iisThread
            /// still follow.
            /// </summary>
            internal void ManageIis()
            {
                IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37018), true);
                string action = ((string)GetActionText(Setting)).Trim();
                try
                {
                    if (action.StartsWith((string)LookupMessage(9638)))
                        WellaDor.clsIISWebService.ActIISReStart(false);
                    if (action.StartsWith((string)LookupMessage(37042)))
                        WellaDor.clsIISWebService.ActIISStart(false);
                    if (action.StartsWith((string)LookupMessage(37056)))
                        WellaDor.clsIISWebService.ActIISSop(true);
                }
                catch (Exception ex)
                {
                    IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37070) + (string)GetExceptionMessage(ex), true);
                }
                IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37096), true);
                // Clearing the field is what allows StartIisIfDue to launch the next IIS action.
                ScheduleRunner.iisThread = null;
            }

            internal static object LookupMessage(int id)
            {
                return StringTable.StringLookup.GetText2(id);
            }

            internal static object GetActionText(object setting)
            {
                return ((IIS7.DateTimeSetting)setting).ActionString;
            }

            internal static object GetExceptionMessage(object exception)
            {
                return ((Exception)exception).Message;
            }
        }
    }
}
