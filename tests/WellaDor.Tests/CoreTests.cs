using System;
using System.Data;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using IIS7;
using Spreadsheets;
using Xunit;

// The tests share the settings file, the IIS stand-in's folder variable and the windows' statics: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WellaDor.Tests
{
    public class CoreTests
    {
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wd_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SettingsNodeIsReadBackByAFreshStoreAndIsEncryptedOnDisk()
        {
            string value = "node-" + Guid.NewGuid().ToString("N");
            ClsBatchDb.Database.GetSetting();
            ClsData.DB.SaveNode("CoreTestNode", value);

            new WebSetting().Save();
            Assert.Equal(value, new ClsData().GetNodeString("CoreTestNode"));
            var files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conn"), "*Setting.xml", SearchOption.AllDirectories);
            Assert.NotEmpty(files);
            Assert.DoesNotContain(files, f => File.ReadAllText(f).Contains(value));
        }

        [Fact]
        public void SiteListOptionsAreSavedAndLoadedBack()
        {
            var setting = new WebSetting { DelDirectory = false, ForceToStar80 = false, OnlyChose = true };
            setting.Save();

            var loaded = new WebSetting();
            loaded.LoadSetting(new ClsBatchDb().GetSetting());
            Assert.False(loaded.DelDirectory);
            Assert.False(loaded.ForceToStar80);
            Assert.True(loaded.OnlyChose);

            setting.DelDirectory = true;
            setting.Save();
            loaded.LoadSetting(new ClsBatchDb().GetSetting());
            Assert.True(loaded.DelDirectory);
        }

        [Fact]
        public void ScheduleIsWrittenAndReadBack()
        {
            var start = new DateTime(2026, 3, 2, 4, 30, 0);
            var saved = new DateTimeSetting { Name = "CoreTestSchedule", StartTime = start, SplitNum = 2, IsEnable = true };
            saved.SplitUnit = StringTable.StringLookup.GetText2(17086);
            saved.AddActionPar("iisreset");
            saved.Save();

            var read = new DateTimeSetting { Name = "CoreTestSchedule" };
            read.Load();
            Assert.Equal(start, read.StartTime);
            Assert.Equal(2, read.SplitNum);
            Assert.Equal(saved.SplitUnit, read.SplitUnit);
            Assert.True(read.IsEnable);
            Assert.Equal("iisreset", read.GetActionParString(0));
        }

        [Fact]
        public void DailyAndIntervalSchedulesRunOnlyWhenDue()
        {
            var start = new DateTime(2026, 3, 2, 4, 30, 0); // a Monday
            var daily = new DateTimeSetting { StartTime = start, SplitNum = 1 };
            daily.SplitUnit = StringTable.StringLookup.GetText2(17080);
            for (int d = 0; d < 7; d++)
                daily.setEnDay(d, true);
            Assert.True(daily.ShouldRun(start.AddDays(3)));
            Assert.False(daily.ShouldRun(start.AddDays(3).AddMinutes(1)));
            daily.setEnDay(3, false); // Thursday off
            Assert.False(daily.ShouldRun(start.AddDays(3)));

            var every15min = new DateTimeSetting { StartTime = start, SplitNum = 15 };
            every15min.SplitUnit = StringTable.StringLookup.GetText2(17092);
            for (int d = 0; d < 7; d++)
                every15min.setEnDay(d, true);
            Assert.True(every15min.ShouldRun(start.AddMinutes(45)));
            Assert.False(every15min.ShouldRun(start.AddMinutes(50)));

            every15min.SplitNum = 0;
            Assert.False(every15min.ShouldRun(start.AddMinutes(45)));
        }

        [Fact]
        public void ZippedFolderHoldsItsFiles()
        {
            string src = TempDir();
            File.WriteAllText(Path.Combine(src, "index.html"), "<h1>hi</h1>");
            Directory.CreateDirectory(Path.Combine(src, "css"));
            File.WriteAllText(Path.Combine(src, "css", "site.css"), "body{}");
            string zip = Path.Combine(TempDir(), "back", "site.zip");

            ClsZip.Zip(src, zip);

            using (var zf = new ZipFile(zip))
            {
                var names = zf.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name).ToList();
                Assert.Contains(names, n => n.EndsWith("index.html"));
                Assert.Contains(names, n => n.EndsWith("site.css"));
            }
        }

        [Fact]
        public void ExcelTableReadsBackTheSame()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Path");
            table.Rows.Add("site1", @"D:\web\site1");
            table.Rows.Add("site2", @"D:\web\site2");
            string file = Path.Combine(TempDir(), "sites.xls");

            Assert.True(ExcelHelper.WriteDataTableToExcel(table, file));
            DataTable read = ExcelHelper.ReadExcelToDataTable(file, 2);

            Assert.Equal(new[] { "Name", "Path" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal(@"D:\web\site2", read.Rows[1]["Path"]);
        }
    }
}
