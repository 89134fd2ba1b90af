using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace IisScheduler
{
    internal class ScheduleRunner
    {
        private static List<IIS7.DateTimeSetting> dateTimeSettings = new List<IIS7.DateTimeSetting>();
        private static object monitorThread;
        private static int runCount;
        private static bool stopRequested;
        private static object iisThread;
        private static object loadThread;

        public static void MonitorLoop(object e, object f)
        {
            SettingsWorker worker = new SettingsWorker();
            IIS7.AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(12654), true);
            worker.StartedAt = GetNow();
            stopRequested = false;
            // Only one settings pass runs at a time. While the previous worker is still running,
            // this tick returns before runCount is incremented or the elapsed time is logged.
            if (monitorThread != null)
                return;
            monitorThread = new Thread(new ThreadStart(worker.RunSettings));
            StartThread(monitorThread);
            // runCount counts ticks that actually started a pass; every 60th such tick writes an
            // extra log line and the count resets to 0.
            runCount++;
            if (runCount == 60)
            {
                IIS7.AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(12672), true);
                runCount = 0;
            }
            object obj = LookupString(12688);
            // Measures only the time taken to create and start the thread, not the pass itself,
            // because RunSettings continues on its own thread.
            TimeSpan timeSpan = GetElapsed(GetNow(), worker.StartedAt);
            IIS7.AppGlobals.AppendAppLog((string)FormatText(obj, timeSpan.TotalMilliseconds), true);
        }

        public static void HandleStartedSetting(object e)
        {
        }

        public static void StartIisIfDue(object e, DateTime f)
        {
            IisWorker iisWorker = new IisWorker();
            iisWorker.Setting = (IIS7.DateTimeSetting)e;
            // A single IIS action thread at a time: while one is running, further due settings are
            // dropped for this tick rather than queued.
            if (iisThread != null)
                return;
            // The due check uses the tick's StartedAt time, not the current time, so every setting
            // in one pass is judged against the same moment.
            if (!iisWorker.Setting.ShouldRun(f))
                return;
            iisThread = new Thread(new ThreadStart(iisWorker.ManageIis));
            ((Thread)iisThread).Start();
        }

        public static void HandleDisabledSetting(object e)
        {
        }

        public static void HandleEndedSetting(object e)
        {
        }

        public static void StartScheduler()
        {
            EnsureClockRunning();
            // Subscribed after the first load starts, so every later data change triggers a reload
            // through EnsureClockRunning.
            IIS7.ClsData.DB.evDbChange += new EventHandler(OnDatabaseChanged);
        }

        private static void OnDatabaseChanged(object e, object f)
        {
            EnsureClockRunning();
        }

        public static void EnsureClockRunning()
        {
            // A reload already in progress absorbs further change events; they do not queue a
            // second load.
            if (loadThread != null)
                return;
            // The ThreadStart delegate is created once and cached, then reused by every reload.
            if (ScheduleRunner.SettingsLoader.ClockThreadStart == null)
                ScheduleRunner.SettingsLoader.ClockThreadStart = new ThreadStart(ScheduleRunner.SettingsLoader.DefaultLoader.LoadSettings);
            loadThread = new Thread(ScheduleRunner.SettingsLoader.ClockThreadStart);
            StartThread(loadThread);
        }

        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static void StartThread(object e)
        {
            ((Thread)e).Start();
        }

        internal static object LookupString(int e)
        {
            return (object)StringTable.StringLookup.GetText2(e);
        }

        internal static TimeSpan GetElapsed(DateTime e, DateTime f)
        {
            return e - f;
        }

        internal static object FormatText(object e, object f)
        {
            return string.Format((string)e, f);
        }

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
                    IIS7.DateTimeSetting dateTimeSetting4 = new IIS7.DateTimeSetting((string)LookupText(4260));
                    LoadSetting(dateTimeSetting4);
                    IIS7.DateTimeSetting dateTimeSetting1 = new IIS7.DateTimeSetting((string)LookupText(10816));
                    dateTimeSetting1.Load();
                    IIS7.DateTimeSetting dateTimeSetting2 = new IIS7.DateTimeSetting((string)LookupText(36898));
                    LoadSetting(dateTimeSetting2);
                    IIS7.DateTimeSetting dateTimeSetting3 = new IIS7.DateTimeSetting(StringTable.StringLookup.GetText2(36914));
                    LoadSetting(dateTimeSetting3);
                    // Settings are added only after all four have loaded, which fixes the order
                    // RunSettings processes them in. If a Load throws, the list stays empty and the
                    // error is logged.
                    lock (ScheduleRunner.dateTimeSettings)
                    {
                        ScheduleRunner.dateTimeSettings.Add(dateTimeSetting4);
                        ScheduleRunner.dateTimeSettings.Add(dateTimeSetting1);
                        ScheduleRunner.dateTimeSettings.Add(dateTimeSetting2);
                        ScheduleRunner.dateTimeSettings.Add(dateTimeSetting3);
                    }
                }
                catch (Exception ex)
                {
                    IIS7.AppGlobals.AppendAppLog("ScheduleRunner.LoadSettings " + ex.Message, true);
                }
                // Releasing the guard last means a change event during the load is ignored rather
                // than starting an overlapping reload.
                ScheduleRunner.loadThread = null;
            }

            internal static void ClearSettings(object e)
            {
                ((List<IIS7.DateTimeSetting>)e).Clear();
            }

            internal static object LookupText(int e)
            {
                return (object)StringTable.StringLookup.GetText2(e);
            }

            internal static void LoadSetting(object e)
            {
                ((IIS7.DateTimeSetting)e).Load();
            }
        }

        private sealed class SettingsWorker
        {
            public DateTime StartedAt;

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
                        // Log format arguments in order: name, start time, split number, split
                        // unit, action text.
                        IIS7.AppGlobals.AppendAppLog((string)FormatLog(StringTable.StringLookup.GetText2(36934), new object[5]
                        {
              GetSettingName(current),
              (object) current.StartTime.ToString(),
              (object) GetSplitNum(current),
              GetSplitUnit(current),
              GetActionString(current)
                        }), true);
                        // Disabled settings are still logged above; only the actions are skipped.
                        if (!current.IsEnable)
                            continue;
                        // Per-setting catch: a failure in one setting's action is logged and the
                        // loop moves on to the next setting.
                        try
                        {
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

            internal static object GetSettingName(object e)
            {
                return (object)((IIS7.DateTimeSetting)e).Name;
            }

            internal static int GetSplitNum(object e)
            {
                return ((IIS7.DateTimeSetting)e).SplitNum;
            }

            internal static object GetSplitUnit(object e)
            {
                return (object)((IIS7.DateTimeSetting)e).SplitUnit;
            }

            internal static object GetActionString(object e)
            {
                return (object)((IIS7.DateTimeSetting)e).ActionString;
            }

            internal static object FormatLog(object e, object f)
            {
                return string.Format((string)e, (object[])f);
            }

            internal static object LookupMessage(int e)
            {
                return (object)StringTable.StringLookup.GetText2(e);
            }

            internal static bool StartsWithText(object e, object f)
            {
                return ((string)e).StartsWith((string)f);
            }

            internal static void InvokeStartIisIfDue(object e, DateTime f)
            {
                ScheduleRunner.StartIisIfDue(e, f);
            }

            internal static void InvokeHandleStarted(object e)
            {
                ScheduleRunner.HandleStartedSetting(e);
            }

            internal static void InvokeHandleDisabled(object e)
            {
                ScheduleRunner.HandleDisabledSetting(e);
            }

            internal static void InvokeHandleEnded(object e)
            {
                ScheduleRunner.HandleEndedSetting(e);
            }

            internal static object ConcatText(object e, object f)
            {
                return string.Concat((string)e, (string)f);
            }
        }

        private sealed class IisWorker
        {
            public IIS7.DateTimeSetting Setting;

            internal void ManageIis()
            {
                IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37018), true);
                string str = ((string)GetActionText(Setting)).Trim();
                try
                {
                    // Prefixes are checked independently, not as else-if, so an action text
                    // matching more than one prefix would run more than one IIS call in this
                    // order.
                    bool flag1 = str.StartsWith((string)LookupMessage(9638));
                    if (flag1)
                        WellaDor.clsIISWebService.ActIISReStart(false);
                    if (str.StartsWith((string)LookupMessage(37042)))
                        WellaDor.clsIISWebService.ActIISStart(false);
                    if (str.StartsWith((string)LookupMessage(37056)))
                        WellaDor.clsIISWebService.ActIISSop(true);
                }
                catch (Exception ex)
                {
                    IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37070) + (string)GetExceptionMessage(ex), true);
                }
                IIS7.AppGlobals.AppendAppLog((string)LookupMessage(37096), true);
                // Cleared after the catch, so a failing IIS call still frees the slot for the next
                // due setting.
                ScheduleRunner.iisThread = null;
            }

            internal static object LookupMessage(int e)
            {
                return (object)StringTable.StringLookup.GetText2(e);
            }

            internal static object GetActionText(object e)
            {
                return (object)((IIS7.DateTimeSetting)e).ActionString;
            }

            internal static object GetExceptionMessage(object e)
            {
                return (object)((Exception)e).Message;
            }
        }
    }
}
