using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using IIS7;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>
    /// The add window (Form02_Add) opened from the main window as the program opens it, against
    /// the IIS stand-in. Its modal dialog is worked from a timer, which also answers every dialog
    /// it shows (Yes where there is one) and picks the file or folder in a file dialog.
    /// </summary>
    [Collection("IIS stand-in")]
    public class AddWindowTests : IDisposable
    {
        /// <summary>
        /// Reflection flags for reaching non-public instance members of WinForms controls and
        /// dialogs.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        const string Sites = "/configuration/system.applicationHost/sites/site";
        const string Pools = "/configuration/system.applicationHost/applicationPools/add";

        // Site folders for the text box. The box's line check splits on the characters of the
        // placeholder S3598 (a hidden text), so these paths hold none of S, 3, 5, 8 and 9.
        static readonly string Root = Path.Combine(Path.GetTempPath(), "add-window");
        /// <summary>
        /// Each dialog seen during Run, in the order the timer found it. A MessageDialog adds
        /// "title|text" and a system message box adds only its title, so an entry with no bar came
        /// from the latter. xUnit makes a new instance for each test, so this starts empty every
        /// time.
        /// </summary>
        readonly List<string> texts = new List<string>();

        /// <summary>
        /// Deletes the folders made under Root after each test, and ignores the error when none
        /// were made.
        /// </summary>
        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch { }
        }

        /// <summary>
        /// Root is one shared temp path, so a test reusing a name gets the folder and web.config
        /// left by an earlier one until Dispose runs.
        /// </summary>
        static string Folder(string name)
        {
            string p = Path.Combine(Root, name);
            Directory.CreateDirectory(p);
            // A site folder needs a web.config: the template the code writes otherwise is hidden.
            File.WriteAllText(Path.Combine(p, "web.config"), "<configuration></configuration>");
            return p;
        }

        /// <summary>
        /// Opens the window through open (by default the main window's add button), runs work on
        /// it and closes it; every dialog seen goes to texts as "title|text".
        /// </summary>
        void Run(Form00_Main f, Action<Form02_Add> work, Action open = null, string pick = null)
        {
            // Guards the posting of work, since the add window stays open across many ticks and
            // would otherwise get work again on each one.
            bool started = false;
            // Carries an exception from a tick or from work back to the test thread, where it is
            // rethrown once the window has closed.
            Exception failed = null;
            // A WinForms timer ticks on the UI thread, so it keeps firing while the modal add
            // window and any nested dialogs run their message loops.
            var timer = new Timer { Interval = 50 };
            void Answer(Form d)
            {
                // A confirm dialog is accepted through its Yes button, and a dialog with that
                // button hidden is simply closed.
                if (d is MessageDialog box)
                {
                    texts.Add(box.Text + "|" + Svc.F<RichTextBox>(box, "info_text").Text);
                    var yes = Svc.F<Button>(box, "btn_YES");
                    if (yes.Visible) Click(yes); else box.Close();
                }
                else if (d is Form02_Add add && !started)
                {
                    started = true;
                    // Posting work lets the current tick finish first. Work then runs on the add
                    // window's thread, and any dialog it opens is answered by later ticks.
                    add.BeginInvoke(new MethodInvoker(() =>
                    {
                        try { work(add); } catch (Exception x) { failed = x; }
                        // Closing ends the window's modal loop, so the open call in Run returns. A
                        // window that work already closed is left alone.
                        if (add.Visible) add.Close();
                    }));
                }
                else if (d.GetType().Name == "MessageBoxForm")
                {
                    texts.Add(d.Text);
                    d.DialogResult = DialogResult.Yes;
                }
                else if (d.GetType().Name == "DialogForm")
                {
                    // The file dialog gets the name typed and its open button pressed; the folder
                    // dialog gets the folder.
                    object dialog = d.GetType().GetField("owner", Any).GetValue(d);
                    // The file name is typed into the dialog's combo box and its open handler is
                    // called, so the dialog accepts pick as if a user chose it.
                    if (dialog is FileDialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = pick;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                    else
                    {
                        // The folder dialog's selected path is set straight to pick, and OK then
                        // closes the dialog so the caller reads that path.
                        typeof(FolderBrowserDialog).GetField("selectedPath", Any).SetValue(dialog, pick);
                        d.DialogResult = DialogResult.OK;
                    }
                }
            }
            // OpenForms is copied with ToList first, because answering a dialog closes it and
            // would change the collection during the loop.
            timer.Tick += (s, e) =>
            {
                try
                {
                    // Every open form is visited on each tick, so several dialogs stacked at once
                    // are all handled.
                    foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
                        Answer(d);
                }
                catch (Exception x) { failed = x; }
            };
            // The timer has to run before the open call, because that call blocks in the modal
            // loop until the add window closes. The default opens the window through the main
            // window's add button.
            timer.Start();
            (open ?? (() => MainWindow.Press(f, "ButtonAddSites")))();
            // The rethrow wraps the UI-side exception, so a failed assertion inside work still
            // fails the test.
            timer.Stop();
            if (failed != null)
                throw new Exception("in the add window", failed);
        }

        /// <summary>
        /// Calls the protected OnClick through reflection. This raises Click on any Control, such
        /// as the browse label, which has no PerformClick.
        /// </summary>
        static void Click(Control c) => typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });

        static void Click(Form02_Add add, string button) => Click(Svc.F<Control>(add, button));

        /// <summary>
        /// Menu items are clicked through PerformClick, so the window's handlers for them run as if
        /// a user picked them from the menu.
        /// </summary>
        static void Menu(Form02_Add add, string item) => Svc.F<ToolStripMenuItem>(add, item).PerformClick();

        static RichTextBox Box(Form02_Add add) => Svc.F<RichTextBox>(add, "descriptionBox");

        /// <summary>
        /// Fills the single-add fields. Domains go in as one space-separated string, and en32 and
        /// asp set the two check boxes.
        /// </summary>
        static void Fields(Form02_Add add, string name, string path, string domains, bool en32, bool asp, string redirect)
        {
            Svc.F<TextBox>(add, "nameTextBox").Text = name;
            Svc.F<TextBox>(add, "pathTextBox").Text = path;
            Svc.F<TextBox>(add, "hostsTextBox").Text = domains;
            Svc.F<CheckBox>(add, "enable32BitCheckBox").Checked = en32;
            Svc.F<CheckBox>(add, "aspParentPathCheckBox").Checked = asp;
            Svc.F<TextBox>(add, "redirectTextBox").Text = redirect;
        }

        /// <summary>Starts a batch with a button and waits for the dialog whose title ends it.</summary>
        void Batch(Form02_Add add, string button, string title)
        {
            // The click handler may itself show dialogs, and the timer answers those while the
            // batch runs.
            Click(add, button);
            var watch = Stopwatch.StartNew();
            // Messages are pumped so that the timer and the batch's own UI keep running. Only
            // "title|" entries match, so only a MessageDialog can end the wait. After 30 seconds
            // the loop gives up without failing and leaves the result to the test's assertions.
            while (!texts.Any(t => t.StartsWith(title + "|")) && watch.Elapsed.TotalSeconds < 30)
                Application.DoEvents();
        }

        /// <summary>
        /// The config file exists only once some site has been created, so an empty list stands for
        /// no config at all.
        /// </summary>
        static IEnumerable<string> InIis(IisStandIn iis) =>
            File.Exists(Path.Combine(iis.Dir, "applicationHost.config"))
                ? iis.Config().SelectNodes(Sites + "/@name").Cast<XmlNode>().Select(n => n.Value) : new string[0];

        /// <summary>
        /// Returns each binding of the named site in document order, in the form "*:80:host".
        /// </summary>
        static IEnumerable<string> Bindings(IisStandIn iis, string site) =>
            iis.Config().SelectNodes(Sites + "[@name='" + site + "']/bindings/binding/@bindingInformation").Cast<XmlNode>().Select(n => n.Value);

        /// <summary>
        /// Single throws unless exactly one row is bound to the name. The window opened afterwards
        /// by GridEditItem then edits that row.
        /// </summary>
        static void Select(Form00_Main f, string name)
        {
            var grid = Svc.F<DataGridView>(f, "siteGrid");
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((clsSite)r.DataBoundItem).Name == name).Selected = true;
        }

        [Fact]
        public void SingleAddCreatesStartsAndListsTheSite()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                string path = iis.SiteFolder("one");
                Run(f, add =>
                {
                    Fields(add, "one", path, "a.example b.example", true, true, "http://new.example");
                    Click(add, "addSiteButton");
                });

                Assert.Equal(new[] { "提示|操作成功！" }, texts);
                Assert.Equal(new[] { "*:80:a.example", "*:80:b.example" }, Bindings(iis, "one"));
                Assert.Equal(path, iis.Node(Sites + "[@name='one']/application/virtualDirectory/@physicalPath").Value);
                Assert.Equal("true", iis.Node(Pools + "[@name='one']/@enable32BitAppOnWin64").Value);
                Assert.Equal("true", iis.Node("/configuration/location[@path='one']/system.webServer/defaultDocument/@enabled").Value);
                Assert.Equal("http://new.example", iis.Helper.Get301Redirect(path));
                // Started, as W3SVC runs.
                Assert.Equal("已运行", MainWindow.Row(f, "one").State);
            }
        }

        [Fact]
        public void SingleAddKeepsHostAfterSchemeAndNoHostForAllAddresses()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                Run(f, add =>
                {
                    Fields(add, "two", iis.SiteFolder("two"), "http://c.example *:80", false, false, "");
                    Click(add, "addSiteButton");
                });
                Assert.Equal(new[] { "*:80:c.example", "*:80:" }, Bindings(iis, "two"));
            }
        }

        /// <summary>
        /// Each batch line holds name, path, domains, the 32-bit and parent-path flags, and the
        /// redirect. The flag 是 on a1 and 否 on b2 read back the same way in En32Bit.
        /// </summary>
        [Fact]
        public void BatchAddCreatesTwoSitesThatReadBackInTheList()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                string a = Folder("a1"), b = Folder("b2");
                Run(f, add =>
                {
                    Box(add).Text = "a1 " + a + " a.example 是 否 http://r.example\nb2 " + b + " b.example 否 否 无";
                    // Batch returns once the dialog titled S37862 has been recorded, and that
                    // dialog marks the end of the run.
                    Batch(add, "createSitesButton", "S37862");
                });
                Assert.Contains("S37862|S37874", texts);

                // The main window refreshes its list after the batch, so the grid is read only
                // once RefreshTimer has stopped and the list has loaded.
                Svc.Until(() => !Svc.F<Timer>(f, "RefreshTimer").Enabled);
                MainWindow.Loaded(f);
                Assert.Equal(new[] { "a1", "b2" }, MainWindow.Names(f));
                clsSite s = MainWindow.Row(f, "a1");
                Assert.Equal(a, s.PhyPath);
                Assert.Equal("是", s.En32Bit);
                Assert.Equal("http://r.example", s.Redirect301);
                Assert.Equal("启动", s.State);
                Assert.Equal("否", MainWindow.Row(f, "b2").En32Bit);
                // The domains are in IIS; they do not read back, as the binding protocol the
                // reader wants is a hidden text.
                Assert.Equal(new[] { "*:80:b.example" }, Bindings(iis, "b2"));
            }
        }

        [Fact]
        public void BatchDeleteRemovesTheListedSites()
        {
            // The sites are created before the main window opens, so its list holds all three from
            // the start.
            using (var iis = new IisStandIn())
            {
                foreach (string n in new[] { "keep", "gone1", "gone2" })
                    iis.Create(iis.NewSite(n, n + ".example", false, false, ""));
                using (var f = MainWindow.Open())
                {
                    Run(f, add =>
                    {
                        Box(add).Text = "gone1\ngone2";
                        // Deleting shows a warning first, which Run accepts with Yes, and then the
                        // dialog that ends the batch.
                        Batch(add, "deleteButton", "S37576");
                    });
                    Assert.Contains(texts, t => t.StartsWith("提  醒|警告！"));
                    Assert.Equal(new[] { "keep" }, InIis(iis));
                    Assert.Equal(new[] { "keep" }, MainWindow.Names(f));
                }
            }
        }

        [Fact]
        public void ImportFromATextFileAndFromTheClipboardPutsOneSitePerLine()
        {
            using (new IisStandIn())
            using (var f = MainWindow.Open())
            {
                // Root is created here because no Folder call has done it yet in this test.
                Directory.CreateDirectory(Root);
                string file = Path.Combine(Root, "list.txt");
                // The site list as the main window exports it and copies it: rows joined by " |and| ".
                File.WriteAllText(file, "land /www/land *:80:a.example 是 否 无 |and| band /www/band *:80:b.example 否 否 无");
                string clip = "sand /www/sand *:80:c.example 否 否 无";
                Run(f, add =>
                {
                    // The import button opens a file dialog that Run answers with pick. The "
                    // |and| " separators then become line breaks in the box.
                    Click(add, "importButton");
                    Assert.Equal("land /www/land *:80:a.example 是 否 无\nband /www/band *:80:b.example 否 否 无", Box(add).Text);
                    Clipboard.SetText(clip);
                    // Pasting replaces the whole box with the clipboard text, not appending to it.
                    Menu(add, "pasteMenuItem");
                    Assert.Equal(clip, Box(add).Text);
                }, pick: file);
                // The only dialog recorded here is a bare title, which comes from a system message
                // box.
                Assert.Equal(new[] { "S15586" }, texts);
            }
        }

        [Fact]
        public void TextBoxHelpersSelectFillClearAndBrowse()
        {
            using (new IisStandIn())
            using (var f = MainWindow.Open())
            {
                string folder = Folder("picked");
                Run(f, add =>
                {
                    var box = Box(add);
                    box.Text = "one /www/one a.example 是 否 http://r.example";
                    Menu(add, "selectAllMenuItem");
                    Assert.Equal(box.Text.Length, box.SelectionLength);

                    // Puts the caret at a position and raises a left click. The box's click
                    // handler then loads the line around the caret into the single-add fields.
                    void ClickAt(int caret)
                    {
                        box.Select(caret, 0);
                        typeof(Control).GetMethod("OnMouseClick", Any).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    }
                    // Caret 2 falls inside the only line, which fills every field. The domain
                    // gains the "*:80:" prefix and 是 checks the 32-bit box.
                    ClickAt(2);
                    Assert.Equal("one", Svc.F<TextBox>(add, "nameTextBox").Text);
                    Assert.Equal("/www/one", Svc.F<TextBox>(add, "pathTextBox").Text);
                    Assert.Equal("*:80:a.example", Svc.F<TextBox>(add, "hostsTextBox").Text);
                    Assert.True(Svc.F<CheckBox>(add, "enable32BitCheckBox").Checked);
                    Assert.False(Svc.F<CheckBox>(add, "aspParentPathCheckBox").Checked);
                    Assert.Equal("http://r.example", Svc.F<TextBox>(add, "redirectTextBox").Text);

                    // The end of the second of three lines (split on the placeholder's S) is that line.
                    string text = box.Text = "one /www/one a.example 否 否 无Stwo /www/two b.example 否 否 无Sten /www/ten c.example 否 否 无";
                    ClickAt(text.IndexOf("Sten"));
                    Assert.Equal("two", Svc.F<TextBox>(add, "nameTextBox").Text);

                    // The delete menu item empties the box completely.
                    Menu(add, "deleteMenuItem");
                    Assert.Equal("", box.Text);

                    // The browse label opens a folder dialog that Run answers with pick, and the
                    // chosen folder lands in the path box.
                    Click(add, "browseLabel");
                    Assert.Equal(folder, Svc.F<TextBox>(add, "pathTextBox").Text);
                }, pick: folder);
                // None of these actions shows any dialog.
                Assert.Empty(texts);
            }
        }

        /// <summary>
        /// GridEditItem opens the add window filled from the selected row. Saving replaces the
        /// site's bindings rather than adding to them.
        /// </summary>
        [Fact]
        public void ModifySavedReachesIis()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("m", "m.example", false, false, ""));
                using (var f = MainWindow.Open())
                {
                    Select(f, "m");
                    Run(f, add =>
                    {
                        // The domain box is empty: domains do not read back (hidden protocol).
                        Assert.Equal("", Svc.F<TextBox>(add, "hostsTextBox").Text);
                        Svc.F<TextBox>(add, "hostsTextBox").Text = "n.example";
                        Svc.F<CheckBox>(add, "enable32BitCheckBox").Checked = true;
                        Click(add, "saveButton");
                    }, () => MainWindow.Item(f, "GridEditItem"));

                    Assert.Equal(new[] { "S1440|S17218" }, texts);
                    Assert.Equal(new[] { "*:80:n.example" }, Bindings(iis, "m"));
                    Assert.Equal("true", iis.Node(Pools + "[@name='m']/@enable32BitAppOnWin64").Value);
                    Assert.Equal("是", MainWindow.Row(f, "m").En32Bit);
                }
            }
        }

        /// <summary>
        /// The domain box is left empty, and the save check refuses the change with a dialog. The
        /// 32-bit setting stays false in IIS.
        /// </summary>
        [Fact]
        public void ModifyRefusedByTheCheckChangesNothing()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("m", "m.example", false, false, ""));
                using (var f = MainWindow.Open())
                {
                    Select(f, "m");
                    Run(f, add =>
                    {
                        // Saved with the domain box empty, then closed.
                        Svc.F<CheckBox>(add, "enable32BitCheckBox").Checked = true;
                        Click(add, "saveButton");
                    }, () => MainWindow.Item(f, "GridEditItem"));

                    Assert.Equal(new[] { "提  醒|运行完毕！" }, texts);
                    Assert.Equal("false", iis.Node(Pools + "[@name='m']/@enable32BitAppOnWin64").Value);
                }
            }
        }

        /// <summary>
        /// The empty name is refused before anything is written, so no config file is created.
        /// </summary>
        [Fact]
        public void SingleAddWithoutANameIsRefused()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                Run(f, add =>
                {
                    Fields(add, "", iis.SiteFolder("x"), "x.example", false, false, "");
                    Click(add, "addSiteButton");
                });
                Assert.Equal(new[] { "提醒|站点名不能为空！\n" }, texts);
                Assert.Empty(InIis(iis));
            }
        }

        /// <summary>
        /// Adding under a name that is already listed updates that site in place, including its
        /// bindings and the physical path shown in its row.
        /// </summary>
        [Fact]
        public void SingleAddOfAListedNameUpdatesThatSiteAndItsRow()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("m", "m.example", false, false, ""));
                using (var f = MainWindow.Open())
                {
                    string path = iis.SiteFolder("other");
                    Run(f, add =>
                    {
                        Fields(add, "m", path, "n.example", true, false, "");
                        Click(add, "addSiteButton");
                    });
                    Assert.Equal("提示|操作成功！", texts[0]);
                    Assert.Equal(new[] { "*:80:n.example" }, Bindings(iis, "m"));
                    Assert.Equal(path, MainWindow.Row(f, "m").PhyPath);
                }
            }
        }

        /// <summary>
        /// A line with only two columns is refused, and no site reaches IIS.
        /// </summary>
        [Fact]
        public void BatchLineWithTooFewColumnsIsRefused()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                Run(f, add =>
                {
                    Box(add).Text = "a1 /www/a1";
                    Click(add, "createSitesButton");
                });
                Assert.Equal(new[] { "操作失败，原因：|S15240" }, texts);
                Assert.Empty(InIis(iis));
            }
        }

        /// <summary>
        /// A line made only of the column titles is taken as a header and cancels the run.
        /// </summary>
        [Fact]
        public void BatchOfAHeaderLineOnlyIsRefused()
        {
            using (var iis = new IisStandIn())
            using (var f = MainWindow.Open())
            {
                Run(f, add =>
                {
                    Box(add).Text = "站点名称 物理路径 绑定域名 位数 父路径 重定向";
                    Click(add, "createSitesButton");
                });
                Assert.Equal(new[] { "操作取消原因：|S15316" }, texts);
                Assert.Empty(InIis(iis));
            }
        }

        /// <summary>
        /// Five sites are in IIS while the search leaves one row in the grid. The add is still
        /// refused, so the count covers every site and not just the rows shown.
        /// </summary>
        [Fact]
        public void TrialLimitCountsEverySiteAlsoWhenAFilterHidesSome()
        {
            using (var iis = new IisStandIn())
            {
                foreach (string n in new[] { "one", "two", "four", "six", "ten" })
                    iis.Create(iis.NewSite(n, n + ".example", false, false, ""));
                using (var f = MainWindow.Open())
                {
                    Svc.F<ComboBox>(f, "SiteCombo").Text = "one";
                    MainWindow.Press(f, "ButtonSearch");
                    Assert.Equal(new[] { "one" }, MainWindow.Names(f));

                    Run(f, add =>
                    {
                        Fields(add, "new", iis.SiteFolder("new"), "new.example", false, false, "");
                        Click(add, "addSiteButton");
                    });
                    Assert.Equal(new[] { "S306|S17998" }, texts);
                    Assert.DoesNotContain("new", InIis(iis));
                }
            }
        }
    }
}
