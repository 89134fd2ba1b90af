/*
 * Tests open the scheduled-task form (Form08_TimerAction), set its private controls through
 * reflection, fire clicks, and check what lands in the stored DateTimeSetting records and on disk.
 * TimerWindow hosts one shown form together with a 50 ms WinForms timer. Because that timer ticks
 * on the UI thread, it also runs inside the modal loops of message boxes and folder pickers. There
 * it records each message text and returns folders from a queue, which must be filled before the
 * click that opens a picker. The xunit collections keep tests that share the settings store or an
 * IisStandIn from running at the same time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IIS7;
using Xunit;
using T = StringTable.StringLookup;

namespace WellaDor.Tests
{
    /// <summary>
    /// The scheduled-tasks window, shown, driven through its own controls. A WinForms timer answers
    /// its dialogs: message boxes are read and closed (Yes where asked), folder pickers get the
    /// next folder of Folders.
    /// </summary>
    public sealed class TimerWindow : IDisposable
    {
        /// <summary>
        /// Created by the field initializer and shown by the constructor; every test reaches the
        /// form's private controls through C.
        /// </summary>
        public readonly Form08_TimerAction Form = new Form08_TimerAction();
        /// <summary>
        /// Message box texts in the order the timer met them; tests search this list or count it.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// Each folder picker dequeues one entry, so the queue needs one folder per picker opened.
        /// An empty queue makes Dequeue throw inside the tick handler.
        /// </summary>
        public readonly Queue<string> Folders = new Queue<string>();
        /// <summary>
        /// A unique folder under the temp path for each window; Dispose deletes it.
        /// </summary>
        public readonly string Scratch = Path.Combine(Path.GetTempPath(), "timer-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A WinForms timer fires only while messages are pumped, which happens in Wait, in Click's
        /// DoEvents, or inside a dialog's own modal loop.
        /// </summary>
        readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Reaches private and protected instance members, which the tests use to read controls and
        /// call On* methods.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public TimerWindow()
        {
            Directory.CreateDirectory(Scratch);
            answer.Tick += Answer;
            // The timer starts before Show, so any dialog that appears while the form loads is
            // answered too.
            answer.Start();
            Form.Show();
            // The filled site combo marks the end of loading. Wait's result is not asserted here,
            // so construction goes on even after a 20-second timeout.
            Wait(() => C<ComboBox>("siteComboBox").Items.Count > 0);
            // Attached after loading, so toggles made during load are not counted. One run shows
            // the panel and hides it again, which adds two.
            C<Panel>("progressPanel").VisibleChanged += (s, e) => panelChanges++;
        }

        /// <summary>
        /// Only ever incremented; Run compares against a snapshot rather than resetting it.
        /// </summary>
        int panelChanges;

        /// <summary>Clicks a run-now button and waits until its progress panel has come and gone.</summary>
        public void Run(string button)
        {
            int before = panelChanges;
            Click(button);
            // Example: with before = 4, Run waits until the count reaches 6, meaning the panel has
            // appeared and then disappeared.
            Assert.True(Wait(() => panelChanges >= before + 2));
        }

        void Answer(object sender, EventArgs e)
        {
            // ToList takes a snapshot first, because answering a dialog closes forms and changes
            // OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is MessageDialog)
                {
                    // The text comes from the first RichTextBox anywhere in the dialog. It is
                    // recorded before the dialog is answered, so dialogs that are simply closed
                    // still show up in Texts.
                    Texts.Add(All(f).OfType<RichTextBox>().First().Text);
                    // The Yes button is matched as a visible button whose text equals
                    // T.GetText2(14792). When no such button exists, the dialog is closed instead.
                    Button yes = All(f).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == T.GetText2(14792));
                    if (yes != null)
                        Raise(yes, "OnClick", EventArgs.Empty);
                    else
                        f.Close();
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    // The form's private owner field must hold a FolderBrowserDialog. The queued
                    // path is written into that dialog's private selectedPath, and the
                    // DialogResult then ends the modal loop, so the picker returns that folder.
                    object dialog = f.GetType().GetField("owner", Any).GetValue(f);
                    typeof(FolderBrowserDialog).GetField("selectedPath", Any).SetValue(dialog, Folders.Dequeue());
                    f.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, with each parent before its children. The control passed in
        /// is not included itself.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Looks up the method by the exact runtime type of e; for example, a KeyEventArgs selects
        /// OnKeyUp(KeyEventArgs). If nothing matches, GetMethod returns null and the call throws.
        /// </summary>
        public static void Raise(object o, string method, EventArgs e) =>
            o.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(o, new object[] { e });

        /// <summary>
        /// Reads a private field of the form by name. The cast throws when the field's type does
        /// not fit TC.
        /// </summary>
        public TC C<TC>(string field) => (TC)typeof(Form08_TimerAction).GetField(field, Any).GetValue(Form);

        /// <summary>Clicks the control the way a mouse click does (its Click event).</summary>
        public void Click(string control)
        {
            // Calling Control.OnClick through the base type works for labels as well as buttons. A
            // dialog opened by the click blocks here until the timer answers it.
            typeof(Control).GetMethod("OnClick", Any).Invoke(C<Control>(control), new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Polls the condition every 10 ms while pumping messages and returns its final value for
        /// the caller to assert.
        /// </summary>
        public static bool Wait(Func<bool> done, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is checked one more time after the loop, so success right at the
            // timeout still counts.
            return done();
        }

        public string Folder(params string[] files)
        {
            // Each call creates a fresh subfolder of Scratch.
            string dir = Path.Combine(Scratch, Guid.NewGuid().ToString("N"));
            foreach (string f in files)
            {
                // Creates the parent folders of nested names such as "sub/b.txt".
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, f)));
                // Every file's content is its own relative name; for example, sub/b.txt holds
                // "sub/b.txt", which the directory backup test reads back.
                File.WriteAllText(Path.Combine(dir, f), f);
            }
            // Called so that a call with no files still returns a folder that exists.
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static DateTimeSetting Stored(int id)
        {
            // A new setting object is loaded on every call, so assertions see what was saved and
            // not what the form holds in memory.
            var s = new DateTimeSetting(T.GetText2(id));
            s.Load();
            return s;
        }

        public void Dispose()
        {
            // The form closes while the timer is still running, so a dialog raised during closing
            // is still answered.
            Form.Close();
            answer.Stop();
            // Deletion is best effort; a failure, for example from a file still open, is ignored.
            try { Directory.Delete(Scratch, true); } catch { }
        }
    }

    /// <summary>
    /// xunit runs tests in one collection one after another, because they all write the same stored
    /// settings.
    /// </summary>
    [Collection("Settings store")]
    public class TimerActionTests
    {
        [Fact]
        public void IisSchedule_IsSavedForTheScheduler()
        {
            using (var w = new TimerWindow())
            {
                // Checking the box only changes the control; nothing is stored until the save
                // click.
                w.C<CheckBox>("dateEnabledCheckBox").Checked = true;
                w.Click("saveIisScheduleButton");

                Assert.True(TimerWindow.Stored(4260).IsEnable);
                Assert.Equal(T.GetText2(9638), TimerWindow.Stored(4260).ActionString);
                // Shows that the save raised a message box with this text.
                Assert.Contains(T.GetText2(10000), w.Texts);
            }
        }

        [Fact]
        public void TimeIntervalAndActionSchedules_AreSavedAndReloaded()
        {
            // Random value in the range 2 to 499 (the upper bound of Next is excluded), so a value
            // left over from an earlier run cannot pass by chance.
            int every = new Random().Next(2, 500);
            using (var w = new TimerWindow())
            {
                w.C<CheckBox>("timeEnabledCheckBox").Checked = true;
                w.C<CheckBox>("intervalEnabledCheckBox").Checked = true;
                w.C<CheckBox>("processEnabledCheckBox").Checked = true;
                w.C<RadioButton>("radioThirdMode").Checked = true;
                // Takes the first NumericUpDown among the direct children of the UcDateSetting.
                w.C<UcDateSetting>("intervalSetting").Controls.OfType<NumericUpDown>().First().Value = every;
                // Each of the three buttons stores one schedule; the checks below run after the
                // window has closed.
                w.Click("saveTimeScheduleButton");
                w.Click("intervalActionButton");
                w.Click("saveProcessScheduleButton");
            }
            // The interval schedule is stored under the name the service and the scheduler load (S33).
            Assert.True(TimerWindow.Stored(36898).IsEnable);
            Assert.Equal(every, TimerWindow.Stored(36898).SplitNum);
            Assert.Equal(T.GetText2(9348), TimerWindow.Stored(36898).ActionString);
            Assert.True(TimerWindow.Stored(10816).IsEnable);
            Assert.Equal(T.GetText2(10816), TimerWindow.Stored(10816).ActionString);
            Assert.True(TimerWindow.Stored(11876).IsEnable);
            // A second window loads from the store, which proves the values survive a full close
            // and reopen.
            using (var w = new TimerWindow())
            {
                Assert.Equal(every, w.C<UcDateSetting>("intervalSetting").Controls.OfType<NumericUpDown>().First().Value);
                Assert.True(w.C<RadioButton>("radioThirdMode").Checked);
                Assert.True(w.C<CheckBox>("intervalEnabledCheckBox").Checked);
                Assert.True(w.C<CheckBox>("timeEnabledCheckBox").Checked);
                Assert.True(w.C<CheckBox>("processEnabledCheckBox").Checked);
            }
        }

        [Fact]
        public void WebBackupSchedule_IsSavedWithTheParametersTheServiceReads()
        {
            using (var w = new TimerWindow())
            {
                // Cleared first, so the list afterwards holds only what the combo selection puts
                // there.
                w.C<ListBox>("TargetListBox").Items.Clear();
                ComboBox sites = w.C<ComboBox>("siteComboBox");
                // Keeps item 0, removes the rest, and appends s1 and s2. The assertion after the
                // selection shows the list then holds exactly s1 and s2.
                while (sites.Items.Count > 1)
                    sites.Items.RemoveAt(1);
                sites.Items.AddRange(new object[] { "s1", "s2" });
                w.C<ComboBox>("siteComboBox").SelectedIndex = 0;
                Assert.Equal(new object[] { "s1", "s2" }, w.C<ListBox>("TargetListBox").Items.Cast<object>());
                // Queued before the label click that opens the picker; the timer hands the picker
                // Scratch.
                w.Folders.Enqueue(w.Scratch);
                w.Click("dateLabel");
                Assert.True(TimerWindow.Wait(() => w.C<TextBox>("pathTextBox").Text == w.Scratch));
                w.C<CheckBox>("actionOptionCheckBox").Checked = true;
                w.C<CheckBox>("actionEnabledCheckBox").Checked = true;
                w.Click("siteActionButton");

                // s is loaded once for the parameter checks, while the IsEnable check below
                // reloads separately.
                DateTimeSetting s = TimerWindow.Stored(11460);
                Assert.True(TimerWindow.Stored(11460).IsEnable);
                Assert.True(s.GetActionParBool(1));
                Assert.False(s.GetActionParBool(2));
                Assert.Equal(w.Scratch, s.GetActionParString(3));
                // The site names are stored joined by T.GetText2(9342), in list order.
                Assert.Equal("s1" + T.GetText2(9342) + "s2", s.GetActionParString(4));
            }
        }

        [Fact]
        public void DirectoryBackup_RefusesAnOverlap_SavesAndCopiesTheTree()
        {
            using (var w = new TimerWindow())
            {
                // Builds a source with a.txt and a nested sub/b.txt.
                string source = w.Folder("a.txt", "sub/b.txt");
                // Not created here; the backup run creates it.
                string target = Path.Combine(w.Scratch, "bak");
                w.C<ListBox>("EntryListBox").Items.Clear();
                w.Folders.Enqueue(source);
                w.Click("addFolderButton");
                Assert.True(TimerWindow.Wait(() => w.C<ListBox>("EntryListBox").Items.Contains(source)));

                // A target inside a source is refused and the box is cleared.
                w.Folders.Enqueue(Path.Combine(source, "sub"));
                w.Click("searchLabel");
                // Expecting exactly one text holds because no message box has appeared earlier in
                // this window.
                Assert.True(TimerWindow.Wait(() => w.Texts.Count == 1));
                Assert.Equal("", w.C<TextBox>("PathTextBox").Text);

                w.Folders.Enqueue(target);
                w.Click("searchLabel");
                Assert.True(TimerWindow.Wait(() => w.C<TextBox>("PathTextBox").Text == target));
                // With this box unchecked, the run writes a plain copy that the next steps can
                // read file by file.
                w.C<CheckBox>("ArchiveCheckBox").Checked = false;
                w.C<CheckBox>("dirBackupEnabledCheckBox").Checked = true;
                w.Click("applyChangesButton");
                // Parameter 3 holds the target and parameter 4 the source.
                Assert.Equal(target, TimerWindow.Stored(10030).GetActionParString(3));
                Assert.Equal(source, TimerWindow.Stored(10030).GetActionParString(4));
                Assert.True(TimerWindow.Stored(10030).IsEnable);

                w.Run("runDirBackupButton");
                // The expected layout is target, then the source folder's own name, then
                // T.GetText2(13460), then the relative path.
                string copied = Path.Combine(target, Path.GetFileName(source), T.GetText2(13460), "sub", "b.txt");
                Assert.Equal("sub/b.txt", File.ReadAllText(copied));

                // Del removes the source; a run with no source copies nothing.
                w.C<ListBox>("EntryListBox").SelectedIndex = 0;
                // The Delete key is delivered through OnKeyUp with the first entry selected.
                TimerWindow.Raise(w.C<ListBox>("EntryListBox"), "OnKeyUp", new KeyEventArgs(Keys.Delete));
                Assert.Empty(w.C<ListBox>("EntryListBox").Items);
                Directory.Delete(target, true);
                w.Run("runDirBackupButton");
                // GetFileSystemEntries would throw on a missing folder, so this also shows that
                // the run recreates the deleted target.
                Assert.Empty(Directory.GetFileSystemEntries(target));
            }
        }

        [Fact]
        public void TaskLog_ShowsADayMovesBetweenDaysClearsADayAndDeletesTheLogs()
        {
            // AppPath is static and shared; it is saved here and restored in finally so other
            // tests keep the original.
            string appPath = AppGlobals.AppPath;
            using (var w = new TimerWindow())
            {
                try
                {
                    AppGlobals.AppPath = w.Scratch + "/";
                    DateTime today = DateTime.Now;
                    // Yesterday's log is written straight to its path, while AddLog writes today's
                    // through the form.
                    File.WriteAllText(AppGlobals.GetRunLogPath(today.AddDays(-1)), "yesterday");
                    Form08_TimerAction.AddLog("today", false);

                    w.Click("showLogButton");
                    Assert.Equal("today", w.C<RichTextBox>("logTextBox").Text);
                    w.Click("prevDayButton");
                    Assert.Equal("yesterday", w.C<RichTextBox>("logTextBox").Text);
                    w.Click("clearDayLogButton");
                    // Clearing a day empties that file's content but keeps the file.
                    Assert.Equal("", File.ReadAllText(AppGlobals.GetRunLogPath(today.AddDays(-1))));
                    Assert.Equal("", w.C<RichTextBox>("logTextBox").Text);
                    w.Click("nextDayButton");
                    Assert.Equal("today", w.C<RichTextBox>("logTextBox").Text);
                    w.Click("deleteLogFilesButton");
                    // Shows that the logs live in a log folder under AppPath.
                    Assert.Empty(Directory.GetFiles(Path.Combine(w.Scratch, "log")));
                }
                finally
                {
                    AppGlobals.AppPath = appPath;
                }
            }
        }

    }

    /// <summary>
    /// A separate collection, so tests that use IisStandIn run one at a time.
    /// </summary>
    [Collection("IIS stand-in")]
    public class TimerActionIisTests
    {
        [Fact]
        public void IisRestartNow_StopsAndStartsTheService()
        {
            // The IisStandIn is created before the window, so the form loads with it in place, and
            // it is disposed after the window.
            using (var iis = new IisStandIn())
            using (var w = new TimerWindow())
            {
                // The service name is a hidden text; the stand-in is given a service of that name.
                File.WriteAllText(Path.Combine(iis.Dir, "services.txt"), T.GetText2(6526) + "=Stopped\n");
                w.Click("restartIisButton");
                // The click changed the stored state of that service from Stopped to Running.
                Assert.Contains(T.GetText2(6526) + "=Running", File.ReadAllText(Path.Combine(iis.Dir, "services.txt")));
                Assert.Contains(T.GetText2(9456), w.Texts);
            }
        }

        /// <summary>The web backup's and the delete task's progress updates, fed a total above 2 GB.</summary>
        [Fact]
        public void ProgressAboveTwoGigabytes_IsShownOnTheBar()
        {
            using (var w = new TimerWindow())
            {
                // 3L << 30 is 3,221,225,472, above int.MaxValue; marking 1 GiB as done makes
                // exactly one third.
                var progress = new WebDownUpProgress { Size = 3L << 30 };
                progress.AddDidSize(1L << 30);
                foreach (var update in new[] { "ProgressUpdater.UpdateProgress", "CopyTaskState.UpdateStatusText" })
                {
                    // The string is split into a private nested type and its method; for example,
                    // ProgressUpdater and UpdateProgress.
                    Type type = typeof(Form08_TimerAction).GetNestedType(update.Split('.')[0], BindingFlags.NonPublic);
                    // The nested type needs a parameterless constructor and public Owner and
                    // Progress fields.
                    object state = Activator.CreateInstance(type);
                    type.GetField("Owner").SetValue(state, w.Form);
                    type.GetField("Progress").SetValue(state, progress);
                    type.GetMethod(update.Split('.')[1], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(state, null);
                    var bar = w.C<ProgressBar>("progressBar");
                    // Example: with a Maximum of 100, the bar must show 33. Both updaters are
                    // checked against the same bar one after the other.
                    Assert.Equal(bar.Maximum / 3, bar.Value);
                }
            }
        }

        [Fact]
        public void ClosedWindow_NoLongerListensToSettingChanges()
        {
            Form08_TimerAction form;
            using (var w = new TimerWindow())
                form = w.Form;
            var handlers = (EventHandler)typeof(ClsData).GetField("evDbChange", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ClsData.DB);
            // A null delegate means no handlers at all, which is treated as an empty list and
            // passes.
            Assert.DoesNotContain(form, (handlers?.GetInvocationList() ?? new Delegate[0]).Select(d => d.Target));
        }

        [Fact]
        public void FolderCopyWithoutProgress_SkipsAMissingSourceAndCopiesAFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "copy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "src"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "payload");
            try
            {
                // A missing source must not throw. A folder source then copies its files directly
                // into out.
                clsIISWebService.CopyFileToFile(Path.Combine(dir, "missing"), Path.Combine(dir, "out"));
                clsIISWebService.CopyFileToFile(Path.Combine(dir, "src"), Path.Combine(dir, "out"));
                Assert.Equal("payload", File.ReadAllText(Path.Combine(dir, "out", "a.txt")));
            }
            finally
            {
                // This test does not use TimerWindow, so it removes its own temp folder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WebBackupNow_ZipsTheSite_AndASecondBackupCopiesIt()
        {
            using (var iis = new IisStandIn())
            {
                clsSite site = iis.Create(iis.NewSite("s1", "a.example", false, false, ""));
                File.WriteAllText(Path.Combine(site.PhyPath, "index.html"), "hello");
                using (var w = new TimerWindow())
                {
                    string target = Path.Combine(w.Scratch, "bak");
                    w.C<ListBox>("TargetListBox").Items.Clear();
                    // Picks the site created through IisStandIn above.
                    w.C<ComboBox>("siteComboBox").SelectedItem = "s1";
                    // Set directly, so no folder picker is opened.
                    w.C<TextBox>("pathTextBox").Text = target;
                    // When checked, the run writes a zip named from T.GetText2(13460) and
                    // T.GetText2(1510) under target/s1.
                    w.C<CheckBox>("actionOptionCheckBox").Checked = true;
                    w.Run("backupSitesNowButton");
                    string zip = Path.Combine(target, "s1", T.GetText2(13460) + T.GetText2(1510));
                    // Disposing the ZipFile releases the file before Scratch is deleted.
                    using (var z = new ZipFile(zip))
                        Assert.NotNull(z.GetEntry("index.html"));

                    // When unchecked, the same run copies the site into a folder instead of a zip.
                    w.C<CheckBox>("actionOptionCheckBox").Checked = false;
                    w.Run("backupSitesNowButton");
                    Assert.Equal("hello", File.ReadAllText(Path.Combine(target, "s1", T.GetText2(13460), "index.html")));
                }
            }
        }
    }
}
