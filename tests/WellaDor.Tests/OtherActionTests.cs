/*
 * Drives Form08_OhterAction through its private controls, fetched by field name with Svc.F, inside
 * an IisStandIn scope. Each test checks what a button changes: service state, the IIS
 * configuration, registry values, run-log files or programs launched. Open waits until the
 * window's refresh timer has switched itself off, so lists and values are loaded before a test
 * reads them. Click selects the tab that holds the button before clicking it. It returns the
 * "title|text" of every MessageDialog that appeared, and the tests compare these against exact
 * strings. WithTool puts a shell-script program first on PATH, so a launched helper leaves a
 * marker file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IIS7;
using Microsoft.Win32;
using StringTable;
using Xunit;
using ObjectState = Microsoft.Web.Administration.ObjectState;
using ServerManager = Microsoft.Web.Administration.ServerManager;

namespace WellaDor.Tests
{
    /// <summary>
    /// The "other actions" window (Form08_OhterAction) driven through its buttons, against the IIS
    /// and service stand-ins.
    /// </summary>
    [Collection("IIS stand-in")]
    public class OtherActionTests
    {
        /// <summary>Opens the window and waits for its one-shot start-up tick (lists, port, date).</summary>
        static Form08_OhterAction Open()
        {
            var f = new Form08_OhterAction();
            f.Show();
            // The start-up tick disables its own timer when it is done, so waiting for that means
            // the lists, port and date are filled. Until fails the test after 15 seconds.
            Svc.Until(() => !Svc.F<Timer>(f, "refreshTimer").Enabled);
            // Runs any messages still queued after the tick before the window is handed back.
            Application.DoEvents();
            return f;
        }

        /// <summary>Shows the button's tab, so the button can be clicked, and clicks it.</summary>
        static System.Collections.Generic.List<string> Click(Form08_OhterAction f, string button)
        {
            var b = Svc.F<Button>(f, button);
            // A button sits either directly on a TabPage or inside a container on one, so the
            // parent is tried first and then the grandparent.
            Svc.F<TabControl>(f, "mainTabControl").SelectedTab = b.Parent as TabPage ?? b.Parent.Parent as TabPage;
            // Dialogs closes each message box as it opens, so a click that shows one does not
            // block. The list holds one entry per box.
            return Svc.Dialogs(() => b.PerformClick());
        }

        /// <summary>
        /// Returns the state text clsIISWebService reports, such as "Running" or "Stopped", which
        /// the assertions compare.
        /// </summary>
        static string State(string service) => clsIISWebService.GetServicState(service);

        /// <summary>
        /// Each action must show exactly one success dialog and leave W3SVC in the matching state.
        /// A restart ends Running.
        /// </summary>
        [Fact]
        public void StopStartAndRestartIis()
        {
            using (new IisStandIn())
            using (var f = Open())
            {
                Assert.Equal(new[] { "成功|停止IIS成功" }, Click(f, "stopIisButton"));
                Assert.Equal("Stopped", State("W3SVC"));
                Assert.Equal(new[] { "成功|启动IIS成功" }, Click(f, "startIisButton"));
                Assert.Equal("Running", State("W3SVC"));
                Assert.Equal(new[] { "成功|重启IIS成功" }, Click(f, "restartIisButton"));
                Assert.Equal("Running", State("W3SVC"));
            }
        }

        [Fact]
        public void StoppingAStoppedIisIsRefused()
        {
            using (var iis = new IisStandIn())
            using (var f = Open())
            {
                // Rewriting services.txt in the IisStandIn directory after the window opened makes
                // W3SVC read back as Stopped. The stop button then meets an already stopped IIS
                // and must refuse with a single failure dialog.
                File.WriteAllText(Path.Combine(iis.Dir, "services.txt"), "W3SVC=Stopped\n");
                Assert.Equal(new[] { "失败|IIS已停止" }, Click(f, "stopIisButton"));
                Assert.Equal("Stopped", State("W3SVC"));
            }
        }

        [Fact]
        public void RunLogIsShownByDateWithPreviousAndNextDay()
        {
            using (new IisStandIn())
            {
                string yesterday = AppGlobals.GetRunLogPath(DateTime.Now.AddDays(-1));
                // Any existing log for yesterday is kept so the finally block can put it back.
                // Null means there was none, and the file is deleted afterwards.
                string kept = File.Exists(yesterday) ? File.ReadAllText(yesterday) : null;
                File.WriteAllText(yesterday, "run log of yesterday");
                // A GUID makes today's text unique, so Contains cannot match a line left by an
                // earlier run. Today's log is appended to rather than replaced, since it may
                // already hold entries.
                string today = "run log of today " + Guid.NewGuid();
                AppGlobals.AppendFile(AppGlobals.GetRunLogPath(DateTime.Now), today);
                try
                {
                    using (var f = Open())
                    {
                        var log = Svc.F<RichTextBox>(f, "logTextBox");
                        // Moving from today to yesterday loads that whole file, so the box text
                        // equals exactly what was written.
                        Svc.F<Button>(f, "prevDayButton").PerformClick();
                        Assert.Equal("run log of yesterday", log.Text);
                        // Two clicks forward from yesterday: the first returns to today, and the
                        // date check after the second shows the picker does not move past today.
                        Svc.F<Button>(f, "nextDayButton").PerformClick();
                        Svc.F<Button>(f, "nextDayButton").PerformClick();
                        Assert.Equal(DateTime.Now.Date, Svc.F<DateTimePicker>(f, "logDatePicker").Value.Date);
                        Assert.Contains(today, log.Text);
                    }
                }
                finally
                {
                    // Puts yesterday's log back as it was, or removes the file written for this
                    // test.
                    if (kept == null) File.Delete(yesterday); else File.WriteAllText(yesterday, kept);
                }
            }
        }

        [Fact]
        public void ListsSitesAndPoolsAndStartsThePoolsTheRadioChooses()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("alpha", "alpha.test", false, false, ""));
                iis.Create(iis.NewSite("beta", "beta.test", false, false, ""));
                // Only alpha's site is stopped and its pool set not to auto-start. The stopped
                // radio should therefore act on one pool, and the running radio on the other.
                Svc.StopSiteAndPool("alpha");
                using (var f = Open())
                {
                    Assert.Equal(new object[] { "alpha", "beta" }, Svc.F<ComboBox>(f, "siteComboBox").Items.Cast<object>());
                    Assert.Equal(new object[] { "alpha", "beta" }, Svc.F<ComboBox>(f, "bindingSiteComboBox").Items.Cast<object>());
                    Assert.Equal(new object[] { "alpha", "beta" }, Svc.F<ComboBox>(f, "appPoolNameComboBox").Items.Cast<object>());

                    Svc.F<RadioButton>(f, "radioPoolStopped").Checked = true;
                    // The count after the colon is the number of pools acted on: 1, the stopped
                    // pool alpha.
                    Assert.Equal(new[] { "成功|启动应用程序池:1" }, Click(f, "startAppPoolButton"));
                    Assert.Equal(ObjectState.Started, new ServerManager().ApplicationPools["alpha"].State);
                    Svc.F<RadioButton>(f, "radioPoolRunning").Checked = true;
                    // After alpha was started both pools run, so stopping the running pools acts
                    // on 2 and beta ends Stopped.
                    Assert.Equal(new[] { "成功|停止应用程序池:2" }, Click(f, "stopAppPoolButton"));
                    Assert.Equal(ObjectState.Stopped, new ServerManager().ApplicationPools["beta"].State);

                    // gamma is added after the window loaded its lists, so it appears only once
                    // refreshSitesButton reloads them.
                    iis.Create(iis.NewSite("gamma", "gamma.test", false, false, ""));
                    Click(f, "refreshSitesButton");
                    Assert.Contains("gamma", Svc.F<ComboBox>(f, "siteComboBox").Items.Cast<string>());
                }
            }
        }

        [Fact]
        public void CreatesASiteBindsItAndDeletesIt()
        {
            using (var iis = new IisStandIn())
            using (var f = Open())
            {
                Svc.F<TextBox>(f, "siteNameTextBox").Text = "made";
                Svc.F<TextBox>(f, "physicalPathTextBox").Text = iis.SiteFolder("made");
                // After creation, the new site's name appears in the site list without a manual
                // refresh.
                Assert.Equal(new[] { "成功|创建网站成功" }, Click(f, "createSiteButton"));
                Assert.Contains("made", Svc.F<ComboBox>(f, "siteComboBox").Items.Cast<string>());

                // Binding and deleting both take the site from bindingSiteComboBox's text, not
                // from siteComboBox.
                Svc.F<ComboBox>(f, "bindingSiteComboBox").Text = "made";
                Svc.F<TextBox>(f, "bindingPortTextBox").Text = "8080";
                Svc.F<TextBox>(f, "bindingHostTextBox").Text = "b.test";
                Assert.Equal(new[] { "成功|绑定成功" }, Click(f, "bindingActionButton"));
                // Port 8080 and host b.test must be stored in IIS binding form, *:8080:b.test,
                // under the site's bindings.
                Assert.NotNull(iis.Node("//site[@name='made']/bindings/binding[@bindingInformation='*:8080:b.test']"));

                // The delete uses the same bindingSiteComboBox text, "made", and removes the whole
                // site element.
                Assert.Equal(new[] { "成功|删除网站成功" }, Click(f, "deleteSiteButton"));
                Assert.Null(iis.Node("//site[@name='made']"));
            }
        }

        [Fact]
        public void CreatingASitePastTheTrialLimitIsRefused()
        {
            using (var iis = new IisStandIn())
            {
                // Five sites already exist before the window opens, so a sixth is past the limit
                // this test names.
                foreach (string n in new[] { "one", "two", "three", "four", "five" })
                    iis.Create(iis.NewSite(n, n + ".example", false, false, ""));
                // The configuration XML is captured first, so the refusal can be shown to leave it
                // exactly unchanged.
                string before = iis.Config().OuterXml;
                using (var f = Open())
                {
                    Svc.F<TextBox>(f, "siteNameTextBox").Text = "six";
                    Svc.F<TextBox>(f, "physicalPathTextBox").Text = iis.SiteFolder("six");
                    Assert.Equal(new[] { "S306|S17998" }, Click(f, "createSiteButton"));
                    Assert.Equal(before, iis.Config().OuterXml);
                }
            }
        }

        [Fact]
        public void DeletingAnUnknownSiteFails()
        {
            using (var iis = new IisStandIn())
            using (var f = Open())
            {
                // kept is created after the window loaded its lists. Its survival shows that a
                // failed delete touches no other site.
                iis.Create(iis.NewSite("kept", "kept.test", false, false, ""));
                Svc.F<ComboBox>(f, "bindingSiteComboBox").Text = "no-such-site";
                // The dialog text ends right after the reason prefix, so no reason follows it for
                // an unknown site.
                Assert.Equal(new[] { "失败|删除网站失败,原因:" }, Click(f, "deleteSiteButton"));
                Assert.NotNull(iis.Node("//site[@name='kept']"));
            }
        }

        [Fact]
        public void ReadsAndAppliesTheRemoteDesktopPort()
        {
            // The two registry key paths and the value name come from the string table. Both keys
            // are seeded with 4000 before the window reads them.
            string key1 = StringLookup.GetText2(5356), key2 = StringLookup.GetText2(5516), value = StringLookup.GetText2(5492);
            Registry.LocalMachine.CreateSubKey(key1).SetValue(value, 4000);
            Registry.LocalMachine.CreateSubKey(key2).SetValue(value, 4000);
            try
            {
                using (new IisStandIn())
                using (var f = Open())
                {
                    var port = Svc.F<NumericUpDown>(f, "portNumericUpDown");
                    // Open's start-up tick read the port from the registry, so the box shows the
                    // seeded 4000.
                    Assert.Equal(4000, port.Value);
                    port.Value = 5000;
                    Click(f, "applyPortButton");
                    // Apply must write the new port to both keys. The value is compared through
                    // ToString, so the registry value kind does not matter.
                    Assert.Equal("5000", Registry.LocalMachine.OpenSubKey(key1).GetValue(value).ToString());
                    Assert.Equal("5000", Registry.LocalMachine.OpenSubKey(key2).GetValue(value).ToString());
                }
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw when a key is missing, so both keys
                // are always attempted.
                Registry.LocalMachine.DeleteSubKeyTree(key1, false);
                Registry.LocalMachine.DeleteSubKeyTree(key2, false);
            }
        }

        /// <summary>
        /// The restart starts the service helper (its file name is a hidden text) on its own
        /// thread; here a program of that name on the PATH notes that it ran.
        /// </summary>
        [Fact]
        public void RestartingTheRemoteDesktopServiceStartsItsHelper()
        {
            // WithTool places an executable script under the helper's file name on PATH. The
            // marker appears only once the restart has really launched it.
            WithTool(StringLookup.GetText2(13334), marker =>
            {
                using (new IisStandIn())
                using (var f = Open())
                {
                    Click(f, "rdpRestartButton");
                    // The launch happens off the window's thread, so the test pumps messages until
                    // the marker exists.
                    Svc.Until(() => File.Exists(marker));
                }
            });
        }

        /// <summary>
        /// A helper host already running is ended by the restart, called inline and from the
        /// button; copies of sleep stand for the hosts (the button's name is a hidden text).
        /// </summary>
        [Fact]
        public void RestartEndsARunningHelperHost()
        {
            string bin = Path.Combine(Path.GetTempPath(), "hosts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            // Each host is a copy of /bin/sleep under the wanted file name, started with 60, so it
            // keeps running unless something ends it.
            Func<string, System.Diagnostics.Process> host = name =>
            {
                File.Copy("/bin/sleep", Path.Combine(bin, name));
                return System.Diagnostics.Process.Start(Path.Combine(bin, name), "60");
            };
            var inline = host("dllhost");
            var threaded = host(StringLookup.GetText2(13316));
            try
            {
                // Called directly with false, the repair must end the dllhost copy. That process
                // is given up to five seconds to exit.
                clsIISWebService.ActRePairServicCopy(false);
                Assert.True(inline.WaitForExit(5000));
                using (new IisStandIn())
                using (var f = Open())
                {
                    // The button path ends the other host from its own thread, so the test pumps
                    // until that process has exited.
                    Click(f, "rdpRestartButton");
                    Svc.Until(() => threaded.HasExited);
                }
            }
            finally
            {
                // Kills any host still alive and removes the folder, whether or not the asserts
                // passed.
                foreach (var p in new[] { inline, threaded })
                    if (!p.HasExited) p.Kill();
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void LaunchesTheHelperToolTheRadioChooses()
        {
            // A script named http.exe is put on PATH. The radio's default choice must launch it,
            // and it writes its own name into the marker.
            WithTool("http.exe", marker =>
            {
                using (new IisStandIn())
                using (var f = Open())
                {
                    // Dialog closing wraps both the click and the wait, because messages may
                    // appear while the test is still waiting.
                    var shown = Svc.Dialogs(() =>
                    {
                        Click(f, "rdpConnectButton");
                        // The wait also needs stopIisButton enabled again, so the window has
                        // finished the run as well as the tool.
                        Svc.Until(() => Svc.F<Button>(f, "stopIisButton").Enabled && File.Exists(marker));
                    });
                    // echo ends its output with a newline, so the marker holds the name followed
                    // by \n.
                    Assert.Equal("http.exe\n", File.ReadAllText(marker));
                    // One dialog must have the string-table text 1440 as its title and Gitee as
                    // its text.
                    Assert.Contains(StringLookup.GetText2(1440) + "|Gitee", shown);
                }
            });
        }

        /// <summary>
        /// The blocking command run, called from a worker thread with a button, as its comment
        /// allows, and the framework's cross-thread check on, as under a debugger.
        /// </summary>
        [Fact]
        public void CommandRunFromAWorkerThreadDisablesAndEnablesTheButtonOnTheWindowsThread()
        {
            using (new IisStandIn())
            using (var f = Open())
            {
                var button = Svc.F<Button>(f, "stopIisButton");
                // The button's tab is selected and messages pumped, so the button is shown before
                // the worker touches it.
                Svc.F<TabControl>(f, "mainTabControl").SelectedTab = button.Parent as TabPage ?? button.Parent.Parent as TabPage;
                Application.DoEvents();
                Exception thrown = null;
                var worker = new System.Threading.Thread(() =>
                {
                    // Runs the shell's true command, passing the form and the button. Any
                    // exception on the worker is kept in thrown, since an unhandled one would end
                    // the test process.
                    try { f.DoCmd("true", "", "done", f, button); }
                    catch (Exception e) { thrown = e; }
                });
                // Switched on just before the worker starts, so any control access from the worker
                // that bypasses the window's thread throws InvalidOperationException.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    var shown = Svc.Dialogs(() =>
                    {
                        worker.Start();
                        // The worker cannot complete a call onto the window's thread unless this
                        // loop pumps messages. Both the worker's end and the button's re-enabling
                        // therefore happen inside this wait.
                        Svc.Until(() => !worker.IsAlive && button.Enabled);
                    });
                    Assert.Null(thrown);
                    Assert.Contains(StringLookup.GetText2(1440) + "|done", shown);
                }
                finally
                {
                    // The flag is static and applies to the whole process. It is switched back off
                    // even when an assertion fails, so other tests are not affected.
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
            }
        }

        /// <summary>Runs act with a program of that name first on the PATH, which writes its name to the marker file.</summary>
        static void WithTool(string name, Action<string> act)
        {
            // A fresh GUID-named folder keeps runs apart. The marker path inside it is handed to
            // act, which waits for it.
            string bin = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string marker = Path.Combine(bin, "ran");
            // The program is a shell script, so it runs only where /bin/sh and chmod exist.
            File.WriteAllText(Path.Combine(bin, name), "#!/bin/sh\necho " + name + " > " + marker + "\n");
            // Waiting for chmod makes sure the execute bit is set before anything tries to launch
            // the script.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, name)).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending with ':' puts the folder ahead of every other PATH entry, so a program of
            // the same name elsewhere is not found first.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                act(marker);
            }
            finally
            {
                // PATH is restored and the folder removed even if act throws.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }
    }
}
