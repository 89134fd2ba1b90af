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
            Svc.F<System.Windows.Forms.Timer>(f, "AutoCloseTimer").Enabled = false;
            Svc.F<System.Windows.Forms.Timer>(f, "AnimationTimer").Enabled = false;
            Set(f, "workerThread", new Thread(() => { }));
            Svc.Call(f, "HandlePollTick");
            Loaded(f);
            return f;
        }

        public static void Loaded(Form00_Main f)
        {
            Svc.Until(() => f.ThRefresh == null && Svc.F<bool>(f, "IsLoading"));
            Application.DoEvents();
        }

        public static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        public static void Item(Form00_Main f, string item) => Svc.F<ToolStripMenuItem>(f, item).PerformClick();

        /// <summary>A click on a toolbar button (UcBtn) or picture.</summary>
        public static void Press(Form00_Main f, string control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Svc.F<Control>(f, control), new object[] { EventArgs.Empty });

        public static clsSite Row(Form00_Main f, string name) => f.LstCur.Single(s => s.Name == name);

        public static void Tick(Form00_Main f, params string[] names)
        {
            foreach (clsSite s in f.LstCur)
                s.Checked = names.Contains(s.Name);
        }

        public static IEnumerable<string> Names(Form00_Main f) => f.LstCur.Select(s => s.Name).OrderBy(n => n);
    }

    /// <summary>
    /// The main window's jobs through its menu items, buttons and handlers as the program wires
    /// them, against the IIS and service stand-ins.
    /// </summary>
    [Collection("IIS stand-in")]
    public class MainWindowTests
    {
        static IisStandIn Sites(params string[] names)
        {
            var iis = new IisStandIn();
            foreach (string n in names)
                iis.Create(iis.NewSite(n, n + ".example", n == "a", false, n == "a" ? "http://new.example" : ""));
            return iis;
        }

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
                Assert.Equal("S21310" + "2" + "S21324", Svc.F<Label>(f, "ProgressLabel").Text);

                iis.Create(iis.NewSite("c", "c.example", false, false, ""));
                MainWindow.Item(f, "GridDeleteItem");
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
                combo.Text = "alp";
                MainWindow.Press(f, "ButtonRemove");
                Assert.Equal(new[] { "alpha" }, MainWindow.Names(f));
                Assert.Contains("alp", combo.Items.Cast<object>());

                MainWindow.Item(f, "GridMenuStart");
                Assert.Equal(new[] { "alpha", "beta" }, MainWindow.Names(f));
                Assert.Empty(combo.Items);
            }
        }
    }
}
