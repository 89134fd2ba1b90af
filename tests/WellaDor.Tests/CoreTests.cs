/*
 * Unit checks for the settings store, time stamps, encoding detection, spreadsheet reading and
 * schedule timing, each calling the program's classes directly with no window open. The settings
 * tests write through one object and read back through a fresh one, so a pass shows the value
 * reached the store rather than staying in memory. Values carry a new GUID, so a file left by an
 * earlier run cannot make an assertion pass.
 */
using System;
using System.IO;
using IIS7;
using Xunit;

// The tests share the settings file, the IIS stand-in's folder variable and the windows' statics: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WellaDor.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// The node saved through ClsData.DB must survive a later save made through WebSetting, and
        /// the files under conn must not contain the value as plain text.
        /// </summary>
        [Fact]
        public void SettingsNodeIsReadBackByAFreshStoreAndIsEncryptedOnDisk()
        {
            string value = "node-" + Guid.NewGuid().ToString("N");
            ClsBatchDb.Database.GetSetting();
            ClsData.DB.SaveNode("CoreTestNode", value);

            // The fresh ClsData read after the WebSetting save shows that save kept the node
            // written before it.
            new WebSetting().Save();
            Assert.Equal(value, new ClsData().GetNodeString("CoreTestNode"));
            var files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conn"), "*Setting.xml", SearchOption.AllDirectories);
            // The search is recursive and must find at least one file, so an empty conn folder
            // fails here instead of passing the next check.
            Assert.NotEmpty(files);
            Assert.DoesNotContain(files, f => File.ReadAllText(f).Contains(value));
        }

        /// <summary>
        /// SetNode on an existing root child returns true and replaces its text; a later FTP host
        /// save through FtpSetting must leave that node in place, which a new ClsData confirms.
        /// </summary>
        [Fact]
        public void SetNodeChangesARootChildAndTheFtpStoreKeepsTheOtherNodes()
        {
            string value = "node-" + Guid.NewGuid().ToString("N");
            ClsData.DB.SaveNode("CoreTestNode", "old");
            Assert.True(ClsData.DB.SetNode("CoreTestNode", "setting", value));
            Assert.Equal(value, ClsData.DB.GetNodeString("CoreTestNode"));
            ClsData.DB.Save();

            Assert.True(new FtpSetting().SaveFtpHost("ftp-" + value));
            Assert.Equal("ftp-" + value, new FtpSetting().GetFtpHost());
            Assert.Equal(value, new ClsData().GetNodeString("CoreTestNode"));
        }

        [Fact]
        public void TimeStampsAreUnixTimeAndAnEncodingIsFoundForACutUtf8Buffer()
        {
            // GetTimeStampInt64 must agree with UTC Unix time in milliseconds to within five
            // seconds either way, so a value counted in seconds would fall far outside the range.
            Assert.InRange(DateTimeUtil.GetTimeStampInt64() - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -5000, 5000);
            // For this four-byte buffer GetByteEncoding is expected to return Encoding.Default.
            Assert.Equal(System.Text.Encoding.Default, ClsSecurity.GetByteEncoding(new byte[] { 0x61, 0x62, 0xE4, 0xB8 }));
        }

        [Fact]
        public void SiteListOptionsAreSavedAndLoadedBack()
        {
            // A new WebSetting loads the three flags from ClsBatchDb's setting; one flag is then
            // flipped and saved again, showing that a second save overwrites the first.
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

        /// <summary>
        /// A sheet is read whichever of the two formats its file holds, and a row that is there
        /// with no cells is passed over.
        /// </summary>
        [Fact]
        public void SpreadsheetTextIsReadFromEitherFormatAndPassesOverEmptyRows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sheets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (NPOI.SS.UserModel.IWorkbook book in new NPOI.SS.UserModel.IWorkbook[] { new NPOI.XSSF.UserModel.XSSFWorkbook(), new NPOI.HSSF.UserModel.HSSFWorkbook() })
            {
                var sheet = book.CreateSheet("s");
                sheet.CreateRow(0).CreateCell(0).SetCellValue("header");
                sheet.CreateRow(1);
                sheet.CreateRow(2).CreateCell(0).SetCellValue("a");
                // Both workbooks get the .xls extension, so ReadSpreadsheetText cannot use the
                // file name to tell the two formats apart.
                string file = Path.Combine(dir, book.GetType().Name + ".xls");
                using (var fs = File.Create(file))
                    book.Write(fs);
                // Row 0 holds the header, row 1 exists with no cells and row 2 holds "a"; the
                // whole result being "a" shows that neither the header row nor the empty row adds
                // anything.
                Assert.Equal("a", Spreadsheets.ExcelHelper.ReadSpreadsheetText(file));
            }
        }

        [Fact]
        public void DailyAndIntervalSchedulesRunOnlyWhenDue()
        {
            var start = new DateTime(2026, 3, 2, 4, 30, 0); // a Monday
            var daily = new DateTimeSetting { StartTime = start, SplitNum = 1 };
            daily.SplitUnit = StringTable.StringLookup.GetText2(17080);
            // All seven days are enabled, so only the time of day decides: exactly three days
            // after StartTime it is due, one minute later it is not, and the same instant fails
            // once that day is turned off.
            for (int d = 0; d < 7; d++)
                daily.setEnDay(d, true);
            Assert.True(daily.ShouldRun(start.AddDays(3)));
            Assert.False(daily.ShouldRun(start.AddDays(3).AddMinutes(1)));
            daily.setEnDay(3, false); // Thursday off
            Assert.False(daily.ShouldRun(start.AddDays(3)));

            // With SplitNum 15, the check at 45 minutes lands on the third step and runs, while
            // the one at 50 minutes falls between steps and does not.
            var every15min = new DateTimeSetting { StartTime = start, SplitNum = 15 };
            every15min.SplitUnit = StringTable.StringLookup.GetText2(17092);
            for (int d = 0; d < 7; d++)
                every15min.setEnDay(d, true);
            Assert.True(every15min.ShouldRun(start.AddMinutes(45)));
            Assert.False(every15min.ShouldRun(start.AddMinutes(50)));

            // A SplitNum of 0 never runs, even at an instant that was due a line earlier.
            every15min.SplitNum = 0;
            Assert.False(every15min.ShouldRun(start.AddMinutes(45)));
        }

    }
}
