/*
 * Svc collects the helpers that the window and service tests share. It reaches private fields and
 * handlers by reflection, waits with a timeout while pumping messages, records and closes
 * MessageDialogs through a timer, and saves and restores settings-store nodes. ServiceTests uses
 * these to drive clsIISWebService's static entry points, the schedule runner and Form10_ErrRepair.
 * Background work is awaited by polling static thread fields through Svc.S until they return to
 * null. New monitor-log output is isolated by noting the log's length before an action and reading
 * only what follows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IIS7;
using ObjectState = Microsoft.Web.Administration.ObjectState;
using ServerManager = Microsoft.Web.Administration.ServerManager;
using StringTable;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>Reflection, message pumping and dialog closing for the service and window tests.</summary>
    internal static class Svc
    {
        /// <summary>
        /// Covers public and private, instance and static members, so one lookup finds any member
        /// whatever its visibility.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Returns the field's current value cast to T. A wrong name makes GetField return null,
        /// which fails here with a NullReferenceException.
        /// </summary>
        public static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>
        /// Reads static fields of clsIISWebService only, so null is passed as the target.
        /// </summary>
        public static object S(string name) => typeof(clsIISWebService).GetField(name, Any).GetValue(null);

        /// <summary>
        /// Invokes an event handler by name with the object as sender and empty event args, as a
        /// click would.
        /// </summary>
        public static void Call(object o, string handler) => o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>
        /// Pumps Windows messages while polling, so work that needs the window's thread can go on.
        /// On timeout the final Assert fails with "timed out".
        /// </summary>
        public static void Until(Func<bool> done, double seconds = 15)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
                Application.DoEvents();
            // done is checked once more, so a condition that turned true on the last pass still
            // counts.
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Runs act while every MessageDialog that opens is read (title and text) and closed, or,
        /// with yes, a Yes/No one answered Yes.
        /// </summary>
        public static List<string> Dialogs(Action act, bool yes = false)
        {
            var texts = new List<string>();
            // A WinForms Timer fires only while this thread pumps messages, as a modal dialog's
            // own loop or Svc.Until does. A box shown while nothing pumps is not seen.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, since closing a box changes
                // Application.OpenForms during the loop.
                foreach (MessageDialog box in Application.OpenForms.OfType<MessageDialog>().ToList())
                {
                    texts.Add(box.Text + "|" + F<RichTextBox>(box, "info_text").Text);
                    var btnYes = F<Button>(box, "btn_YES");
                    // With yes, a box whose Yes button is visible is answered Yes; any other box
                    // is simply closed.
                    if (yes && btnYes.Visible) btnYes.PerformClick(); else box.Close();
                }
            };
            timer.Start();
            act();
            timer.Stop();
            // Entries come in the order the boxes were found, each as "title|text".
            return texts;
        }

        public static void StopSiteAndPool(string name)
        {
            var sm = new ServerManager();
            // The pool is looked up under the site's own name, and turning off AutoStart keeps it
            // from starting again. One CommitChanges writes both changes.
            sm.Sites[name].Stop();
            sm.ApplicationPools[name].AutoStart = false;
            sm.CommitChanges();
        }

        /// <summary>Reads a log while the program may be appending to it.</summary>
        public static string Read(string path, string encoding = "utf-8")
        {
            // A missing log reads as empty, so a length taken before anything was logged is 0.
            if (!File.Exists(path))
                return "";
            // FileShare.ReadWrite lets the file be opened while the program still holds it open
            // for writing.
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(s, System.Text.Encoding.GetEncoding(encoding)))
                return r.ReadToEnd();
        }

        /// <summary>
        /// The monitor log is decoded as GB2312.
        /// </summary>
        public static string MonitorLog() => Read(clsIISWebService.LogFilePath, "GB2312");

        /// <summary>Keeps a settings-store node as it was before the test.</summary>
        public static IDisposable KeepNode(string node)
        {
            // The node's text is read now and saved back on Dispose, so a using block undoes
            // whatever the test stored there.
            string old = ClsData.DB.GetNodeString(node);
            return new Restore(() => ClsData.DB.SaveNode(node, old, true));
        }

        /// <summary>
        /// Runs the given action on Dispose; each Dispose call runs it again.
        /// </summary>
        sealed class Restore : IDisposable
        {
            readonly Action undo;
            public Restore(Action undo) { this.undo = undo; }
            public void Dispose() => undo();
        }
    }

    /// <summary>
    /// The background monitor (clsIISWebService) and the error-repair window (Form10_ErrRepair),
    /// against the IIS and service stand-ins. Their settings are the node S13684 of the shared
    /// settings store; each test puts back what it changed.
    /// </summary>
    [Collection("IIS stand-in")]
    public class ServiceTests
    {
        /// <summary>
        /// The key of the settings node that both the monitor and Form10_ErrRepair use, taken from
        /// the string table.
        /// </summary>
        static readonly string RepairNode = StringLookup.GetText2(13684);

        static void LoadIntoService()
        {
            clsIISWebService.DoLoadServiceSetting();
            // The load runs on a background thread held in settingsLoadThread. Waiting for that
            // field to clear means the settings are in place before a repair runs.
            Svc.Until(() => Svc.S("settingsLoadThread") == null);
        }

        [Fact]
        public void MonitorStartsStoppedPoolAndSiteOfWatchedSitesAndLogsIt()
        {
            using (var iis = new IisStandIn())
            using (Svc.KeepNode(RepairNode))
            {
                iis.Create(iis.NewSite("watched", "w.test", false, false, ""));
                Svc.StopSiteAndPool("watched");
                // Monitoring and logging are on, checked every second. The watched list also names
                // a site the server lacks, which must not stop the real one from being repaired.
                var set = new clsSetting_ErrRepair { IIS_isRun = true, IIS_isLog = true, IIS_SplitSeconds = 1 };
                set.sites.AddRange(new[] { "watched", "not-on-server" });
                set.Save();
                LoadIntoService();
                // Only log text after this length counts, so entries from earlier tests are
                // ignored.
                int logged = Svc.MonitorLog().Length;

                clsIISWebService.DoRepair();
                // The repair pass runs on the thread held in iisRepairThread, and the field
                // returns to null when the pass is done.
                Svc.Until(() => Svc.S("iisRepairThread") == null);

                var sm = new ServerManager();
                Assert.Equal(ObjectState.Started, sm.Sites["watched"].State);
                Assert.Equal(ObjectState.Started, sm.ApplicationPools["watched"].State);
                // The new log text must contain string-table entry 12858.
                Assert.Contains(StringLookup.GetText2(12858), Svc.MonitorLog().Substring(logged));
            }
        }

        /// <summary>
        /// A second ClsData stands for the window's process: what it writes reaches this
        /// process's store through the file's change event, as the service needs it (S42).
        /// </summary>
        [Fact]
        public void SettingsWrittenByAnotherProcessAreReadAgainOnTheChangeEvent()
        {
            using (Svc.KeepNode(RepairNode))
            {
                // raised proves that the store's change event reached a handler in this process.
                bool raised = false;
                EventHandler seen = (s, e) => raised = true;
                ClsData.DB.evDbChange += seen;
                try
                {
                    // Only every other change event is handed on, so two writes make sure one is.
                    string value = Guid.NewGuid().ToString("N");
                    // Each write goes through a separate ClsData instance, as another process
                    // would, while the checks read ClsData.DB.
                    new ClsData().SaveNode(RepairNode, "first" + value, true);
                    // The first value must arrive before the second is written, so the two writes
                    // give two separate change events.
                    Svc.Until(() => ClsData.DB.GetNodeString(RepairNode) == "first" + value);
                    new ClsData().SaveNode(RepairNode, value, true);
                    Svc.Until(() => raised && ClsData.DB.GetNodeString(RepairNode) == value);
                }
                finally
                {
                    // The handler is removed even on failure, so later changes do not run it.
                    ClsData.DB.evDbChange -= seen;
                }
            }
        }

        [Fact]
        public void MySqlWatchStartsStoppedMySqlNotIis()
        {
            using (var iis = new IisStandIn())
            {
                // The MySQL service name comes from the string table. services.txt sets IIS
                // running and that service stopped.
                string mysql = StringLookup.GetText2(6902);
                File.WriteAllText(Path.Combine(iis.Dir, "services.txt"), "W3SVC=Running\n" + mysql + "=Stopped\n");
                int logged = Svc.MonitorLog().Length;

                // No thread is awaited after this call; the states are read right after it
                // returns.
                clsIISWebService.DoRepairMysql(true);

                Assert.Equal("Running", clsIISWebService.GetServicState(mysql));
                // W3SVC stays Running, so only the stopped database service was started.
                Assert.Equal("Running", clsIISWebService.GetServicState("W3SVC"));
                Assert.Contains("启动Mysql数据库,命令:", Svc.MonitorLog().Substring(logged));
            }
        }

        /// <summary>
        /// The scheduler's passes run while its settings are reloaded, as a change event does:
        /// every pass and reload ends and frees its slot, with the four schedules loaded.
        /// </summary>
        [Fact]
        public void SchedulePassesRunWhileTheSettingsAreReloaded()
        {
            // Reads the runner's private static fields by name, fresh on each call.
            Func<string, object> field = name => typeof(IisScheduler.ScheduleRunner).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Two hundred rounds of a monitor pass plus a clock check, 1 ms apart, make passes
            // overlap with settings loads.
            for (int i = 0; i < 200; i++)
            {
                IisScheduler.ScheduleRunner.MonitorLoop(null, null);
                IisScheduler.ScheduleRunner.EnsureClockRunning();
                System.Threading.Thread.Sleep(1);
            }
            Svc.Until(() => field("monitorThread") == null && field("loadThread") == null);
            // Exactly four schedules remain after all the reloads, so repeated loads do not pile
            // up duplicates.
            Assert.Equal(4, ((List<DateTimeSetting>)field("dateTimeSettings")).Count);
        }

        /// <summary>
        /// A directory-backup schedule as the schedule window builds it, put straight into the
        /// service's list: saved and loaded back, its weekday flags are lost, since they are read
        /// one character at a time and the on/off texts are multi-character placeholders.
        /// </summary>
        static string RunScheduleCheck(int every)
        {
            // A GUID-named folder with one file, data/a.txt, is the source; the backup target is
            // the backup folder beside it.
            string dir = Path.Combine(Path.GetTempPath(), "sched-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(dir, "data");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "a.txt"), "payload");
            // The schedule starts at today's midnight, and the check below is run for 30 seconds
            // past it.
            DateTime start = DateTime.Now.Date;
            var m = new DateTimeSetting(StringLookup.GetText2(10030)) { StartTime = start, IsEnable = true };
            // The repeat unit comes from the string table, and the repeat count is the caller's
            // every.
            m.SplitUnit = StringLookup.GetText2(4068);
            m.SplitNum = every;
            for (int d = 0; d < 7; d++)
                m.setEnDay(d, true);
            // The action parameters go in this fixed order: the action name with a flag, two
            // flags, the target folder, then the source folder.
            m.AddActionPar(StringLookup.GetText2(10030), true);
            m.AddActionPar(false);
            m.AddActionPar(true);
            m.AddActionPar(Path.Combine(dir, "backup"));
            m.AddActionPar(source);
            // The service's own list is replaced under its lock, so no other holder of that lock
            // sees it half-changed.
            var list = (List<DateTimeSetting>)Svc.S("dateTimeSettings");
            lock (list)
            {
                list.Clear();
                list.Add(m);
            }
            clsIISWebService.DoServiceCheck(start.AddSeconds(30));
            // Both the check's thread and the backup thread it starts must finish, shown by their
            // fields returning to null.
            Svc.Until(() => Svc.S("serviceCheckThread") == null && Svc.S("dirBackupThread") == null);
            return dir;
        }

        [Fact]
        public void DueDirectoryBackupScheduleIsRunByTheServiceCheck()
        {
            string dir = RunScheduleCheck(1);
            // The copy may sit deeper below backup/data, so a.txt is searched recursively. It must
            // be found exactly once and hold the original content.
            Assert.Equal("payload", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "backup", "data"), "a.txt", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void MonitorSettingsAreSavedAndShownAgainOnReopen()
        {
            using (new IisStandIn())
            using (Svc.KeepNode(RepairNode))
            {
                List<string> shown;
                using (var f = new Form10_ErrRepair())
                {
                    f.Show();
                    Application.DoEvents();
                    Svc.F<CheckBox>(f, "chkMySqlRun").Checked = true;
                    Svc.F<CheckBox>(f, "chkMySqlLog").Checked = false;
                    // 9, 7 and 11 differ from each other, so a number saved into the wrong field
                    // would show up on reopen.
                    Svc.F<NumericUpDown>(f, "numMySqlSeconds").Value = 9;
                    Svc.F<CheckBox>(f, "chkIisRun").Checked = true;
                    Svc.F<CheckBox>(f, "chkIisLog").Checked = true;
                    Svc.F<NumericUpDown>(f, "numIisSeconds").Value = 7;
                    Svc.F<CheckBox>(f, "chkCopyRun").Checked = true;
                    Svc.F<NumericUpDown>(f, "numCopySeconds").Value = 11;
                    var list = Svc.F<ListBox>(f, "lstSites");
                    // The site list is replaced with two names, which must come back in the same
                    // order.
                    list.Items.Clear();
                    list.Items.AddRange(new object[] { "one", "two" });
                    // Save shows one confirmation box, which Dialogs records and closes.
                    shown = Svc.Dialogs(() => Svc.F<Button>(f, "btnSave").PerformClick());
                }
                Assert.Equal(new[] { "操作提示|操作成功！" }, shown);

                // A new window reads the saved node when it opens, so what it shows proves the
                // save round-trip.
                using (var f = new Form10_ErrRepair())
                {
                    f.Show();
                    Application.DoEvents();
                    Assert.True(Svc.F<CheckBox>(f, "chkMySqlRun").Checked);
                    Assert.False(Svc.F<CheckBox>(f, "chkMySqlLog").Checked);
                    Assert.Equal(9, Svc.F<NumericUpDown>(f, "numMySqlSeconds").Value);
                    Assert.True(Svc.F<CheckBox>(f, "chkIisLog").Checked);
                    Assert.Equal(7, Svc.F<NumericUpDown>(f, "numIisSeconds").Value);
                    Assert.True(Svc.F<CheckBox>(f, "chkCopyRun").Checked);
                    Assert.Equal(11, Svc.F<NumericUpDown>(f, "numCopySeconds").Value);
                    Assert.Equal(new object[] { "one", "two" }, Svc.F<ListBox>(f, "lstSites").Items.Cast<object>());
                }
            }
        }

        [Fact]
        public void StartStoppedNowStartsEveryStoppedPoolAndSite()
        {
            using (var iis = new IisStandIn())
            using (var f = new Form10_ErrRepair())
            {
                iis.Create(iis.NewSite("first", "first.test", false, false, ""));
                iis.Create(iis.NewSite("second", "second.test", false, false, ""));
                Svc.StopSiteAndPool("first");
                Svc.StopSiteAndPool("second");

                // The handler is invoked by name without showing the window, and its effect is
                // checked as soon as it returns.
                Svc.Call(f, "BtnStartStopped_Click");

                var sm = new ServerManager();
                // One ServerManager reads the states, and every site and pool of both must be
                // Started.
                Assert.All(new[] { "first", "second" }, n =>
                {
                    Assert.Equal(ObjectState.Started, sm.Sites[n].State);
                    Assert.Equal(ObjectState.Started, sm.ApplicationPools[n].State);
                });
            }
        }

        [Fact]
        public void MonitorLogIsShownByDateWithPreviousAndNextDay()
        {
            using (new IisStandIn())
            using (var f = new Form10_ErrRepair())
            {
                string yesterday = AppGlobals.GetRunLogPath(DateTime.Now.AddDays(-1));
                string kept = File.Exists(yesterday) ? File.ReadAllText(yesterday) : null;
                // Yesterday's log is kept and overwritten just as in the other run-log test.
                File.WriteAllText(yesterday, "yesterday's entry");
                try
                {
                    var log = Svc.F<RichTextBox>(f, "rtbLog");
                    f.Show();
                    // The site list filling shows the window has finished loading, so the log
                    // buttons act on a ready window.
                    Svc.Until(() => Svc.F<ComboBox>(f, "cmbSites").Items.Count > 0);
                    Svc.F<Button>(f, "btnPrevDay").PerformClick();
                    Assert.Equal("yesterday's entry", log.Text);
                    Svc.F<Button>(f, "btnNextDay").PerformClick();
                    Svc.F<Button>(f, "btnNextDay").PerformClick();
                    Assert.Equal(DateTime.Now.Date, Svc.F<DateTimePicker>(f, "dtpLogDate").Value.Date);
                    // Two forward clicks from yesterday land on today, not tomorrow. The box then
                    // shows exactly what GetRunLog returns for today.
                    Assert.Equal(AppGlobals.GetRunLog(DateTime.Now), log.Text);
                }
                finally
                {
                    // Puts yesterday's log back as it was, or removes the file written for this
                    // test.
                    if (kept == null) File.Delete(yesterday); else File.WriteAllText(yesterday, kept);
                }
            }
        }
    }
}
