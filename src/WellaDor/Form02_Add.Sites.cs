/*
 * Checks, imports and queues IIS sites typed or pasted into the description box, one site per line
 * with columns split by `clsSite.Split_Col`. `StartSiteTask` runs the checks in order: IIS
 * presence, parsing the box, the site-count limit in `CheckPowerOut`, then a per-site path report
 * from `JoinSiteDescriptions`. Only after those does it start `SiteBatch.CreateSites` on a new
 * thread. File import and Ctrl+V both go through `ShowParsedSites`, which normalises parsed sites
 * back into the box. `IgnoredText` is stripped from the box in several places, so it never counts
 * as input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
    public partial class Form02_Add : FWin
    {
        /// <summary>
        /// Shows a dialog and returns false on the first problem found; otherwise returns true.
        /// Only one data line is checked: the first line, or the second one when the first starts
        /// with any of five looked-up header prefixes.
        /// </summary>
        private bool ValidateInput()
        {
            string title = "操作失败，原因：";
            string errorText = "";
            // Every character of the looked-up string acts as a separator, and
            // `RemoveEmptyEntries` drops blank lines, so blank lines never count toward the
            // one-line minimum.
            string[] lines = descriptionBox.Text.Replace(IgnoredText, "").Trim().Split(StringTable.StringLookup.GetText2(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length < 1)
            {
                errorText = "必须至少输入一行！";
            }
            else
            {
                string firstLine = lines[0];
                bool isHeader = firstLine.StartsWith(StringTable.StringLookup.GetText2(14804))
                    || firstLine.StartsWith(StringTable.StringLookup.GetText2(14812))
                    || firstLine.StartsWith(StringTable.StringLookup.GetText2(14820))
                    || firstLine.StartsWith(StringTable.StringLookup.GetText2(14828))
                    || firstLine.StartsWith(StringTable.StringLookup.GetText2(14836));
                string dataLine = firstLine;
                if (isHeader)
                {
                    bool hasSecondLine = lines.Length > 1;
                    // A header with no line after it yields an empty data line, which is reported
                    // the same way as having no lines at all.
                    dataLine = (hasSecondLine ? lines[1] : "");
                }
                bool isEmpty = dataLine == "";
                if (isEmpty)
                {
                    errorText = "必须至少输入一行！";
                }
                else
                {
                    string[] columns = dataLine.Split(new char[] { IIS7.clsSite.Split_Col });
                    // One column fewer than `clsSite.Columns` is accepted; for example, with 10
                    // columns, a line of 9 fields passes and a line of 8 fails.
                    bool tooFewColumns = columns.Length < clsSite.Columns - 1;
                    if (tooFewColumns)
                    {
                        errorText = StringTable.StringLookup.GetText2(15240);
                    }
                }
            }
            // Only the last error text set is shown, and since the branches are exclusive there is
            // at most one.
            bool hasError = (errorText != "");
            if (hasError)
            {
                IIS7.MessageDialog.ShowOk(title, errorText, this);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Joins the non-empty reports with the looked-up separator placed only between entries, so
        /// an all-clean list returns "" and `StartSiteTask` skips its confirmation.
        /// </summary>
        string JoinSiteDescriptions(List<clsSite> sites)
        {
            string result = "";
            foreach (clsSite site in sites)
            {
                string description = DescribeSite(site);
                if (description != "")
                {
                    if (result != "") result += StringTable.StringLookup.GetText2(3598);
                    result += description;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns "" when the site's physical path passes every check. Messages are appended
        /// rather than returned early, so one site can contribute more than one message.
        /// </summary>
        string DescribeSite(clsSite site)
        {
            string description = "";
            string path = ((string)GetSitePhysicalPath(site)).Trim();
            bool isEmpty = path == "";
            if (isEmpty)
            {
                description += "导入的信息:“" + site.Name + "”，“" + GetSitePhysicalPath(site) + StringTable.StringLookup.GetText2(15280);
            }
            // Environment variables are expanded before the root check, so the existence test sees
            // the expanded path.
            bool hasVariables = path.StartsWith(StringTable.StringLookup.GetText2(15292));
            if (hasVariables)
            {
                path = Environment.ExpandEnvironmentVariables(path);
            }
            try
            {
                string root = Path.GetPathRoot(path);
                // The root must both exist on this machine and contain the looked-up text; failing
                // either adds a message.
                bool isInvalid = !Directory.Exists(root) || !root.Contains(StringTable.StringLookup.GetText2(3592));
                if (isInvalid)
                {
                    description += "导入的信息:“" + site.Name + "”，“" + GetSitePhysicalPath(site) + StringTable.StringLookup.GetText2(15298);
                }
            }
            catch (Exception ex)
            {
                description += "导入的信息:“" + site.Name + "”，“" + GetSitePhysicalPath(site) + "”解析错误，原因：" + ex.Message + StringTable.StringLookup.GetText2(15310);
            }
            return description;
        }
        void StartSiteTask()
        {
            Form02_Add.SiteBatch batch = new Form02_Add.SiteBatch();
            batch.Owner = this;
            // `Total` starts as the current site count and grows by the parsed count below, so the
            // limit check covers existing plus new sites.
            batch.Total = GetCurrentWebCount(Form00_Main.Instance);
            bool notInstalled = !CheckIisInstalled(this);
            // Returning here leaves the box untouched; nothing has been parsed yet.
            if (notInstalled) return;

            batch.Sites = ParseSitesFromText();
            bool noSites = batch.Sites.Count < 1;
            if (noSites)
            {
                IIS7.MessageDialog.ShowOk("操作取消原因：", StringTable.StringLookup.GetText2(15316), null);
                return;
            }
            batch.Total = batch.Total + batch.Sites.Count;

            bool overLimit = CheckPowerOut(batch.Total);
            if (overLimit) return;

            string problems = JoinSiteDescriptions(batch.Sites);
            bool hasProblems = problems != "";
            if (hasProblems)
            {
                // Answering No cancels the batch; Yes proceeds even with the listed path problems.
                bool cancelled = IIS7.MessageDialog.ShowYesNo("操作取消原因：", StringTable.StringLookup.GetText2(15344) + problems, this) == DialogResult.No;
                if (cancelled) return;
            }
            // `CreateSites` runs off the UI thread, so the form stays responsive while sites are
            // created.
            Thread worker = new Thread(batch.CreateSites);
            worker.Start();
        }
        /// <summary>
        /// Returns true when `Tn` exceeds an allowed count, after showing a notice through
        /// `Invoke`. An unlicensed install is capped at `TrialSiteCount` (for example, with 5
        /// allowed, `Tn` = 6 is refused). Any account level other than 6 is capped at
        /// `MaxSiteCount`.
        /// </summary>
        public bool CheckPowerOut(int Tn)
        {
            bool limitsDisabled = !AppLimits.AccountStore.LimitEnabled;
            if (limitsDisabled)
            {
                return false;
            }
            bool overAuthorized = !IsLicenseValid() && Tn > AppLimits.AccountStore.TrialSiteCount;
            if (overAuthorized)
            {
                this.Invoke(new MethodInvoker(DelegateCache.Default.ShowFirstNotice));
                return true;
            }
            bool overLimit = AppLimits.AccountStore.AccountLevel != 6 && Tn > AppLimits.AccountStore.MaxSiteCount;
            if (overLimit)
            {
                this.Invoke(new MethodInvoker(DelegateCache.Default.ShowSecondNotice));
                return true;
            }
            return false;
        }
        void OnImportClick(object sender, EventArgs e)
        {
            this.ImportSitesFromFile();
        }
        void ImportSitesFromFile()
        {
            string content = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "站点列表文件(*.*)|*.*";
            bool cancelled = dialog.ShowDialog() == DialogResult.Cancel;
            if (cancelled) return;
            // The file type is chosen only by a case-insensitive match of the name's ending; all
            // other files are read as plain text.
            bool isSpreadsheet = dialog.FileName.ToLower().EndsWith(StringTable.StringLookup.GetText2(15548));
            if (isSpreadsheet)
            {
                DataTable table = Spreadsheets.ExcelHelper.ReadExcelToDataTable(dialog.FileName, IIS7.clsSite.Columns);
                content = (string)GetTableText(table);
            }
            else
            {
                content = File.ReadAllText(dialog.FileName);
            }
            bool isEmpty = content.Trim() == "";
            // Empty or whitespace-only content is silently ignored.
            if (!isEmpty)
            {
                this.ShowParsedSites(content);
            }
        }
        /// <summary>
        /// Offers to clear existing text before appending. A parse error is reported, but whatever
        /// sites did parse are still appended.
        /// </summary>
        void ShowParsedSites(string text)
        {
            descriptionBox.Text = descriptionBox.Text.Replace(IgnoredText, "").Trim();
            bool hasText = descriptionBox.Text.Trim() != "";
            if (hasText)
            {
                bool clear = MessageBox.Show(StringTable.StringLookup.GetText2(15560), StringTable.StringLookup.GetText2(15586), MessageBoxButtons.YesNo) == DialogResult.Yes;
                if (clear)
                {
                    descriptionBox.Text = "";
                }
            }
            string errorText = "";
            List<IIS7.clsSite> sites = IIS7.clsSite.GetSitesFromString(text, ref errorText);
            bool hasError = errorText != "";
            if (hasError)
            {
                IIS7.MessageDialog.ShowOk("操作取消原因：", StringTable.StringLookup.GetText2(15594) + errorText, null);
            }
            // A separator is added only when text remains, so the appended block never starts with
            // a blank line.
            bool notEmpty = descriptionBox.Text.Trim() != "";
            if (notEmpty)
            {
                descriptionBox.AppendText(StringTable.StringLookup.GetText2(3598));
            }
            // One site per line, as the batch jobs read the box.
            descriptionBox.AppendText(IIS7.clsSite.GetStringFromList(sites).Replace(IIS7.clsSite.Split_Row, "\n"));
        }
        void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            bool hasIgnoredText = descriptionBox.Text.Contains(IgnoredText);
            if (hasIgnoredText)
            {
                descriptionBox.Text = descriptionBox.Text.Replace(IgnoredText, "");
            }
            // The modifier state must be exactly Control, so Ctrl+Shift+V is not intercepted;
            // `Handled` suppresses the default paste, so the raw clipboard never reaches the box.
            bool isPaste = (e.KeyCode == Keys.V) && ((ModifierKeys == Keys.Control));
            if (isPaste)
            {
                e.Handled = true;
                this.ShowParsedSites(Clipboard.GetText());
            }
        }
        void OnSelectAllMenuClick(object sender, EventArgs e)
        {
            descriptionBox.SelectAll();
        }
        /// <summary>
        /// Releases designer components only on explicit disposal; the base class always gets the
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bool hasComponents = this.components != null;
                if (hasComponents)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
