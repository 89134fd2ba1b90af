using System;
using System.IO;
using System.Reflection;
using IIS7;
using Microsoft.Win32;
using StringTable;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>
    /// The uninstaller (Form09_Uninstall) against a scratch folder under /tmp: the install folder,
    /// the desktop (XDG_DESKTOP_DIR) and the program path of the fallback (AppGlobals.AppFullName)
    /// all point there, and the registry entry has names of the test's own. The window is never
    /// shown: closing it would start the cleanup script and end the process.
    /// </summary>
    public class UninstallTests
    {
        /// <summary>The hidden file pattern of the deletion; a file of that name matches it.</summary>
        static readonly string Matching = StringLookup.GetText2(2530);

        sealed class Scratch : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "uninst-" + Guid.NewGuid().ToString("N"));
            readonly string[] old = { Form09_Install.RegRoot, Form09_Install.RegPath, AppGlobals.AppFullName, Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR") };

            public Scratch(string programFolder)
            {
                Directory.CreateDirectory(At("inst", "sub"));
                Directory.CreateDirectory(At("inst", "empty"));
                foreach (string f in new[] { Matching, Path.Combine("sub", Matching), Path.Combine("sub", "other.txt") })
                    File.WriteAllText(At("inst", f), "");
                Directory.CreateDirectory(At(programFolder));
                File.WriteAllText(At(programFolder, Matching), "");
                Form09_Install.RegRoot = Path.GetFileName(Dir);
                Form09_Install.RegPath = "product";
                AppGlobals.AppFullName = At(programFolder, "WellaDor.exe");
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Dir);
                File.WriteAllText(AppGlobals.GetDesktopShortcutPath(), "");
            }

            public string At(params string[] parts) => Path.Combine(Dir, Path.Combine(parts));

            public static RegistryKey Software() =>
                RegistryKey.OpenBaseKey(Form09_Install.RegBaseRootHive, RegistryView.Registry32).OpenSubKey("SOFTWARE", true);

            public void Register(string folder)
            {
                using (RegistryKey key = Software().CreateSubKey(Form09_Install.RegRoot + "\\" + Form09_Install.RegPath))
                    key.SetValue(Form09_Install.RegItemDirName, At(folder));
            }

            public bool Registered => Software().OpenSubKey(Form09_Install.RegRoot) != null;

            public void Dispose()
            {
                try { Software().DeleteSubKeyTree(Form09_Install.RegRoot, false); } catch { }
                Form09_Install.RegRoot = old[0];
                Form09_Install.RegPath = old[1];
                AppGlobals.AppFullName = old[2];
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", old[3]);
                try { Directory.Delete(Dir, true); } catch { }
            }
        }

        static void StartUninstall(bool anyBoxTicked = true)
        {
            using (var form = new Form09_Uninstall())
            {
                Svc.F<System.Windows.Forms.CheckBox>(form, "qxglrjcb").Checked = anyBoxTicked;
                Svc.Call(form, "button1_Click");
            }
        }

        static string AppLog() => Svc.Read(Path.Combine(AppGlobals.AppPath, "log", "App_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"));

        [Fact]
        public void UninstallRemovesRegistryEntryShortcutAndMatchingFilesOfTheRegisteredFolder()
        {
            using (var s = new Scratch("program"))
            {
                s.Register("inst");
                int logged = AppLog().Length;

                StartUninstall();

                Assert.False(s.Registered);
                Assert.False(File.Exists(AppGlobals.GetDesktopShortcutPath()));
                Assert.False(File.Exists(s.At("inst", Matching)));
                Assert.False(File.Exists(s.At("inst", "sub", Matching)));
                Assert.True(File.Exists(s.At("inst", "sub", "other.txt")));
                Assert.False(Directory.Exists(s.At("inst", "empty")));
                Assert.True(File.Exists(s.At("program", Matching)));
                // The statistics post fails at the hidden address and is logged, on its own thread.
                Svc.Until(() => AppLog().Substring(logged).Contains("Send_Statistics.SendData"));
            }
        }

        [Fact]
        public void WithoutRegistryEntryTheProgramsOwnFolderIsUninstalled()
        {
            using (var s = new Scratch("inst"))
            {
                StartUninstall();

                Assert.False(File.Exists(s.At("inst", Matching)));
                Assert.True(File.Exists(s.At("inst", "sub", "other.txt")));
            }
        }

        /// <summary>
        /// With neither box ticked the files are left to the cleanup script, whose encoding name is
        /// hidden: writing it fails, after the registry entry and the shortcut are gone.
        /// </summary>
        [Fact]
        public void WithNoBoxTickedTheCleanupScriptStopsAtItsHiddenEncodingAndNoFileIsDeleted()
        {
            using (var s = new Scratch("program"))
            {
                s.Register("inst");

                var e = Assert.Throws<TargetInvocationException>(() => StartUninstall(false));

                Assert.IsType<ArgumentException>(e.InnerException);
                Assert.Contains(StringLookup.GetText2(2632), e.InnerException.Message);
                Assert.False(s.Registered);
                Assert.False(File.Exists(AppGlobals.GetDesktopShortcutPath()));
                Assert.True(File.Exists(s.At("inst", Matching)));
            }
        }
    }
}
