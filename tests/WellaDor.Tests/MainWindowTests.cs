/*
 * Drives the main window as a user would, through its menu items, toolbar buttons and grid events,
 * against sites made in an IisStandIn folder. MainWindow opens the form with its timers off, runs
 * the start-up tick by hand and waits for the site list; its helpers tick rows, read names and
 * press controls through reflection, and Windows closes modal windows as they appear. The tests
 * check both the window's list and applicationHost.config, and restore any shared WebSetting flag
 * they change. Taskbar talks to the X server through libX11, so one test can close a separately
 * started program the way a taskbar would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IIS7;
using StringTable;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>Opens the main window as the program's start does and works its controls.</summary>
    internal static class MainWindow
    {
        /// <summary>
        /// Shows the window and runs its start-up tick, which loads the site list. The advert
        /// loader that the tick also starts waits for a mirror for ever offline (S50), so a
        /// finished one is put in its place first.
        /// </summary>
        public static Form00_Main Open()
        {
            var f = new Form00_Main();
            f.Show();
            // Both timers are turned off so neither ticks on its own; the start-up work then runs
            // once, through the direct call below.
            Svc.F<System.Windows.Forms.Timer>(f, "StartupTimer").Enabled = false;
            Svc.F<System.Windows.Forms.Timer>(f, "AnimationTimer").Enabled = false;
            Set(f, "workerThread", new Thread(() => { }));
            Svc.Call(f, "HandleStartupTick");
            Loaded(f);
            return f;
        }

        public static void Loaded(Form00_Main f)
        {
            // Loading counts as done once ThRefresh is cleared and IsLoading reads true; DoEvents
            // then handles the messages queued meanwhile, so the grid and labels show the new list
            // before the test reads them.
            Svc.Until(() => f.ThRefresh == null && Svc.F<bool>(f, "IsLoading"));
            Application.DoEvents();
        }

        public static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        public static void Item(Form00_Main f, string item) => Svc.F<ToolStripMenuItem>(f, item).PerformClick();

        /// <summary>A click on a toolbar button (UcBtn) or picture.</summary>
        public static void Press(Form00_Main f, string control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Svc.F<Control>(f, control), new object[] { EventArgs.Empty });

        /// <summary>
        /// Single throws when no row, or more than one row, has the name.
        /// </summary>
        public static clsSite Row(Form00_Main f, string name) => f.LstCur.Single(s => s.Name == name);

        /// <summary>
        /// Every row is written, not just the named ones: the others are cleared, and a call with
        /// no names leaves nothing ticked.
        /// </summary>
        public static void Tick(Form00_Main f, params string[] names)
        {
            foreach (clsSite s in f.LstCur)
                s.Checked = names.Contains(s.Name);
        }

        /// <summary>
        /// Sorted, so comparisons do not depend on the grid's order.
        /// </summary>
        public static IEnumerable<string> Names(Form00_Main f) => f.LstCur.Select(s => s.Name).OrderBy(n => n);

        /// <summary>Runs act while each window of type T that opens is noted and closed.</summary>
        public static List<string> Windows(Action act)
        {
            var opened = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // The timer ticks on the UI thread only while a message loop runs, which a modal
            // window's own loop supplies; every 50 ms it records each open modal form's class name
            // and closes it, so act returns instead of waiting for a user. Windows shown without
            // ShowDialog are not recorded.
            timer.Tick += (s, e) =>
            {
                foreach (Form w in Application.OpenForms.Cast<Form>().Where(w => w.Modal).ToList())
                {
                    opened.Add(w.GetType().Name);
                    w.Close();
                }
            };
            timer.Start();
            act();
            timer.Stop();
            return opened;
        }
    }

    /// <summary>
    /// The main window's jobs through its menu items, buttons and handlers as the program wires
    /// them, against the IIS and service stand-ins.
    /// </summary>
    [Collection("IIS stand-in")]
    public class MainWindowTests
    {
        /// <summary>
        /// Site "a" is the only one made with 32-bit on and a 301 redirect, so its row can be told
        /// from the others; the caller disposes the returned folder.
        /// </summary>
        static IisStandIn Sites(params string[] names)
        {
            var iis = new IisStandIn();
            foreach (string n in names)
                iis.Create(iis.NewSite(n, n + ".example", n == "a", false, n == "a" ? "http://new.example" : ""));
            return iis;
        }

        /// <summary>
        /// A new ServerManager reads the site's state afresh, independent of the window's list.
        /// </summary>
        static string State(string site) => new Microsoft.Web.Administration.ServerManager().Sites[site].State.ToString();

        [Fact]
        public void SiteListLoadsAtStartAndOnRefresh()
        {
            using (var iis = Sites("a", "b"))
            using (var f = MainWindow.Open())
            {
                Assert.Equal(new[] { "a", "b" }, MainWindow.Names(f));
                clsSite a = MainWindow.Row(f, "a");
                Assert.Equal(Path.Combine(iis.Dir, "www", "a"), a.PhyPath);
                Assert.Equal("是", a.En32Bit);
                Assert.Equal("http://new.example", a.Redirect301);
                Assert.Equal("否", MainWindow.Row(f, "b").En32Bit);
                // The progress label holds the site count, 2, between two string-table texts.
                Assert.Equal("S21310" + "2" + "S21324", Svc.F<Label>(f, "ProgressLabel").Text);

                // A site made after start-up appears only after the refresh item runs and loading
                // finishes again; row headers are numbered from 1.
                iis.Create(iis.NewSite("c", "c.example", false, false, ""));
                MainWindow.Item(f, "GridRefreshItem");
                MainWindow.Loaded(f);
                Assert.Equal(new[] { "a", "b", "c" }, MainWindow.Names(f));
                Assert.Equal("1", Svc.F<DataGridView>(f, "siteGrid").Rows[0].HeaderCell.Value);
            }
        }

        [Fact]
        public void FilterKeepsMatchingSitesAndRemembersTheSearch()
        {
            using (Sites("alpha", "beta"))
            using (var f = MainWindow.Open())
            {
                var combo = Svc.F<ComboBox>(f, "SiteCombo");
                // Searching for "alp" keeps only alpha and adds the search text to the combo's
                // items; clearing the filter brings every site back and empties those items.
                combo.Text = "alp";
                MainWindow.Press(f, "ButtonSearch");
                Assert.Equal(new[] { "alpha" }, MainWindow.Names(f));
                Assert.Contains("alp", combo.Items.Cast<object>());

                MainWindow.Item(f, "ClearFilterItem");
                Assert.Equal(new[] { "alpha", "beta" }, MainWindow.Names(f));
                Assert.Empty(combo.Items);
            }
        }

        [Fact]
        public void TickAllInvertAndTheSelectedRows()
        {
            using (Sites("a", "b"))
            using (var f = MainWindow.Open())
            {
                MainWindow.Item(f, "GridCheckAllItem");
                Assert.All(f.LstCur, s => Assert.True(s.Checked));
                // Invert after tick-all leaves nothing ticked; then, with only grid row 1
                // selected, the tick-selected item ticks exactly the site bound to that row.
                MainWindow.Item(f, "GridInvertItem");
                Assert.All(f.LstCur, s => Assert.False(s.Checked));

                var grid = Svc.F<DataGridView>(f, "siteGrid");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                MainWindow.Item(f, "GridCheckSelectedItem");
                Assert.Equal(new[] { grid.Rows[1].DataBoundItem }, f.LstCur.Where(s => s.Checked));
            }
        }

        [Fact]
        public void TickedSitesAreStoppedAndStartedWhileW3svcRuns()
        {
            using (var iis = Sites("a", "b"))
            using (var f = MainWindow.Open())
            {
                // Only ticked rows change: a stops in IIS and its row state updates, while b stays
                // started; the start item then brings a back.
                MainWindow.Tick(f, "a");
                MainWindow.Item(f, "GridStopItem");
                Assert.Equal("Stopped", State("a"));
                Assert.Equal("S13664", MainWindow.Row(f, "a").State);
                Assert.Equal("Started", State("b"));

                MainWindow.Item(f, "GridStartItem");
                Assert.Equal("Started", State("a"));
                Assert.Equal("S17136", MainWindow.Row(f, "a").State);

                // With services.txt marking W3SVC stopped, the start item shows a single dialog.
                File.WriteAllText(Path.Combine(iis.Dir, "services.txt"), "W3SVC=Stopped\n");
                Assert.Equal(new[] { "S306|S17698" }, Svc.Dialogs(() => MainWindow.Item(f, "GridStartItem")));
            }
        }

        [Fact]
        public void TickedSitesAreDeletedWithTheirPoolsAfterYes()
        {
            using (var iis = Sites("a", "b"))
            using (var f = MainWindow.Open())
            {
                bool delDir = WebSetting.Instance.DelDirectory;
                // DelDirectory is off for this delete, so the site's folder must remain; it is put
                // back in finally.
                WebSetting.Instance.DelDirectory = false;
                try
                {
                    MainWindow.Tick(f, "b");
                    var texts = Svc.Dialogs(() =>
                    {
                        Svc.F<DataGridView>(f, "siteGrid").Focus();
                        // The Delete key's key-up on the focused grid starts the deletion; yes:
                        // true answers its confirmation, and the wait stays inside the Dialogs
                        // call until b has left the list.
                        typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(Svc.F<DataGridView>(f, "siteGrid"), new object[] { new KeyEventArgs(Keys.Delete) });
                        Svc.Until(() => !MainWindow.Names(f).Contains("b"));
                    }, yes: true);
                    Assert.StartsWith("S306|S14968", Assert.Single(texts));
                }
                finally
                {
                    WebSetting.Instance.DelDirectory = delDir;
                }
                // Afterwards b's site and pool elements are both gone from the config, a is
                // untouched, and b's folder still exists.
                Assert.Equal(new[] { "a" }, MainWindow.Names(f));
                Assert.Null(iis.Node("//sites/site[@name='b']"));
                Assert.Null(iis.Node("//applicationPools/add[@name='b']"));
                Assert.True(Directory.Exists(Path.Combine(iis.Dir, "www", "b")));
            }
        }

        [Fact]
        public void OptionsWindowChangesWhatTheMainWindowAllows()
        {
            using (Sites("a"))
            using (var f = MainWindow.Open())
            {
                bool del = WebSetting.Instance.allowDelCur, stop = WebSetting.Instance.allowStopWeb;
                try
                {
                    // The toolbar button opens the options window modally and Windows closes it at
                    // once; the settings are then changed on a separate non-modal instance, and
                    // the dialogs its save raises are collected and not checked.
                    MainWindow.Windows(() => MainWindow.Press(f, "ButtonOptions"));
                    using (var options = new Form04_setting())
                    {
                        options.Show();
                        Svc.F<CheckBox>(options, "chkAllowDelCur").Checked = false;
                        Svc.F<CheckBox>(options, "chkAllowStopWeb").Checked = false;
                        Svc.Dialogs(() => Svc.F<Button>(options, "btnSave").PerformClick());
                    }
                    MainWindow.Tick(f, "a");
                    // With deleting turned off, the delete item shows one dialog and a stays in
                    // the list.
                    Assert.Equal(new[] { "S306|S17506" }, Svc.Dialogs(() => MainWindow.Item(f, "GridDeleteItem")));
                    Assert.Equal(new[] { "a" }, MainWindow.Names(f));

                    // A right-button mouse-up on the grid updates the context menu; with stopping
                    // and deleting off, both items come out disabled.
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Svc.F<DataGridView>(f, "siteGrid"), new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                    Assert.False(Svc.F<ToolStripMenuItem>(f, "GridStopItem").Enabled);
                    Assert.False(Svc.F<ToolStripMenuItem>(f, "GridDeleteItem").Enabled);
                }
                finally
                {
                    // The flags are restored and saved, so the settings file does not carry the
                    // change into later tests.
                    WebSetting.Instance.allowDelCur = del;
                    WebSetting.Instance.allowStopWeb = stop;
                    WebSetting.Instance.Save();
                }
            }
        }

        [Fact]
        public void TrialRefusesADeleteOrAnExportPastItsLimits()
        {
            using (var iis = Sites("a", "b", "c", "d", "e", "f"))
            using (var f = MainWindow.Open())
            {
                // Six ticked sites are refused for deletion: the list keeps six and f stays in the
                // config. Four ticked already exceed the export limit, so the export is refused
                // too.
                MainWindow.Tick(f, "a", "b", "c", "d", "e", "f");
                Assert.Equal(new[] { "S306|S17998" }, Svc.Dialogs(() => MainWindow.Item(f, "GridDeleteItem")));
                Assert.Equal(6, f.LstCur.Count);
                Assert.NotNull(iis.Node("//sites/site[@name='f']"));

                MainWindow.Tick(f, "a", "b", "c", "d");
                Assert.Equal(new[] { "S306|S17998" }, Svc.Dialogs(() => MainWindow.Press(f, "ButtonExportSites")));
            }
        }

        [Fact]
        public void TickedSitesAreExportedAsTextAndExcelAndCopied()
        {
            using (var iis = Sites("a", "b"))
            using (var f = MainWindow.Open())
            {
                MainWindow.Tick(f, "a");
                string txt = Path.Combine(iis.Dir, "sites.txt"), xls = Path.Combine(iis.Dir, "sites.xls");
                // The two private export methods are called with explicit paths through
                // reflection; only the ticked a appears in the text file and as the single data
                // row of the table.
                f.GetType().GetMethod("WriteIIS7File", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { txt });
                f.GetType().GetMethod("ExportSitesTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { xls });
                Assert.Contains(Path.Combine(iis.Dir, "www", "a"), File.ReadAllText(txt));
                Assert.DoesNotContain(Path.Combine(iis.Dir, "www", "b"), File.ReadAllText(txt));
                var table = Spreadsheets.ExcelHelper.ReadExcelToDataTable(xls, 2);
                Assert.Equal("a", Assert.Single(table.Rows.Cast<System.Data.DataRow>())[0]);

                // Copy puts the ticked site on the clipboard; after Tick with no names nothing is
                // ticked, and copy shows one dialog.
                MainWindow.Item(f, "GridCopyItem");
                Assert.Contains("a", Clipboard.GetText());
                MainWindow.Tick(f);
                Assert.Equal(new[] { "S306|S18200" }, Svc.Dialogs(() => MainWindow.Item(f, "GridCopyItem")));
            }
        }

        [Fact]
        public void IisManagerThatCannotStartIsReported()
        {
            using (Sites())
            using (var f = MainWindow.Open())
            {
                // With no sites made, the one dialog the button raises must start with the
                // expected string-table texts.
                string text = Assert.Single(Svc.Dialogs(() => MainWindow.Press(f, "ButtonIisManager")));
                Assert.StartsWith("S306|S17972S17876S17942S17980", text);
            }
        }

        [Fact]
        public void ToolbarOpensTheOtherWindows()
        {
            using (Sites())
            using (var f = MainWindow.Open())
            {
                var opened = MainWindow.Windows(() =>
                {
                    // Each press opens one modal window, which Windows closes, so the names come
                    // back in press order.
                    foreach (string b in new[] { "ButtonAddSites", "ButtonOtherActions", "ButtonOptions", "ButtonErrorRepair", "ButtonScheduledTasks" })
                        MainWindow.Press(f, b);
                });
                Assert.Equal(new[] { "Form02_Add", "Form08_OhterAction", "Form04_setting", "Form10_ErrRepair", "Form08_TimerAction" }, opened);
            }
        }

        [Fact]
        public void ClosingHidesToTheTrayWhichOpensAgainShowsAboutAndSendsTheExitReport()
        {
            using (Sites())
            using (var f = MainWindow.Open())
            {
                // Closing hides the window instead of disposing it; the tray's show handler, a
                // private static method called through reflection, makes it visible again, and its
                // about handler opens Form99_About modally.
                f.Close();
                Assert.False(f.Visible);
                Assert.False(f.IsDisposed);
                typeof(ClsNotify).GetMethod("MenuShow_Click", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null });
                Assert.True(f.Visible);
                Assert.Equal(new[] { "Form99_About" }, MainWindow.Windows(() =>
                    typeof(ClsNotify).GetMethod("MenuAbout_Click", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null })));

                // Today's log is measured first, so only the text written by CallBack_Exit is
                // searched for the report.
                string log = AppGlobals.AppPath + "log/App_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                int before = Svc.Read(log).Length;
                ClsNotify.CallBack_Exit(null);
                Assert.Contains("Send_Statistics", Svc.Read(log).Substring(before));
            }
        }

        /// <summary>
        /// The program as the README starts it, from a folder of its own so that the log holds its
        /// reports alone (open, then the daily one), closed as a taskbar closes a window: the
        /// window manager's close, with the pointer in the bottom 80 pixels. It ends at once with
        /// one closing report.
        /// </summary>
        [Fact]
        public void ClosingFromTheTaskbarEndsTheProgramWithOneClosingReport()
        {
            // The program's assemblies and WellaDor.exe are copied to a new folder, so its log
            // lives there and holds this run's reports alone.
            string dir = Path.Combine(Path.GetTempPath(), "taskbar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(AppGlobals.AppPath).Where(n => n.EndsWith(".dll") || n.Contains("WellaDor.exe")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            string log = Path.Combine(dir, "log", "App_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // The top-level windows present before the start are noted, so the program's window is
            // found as the difference and matched by the title text from string-table entry 21222.
            var known = Taskbar.Windows();
            using (Sites("one"))
            using (var p = System.Diagnostics.Process.Start("mono", "\"" + Path.Combine(dir, "WellaDor.exe") + "\""))
            {
                IntPtr window = IntPtr.Zero;
                // The wait ends when the log holds two reports and the window exists; the
                // assignment inside the condition keeps the handle it found.
                Svc.Until(() => Reports(log) == 2
                    && (window = Taskbar.Windows().Except(known).FirstOrDefault(w => Taskbar.Name(w) == StringLookup.GetText2(21222))) != IntPtr.Zero, 30);
                // The pointer is put 10 pixels above the bottom edge of the primary screen, inside
                // the bottom 80.
                Cursor.Position = new System.Drawing.Point(10, Screen.PrimaryScreen.Bounds.Height - 10);
                Taskbar.Close(window);
                // Waits up to 15000 ms; a process still running is killed before the asserts so it
                // does not outlive the test. A clean exit adds exactly one report to the two from
                // start-up, three in all.
                bool ended = p.WaitForExit(15000);
                if (!ended) p.Kill();
                Assert.True(ended);
                Assert.Equal(0, p.ExitCode);
                Assert.Equal(3, Reports(log));
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Counts lines, so each report is one line carrying the marker.
        /// </summary>
        static int Reports(string log) => Svc.Read(log).Split('\n').Count(l => l.Contains("Send_Statistics"));

        [Fact]
        public void AdvertTilesShowTheLoadedImagesWithTheirLinks()
        {
            using (Sites())
            using (var f = MainWindow.Open())
            {
                // One 4×4 bitmap and one link are added to the lists the loader would fill, then
                // ApplyImagesToPanel builds the tiles; each picture box must carry the link in its
                // Tag.
                Svc.F<List<System.Drawing.Image>>(f, "Thumbnails").Add(new System.Drawing.Bitmap(4, 4));
                Svc.F<List<string>>(f, "LstUri").Add("http://ad.example/");
                f.GetType().GetMethod("ApplyImagesToPanel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                var tiles = Svc.F<Panel>(f, "ContentPanel").Controls.OfType<PictureBox>().ToList();
                Assert.NotEmpty(tiles);
                Assert.All(tiles, t => Assert.Equal("http://ad.example/", t.Tag));
            }
        }
    }

    /// <summary>The X server's side of a taskbar: the top-level windows, their names, and the close request.</summary>
    internal static class Taskbar
    {
        /// <summary>
        /// Size 192 matches Xlib's XEvent on a 64-bit system, which XSendEvent reads in full; the
        /// fields follow XClientMessageEvent's layout, with Protocol and Time in the first two
        /// slots of its data.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
        struct ClientMessage
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display, Window, MessageType;
            public int Format;
            public IntPtr Protocol, Time;
        }

        const string X = "libX11.so.6";
        [System.Runtime.InteropServices.DllImport(X)] static extern IntPtr XOpenDisplay(IntPtr name);
        [System.Runtime.InteropServices.DllImport(X)] static extern int XCloseDisplay(IntPtr display);
        [System.Runtime.InteropServices.DllImport(X)] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [System.Runtime.InteropServices.DllImport(X)] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [System.Runtime.InteropServices.DllImport(X)] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [System.Runtime.InteropServices.DllImport(X)] static extern int XFree(IntPtr data);
        [System.Runtime.InteropServices.DllImport(X)] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [System.Runtime.InteropServices.DllImport(X)] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage e);

        /// <summary>
        /// Each call opens its own connection to the display named by DISPLAY and closes it in
        /// finally; closing also flushes requests still queued, which is what actually sends
        /// Close's event.
        /// </summary>
        static T With<T>(Func<IntPtr, T> act)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            try { return act(d); } finally { XCloseDisplay(d); }
        }

        public static List<IntPtr> Windows() => With(d =>
        {
            // XQueryTree lists the root window's direct children, the top-level windows; the
            // returned array holds pointer-sized window ids, read one at a time and then freed.
            XQueryTree(d, XDefaultRootWindow(d), out _, out _, out IntPtr children, out int count);
            var list = new List<IntPtr>();
            for (int i = 0; i < count; i++)
                list.Add(System.Runtime.InteropServices.Marshal.ReadIntPtr(children, i * IntPtr.Size));
            XFree(children);
            return list;
        });

        public static string Name(IntPtr window) => With(d =>
        {
            // XFetchName returns zero when the window has no name, which gives null; the text is
            // copied before the Xlib buffer is freed.
            if (XFetchName(d, window, out IntPtr name) == 0) return null;
            string text = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(name);
            XFree(name);
            return text;
        });

        /// <summary>WM_DELETE_WINDOW, which Mono turns into the window's close.</summary>
        public static void Close(IntPtr window) => With(d =>
        {
            // The event goes to the window itself with an empty mask, which Xlib delivers to the
            // client that created the window.
            var e = new ClientMessage { Type = 33, Window = window, Format = 32, MessageType = XInternAtom(d, "WM_PROTOCOLS", false), Protocol = XInternAtom(d, "WM_DELETE_WINDOW", false) };
            return XSendEvent(d, window, false, IntPtr.Zero, ref e);
        });
    }
}
