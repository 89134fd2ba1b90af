/*
 * Tests of IISHelper's site operations, each given its own IisStandIn folder that holds
 * applicationHost.config and the site folders. IisStandIn points the folder variable at that
 * folder, marks W3SVC as running in services.txt and resets the shared IISHelper.Instance, so
 * state from one test does not carry into the next; Dispose restores the variable and removes the
 * folder. Results are checked by reading the config file back from disk with XPath. The last test
 * runs CheckIIS in a second AppDomain against an empty registry folder and brings its result back
 * through the domain's data slots.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using IIS7;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>
    /// One IIS stand-in folder per test: points the stand-in at it, puts stubs/bin on PATH and
    /// resets the shared IISHelper the way the windows do before a job.
    /// </summary>
    public sealed class IisStandIn : IDisposable
    {
        public const string FolderVariable = "IIS_STANDIN_DIR";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "iis-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the instance is made and put back by Dispose, so the variable returns to
        /// whatever it held before, including unset.
        /// </summary>
        readonly string previous = Environment.GetEnvironmentVariable(FolderVariable);
        public IISHelper Helper => IISHelper.Instance;

        /// <summary>
        /// Runs once per AppDomain before first use: it walks up from the build folder until a
        /// folder holds stubs, then puts stubs/bin first on PATH with ':' as separator, so programs
        /// there are found before any others of the same name.
        /// </summary>
        static IisStandIn()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "stubs")))
                d = Path.GetDirectoryName(d.TrimEnd('/'));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(d, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public IisStandIn()
        {
            Directory.CreateDirectory(Dir);
            // The variable is set and services.txt written before ReSet, so the reset helper
            // starts from this folder with the service running.
            Environment.SetEnvironmentVariable(FolderVariable, Dir);
            File.WriteAllText(Path.Combine(Dir, "services.txt"), "W3SVC=Running\n");
            IISHelper.Instance.ReSet();
        }

        /// <summary>A site folder that already holds a web.config, as a deployed site has.</summary>
        public string SiteFolder(string name)
        {
            string p = Path.Combine(Dir, "www", name);
            Directory.CreateDirectory(p);
            File.WriteAllText(Path.Combine(p, "web.config"), "<configuration></configuration>");
            return p;
        }

        public clsSite NewSite(string name, string domains, bool en32, bool asp, string redirect)
        {
            var s = new clsSite { Name = name, PhyPath = SiteFolder(name), Domain = domains, Redirect301 = redirect };
            s.En32Bit = en32 ? "是" : "否";
            s.AspParentPath = asp ? "enable" : "disable";
            return s;
        }

        public clsSite Create(clsSite s)
        {
            string rt = "";
            // rt is passed as the assertion message, so a refused creation reports the helper's
            // own text.
            Assert.True(Helper.CreateSite(s, ref rt, false), rt);
            return s;
        }

        public XmlDocument Config()
        {
            var doc = new XmlDocument();
            // Loaded afresh on each call, so every query sees the file as the last operation left
            // it.
            doc.Load(Path.Combine(Dir, "applicationHost.config"));
            return doc;
        }

        /// <summary>
        /// SelectSingleNode yields null when nothing matches, which the delete tests check for.
        /// </summary>
        public XmlNode Node(string xpath) => Config().SelectSingleNode(xpath);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(FolderVariable, previous);
            // A failure to delete is ignored, so Dispose never throws.
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    [Collection("IIS stand-in")]
    public class IISHelperTests
    {
        const string Sites = "/configuration/system.applicationHost/sites/site";
        const string Pools = "/configuration/system.applicationHost/applicationPools/add";

        [Fact]
        public void CreateSite_WithoutRedirect_AddsNoRedirect()
        {
            using (var iis = new IisStandIn())
            {
                var s = iis.Create(iis.NewSite("s1", "a.example", false, false, ""));
                Assert.DoesNotContain("httpRedirect", File.ReadAllText(Path.Combine(s.PhyPath, "web.config")));
            }
        }

        [Fact]
        public void CreateSite_DuplicateName_IsRefused()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("s1", "a.example", false, false, ""));
                string rt = "";
                // A second site with the same name but another domain is refused; rt names the
                // clashing site and the config still holds a single site element.
                Assert.False(iis.Helper.CreateSite(iis.NewSite("s1", "b.example", false, false, ""), ref rt, false));
                Assert.Contains("s1", rt);
                Assert.Single(iis.Config().SelectNodes(Sites));
            }
        }

        [Fact]
        public void ChangeSite_MissingSite_ReportsError()
        {
            using (var iis = new IisStandIn())
            {
                string rt = "";
                Assert.False(iis.Helper.ChangeSite(iis.NewSite("s1", "a.example", false, false, ""), "nosuch", ref rt));
                Assert.Equal(StringTable.StringLookup.GetText2(28960), rt);
            }
        }

        [Fact]
        public void SetDomain_SavesNewHostOnHttpBindings()
        {
            using (var iis = new IisStandIn())
            {
                iis.Create(iis.NewSite("s1", "a.example", false, false, ""));
                Assert.True(iis.Helper.SetDomain("s1", "b.example"));
                // After SetDomain the site's binding holds every address, port 80 and the new
                // host, with the old host gone from it.
                Assert.Equal("*:80:b.example", iis.Node(Sites + "[@name='s1']/bindings/binding/@bindingInformation").Value);
            }
        }

        [Fact]
        public void DeleteSite_RemovesSiteAndPool_FolderAsWebSettingSays()
        {
            // WebSetting.Instance is shared across tests, so its DelDirectory is saved first and
            // put back in finally whatever the asserts do.
            bool before = WebSetting.Instance.DelDirectory;
            try
            {
                using (var iis = new IisStandIn())
                {
                    var kept = iis.Create(iis.NewSite("s1", "a.example", false, false, ""));
                    var gone = iis.Create(iis.NewSite("s2", "b.example", false, false, ""));
                    string rt = "";
                    // DelDirectory is read at deletion time: s1 goes with the flag off and keeps
                    // its folder, s2 goes with it on and loses its folder, while both sites and
                    // all pool entries leave the config.
                    WebSetting.Instance.DelDirectory = false;
                    Assert.True(iis.Helper.DeleteSite("s1", ref rt), rt);
                    WebSetting.Instance.DelDirectory = true;
                    Assert.True(iis.Helper.DeleteSite("s2", ref rt), rt);

                    Assert.Empty(iis.Config().SelectNodes(Sites));
                    Assert.Empty(iis.Config().SelectNodes(Pools));
                    Assert.True(Directory.Exists(kept.PhyPath));
                    Assert.False(Directory.Exists(gone.PhyPath));
                }
            }
            finally
            {
                WebSetting.Instance.DelDirectory = before;
            }
        }

        /// <summary>
        /// IIS absent: a fresh AppDomain reads an empty Mono registry (the registry folder and the
        /// cached version are per domain), and CheckIIS shows its message and returns false.
        /// </summary>
        [Fact]
        public void CheckIIS_WithoutRegistryMarker_IsFalseWithMessage()
        {
            // A key is opened here before the variable changes, so this domain's registry has
            // already settled on its folder and only the domain created below reads the empty one.
            Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE");
            string old = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            string empty = Path.Combine(Path.GetTempPath(), "reg-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", empty);
            // The same setup information lets the new domain load the test assemblies from the
            // same base folder.
            AppDomain domain = AppDomain.CreateDomain("no-iis", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static method inside the new domain; objects are not shared
                // between domains, so the result comes back through SetData and GetData.
                domain.DoCallBack(CheckIisInThisDomain);
                Assert.False((bool)domain.GetData("ok"));
                Assert.Equal("请先安装IIS服务器", domain.GetData("message"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", old);
                AppDomain.Unload(domain);
                try { Directory.Delete(empty, true); } catch { }
            }
        }

        static void CheckIisInThisDomain()
        {
            // MessageDialog.ShowOk is modal: read its text and close it once it is up.
            Application.Idle += (s, e) =>
            {
                // Idle fires while the dialog's modal loop waits for input; the handler finds the
                // MessageDialog, stores the text of the first RichTextBox in its control tree and
                // closes it, so ShowOk returns.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is MessageDialog)
                    {
                        AppDomain.CurrentDomain.SetData("message", AllControls(f).OfType<RichTextBox>().First().Text);
                        f.Close();
                        return;
                    }
                }
            };
            // The handler has to be attached before this call, which does not return until the
            // dialog is closed.
            AppDomain.CurrentDomain.SetData("ok", IISHelper.CheckIIS(null));
        }

        /// <summary>
        /// Depth first: each control comes before its own children, so First() picks the earliest
        /// RichTextBox in that order.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
    }
}
