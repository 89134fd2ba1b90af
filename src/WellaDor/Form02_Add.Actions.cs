/*
 * Drives the site dialog's actions: adding one site from the form fields, saving edits to an
 * existing site, and handling a multi-site list typed or pasted into the description box, one site
 * per line. FillSiteFromForm copies the fields into a clsSite and is shared by the save path and
 * the single-add path. The list text goes through ParseSitesFromText, then a count-limit check and
 * a confirmation, before a DeleteSitesJob runs on a new thread. ReportProgress pushes progress
 * snapshots onto the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IIS7;
using System.IO;
using System.Threading;

namespace WellaDor
{
    public partial class Form02_Add : FWin
    {
        /// <summary>
        /// The checkboxes become fixed strings: "是"/"否" for 32-bit and "enable"/"disable" for ASP
        /// parent paths. The hosts text passes through ConvertBindDomain before it is set.
        /// </summary>
        void FillSiteFromForm(clsSite info)
        {
            info.Name = nameTextBox.Text;
            info.PhyPath = pathTextBox.Text;
            info.Redirect301 = redirectTextBox.Text;
            SetSiteDomain(info, ConvertBindDomain(hostsTextBox.Text));
            if (enable32BitCheckBox.Checked) SetSiteEn32Bit(info, "是"); else SetSiteEn32Bit(info, "否");
            if (aspParentPathCheckBox.Checked) info.AspParentPath = "enable"; else info.AspParentPath = "disable";
        }
        /// <summary>
        /// Splits on each single character of LineSeparator rather than on the whole string, and
        /// drops empty pieces. If LineSeparator held \r and \n, "a\r\n\r\nb" would give [a, b].
        /// </summary>
        List<string> SplitSeparated(string vh)
        {
            List<string> LS = new List<string>();
            string[] arr = vh.Split(LineSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in arr) LS.Add(s);
            return LS;
        }
        /// <summary>
        /// Invoke is synchronous, so the caller waits until RunProgressLoop has run on the UI
        /// thread. A disposed or disposing form skips the call, and any exception from Invoke, such
        /// as one from the form closing in between, is swallowed.
        /// </summary>
        void ReportProgress(int value, int max, string InfoDesc = "")
        {
            ProgressState state = new ProgressState();
            state.Form = this;
            state.TargetValue = max;
            state.CurrentValue = value;
            state.StatusPrefix = InfoDesc;
            if (this.IsDisposed || this.Disposing) return;
            try
            {
                Invoke(new MethodInvoker(state.RunProgressLoop));
            }
            catch { }
        }
        List<clsSite> ParseSitesFromText()
        {
            string text = descriptionBox.Text.Trim();
            // IgnoredText is removed everywhere before splitting on \n. The split drops empty
            // lines, and the Trim check below drops whitespace-only lines such as a lone \r.
            string[] lines = text.Replace(IgnoredText, "").Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            bool hasHead = false;
            List<clsSite> sites = new List<clsSite>();
            // Empty or whitespace-only input gives an empty list, which OnDeleteSitesClick reports to
            // the user.
            if (lines.Length < 1) return sites;
            if (lines[0].StartsWith("站点") || text.StartsWith("SiteName") || text.StartsWith("MState") || text.StartsWith("MPower") || text.StartsWith(StringTable.StringLookup.GetText2(14836)))
                hasHead = true;
            for (int i = 0; i < lines.Length; i++)
            {
                if (i == 0 && hasHead) continue;
                if (lines[i].Trim() == "") continue;
                // Each remaining trimmed line is parsed by the clsSite constructor, with no
                // de-duplication.
                clsSite site = new clsSite(lines[i].Trim());

                sites.Add(site);
            }
            return sites;
        }
        /// <summary>
        /// If IsSiteRight rejects the site, the dialog stays open. Otherwise IsConfirmed is set
        /// before Close so that a reader of that flag can tell a save from a cancel. An exception
        /// also leaves the dialog open.
        /// </summary>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            if (Modfys == null) return;
            try
            {
                FillSiteFromForm(Modfys);
                bool failed = !IsSiteRight(Modfys);
                if (failed)
                {
                    MessageDialog.ShowOk("提  醒", "运行完毕！", this);
                    return;
                }
                IsConfirmed = true;
                Close();
            }
            catch { }

        }
        private void OnPasteMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Errors from reading the clipboard or from parsing its text are ignored.
                ShowParsedSites(Clipboard.GetText());
            }
            catch { }
        }
        private void OnCopyMenuClick(object sender, EventArgs e)
        {
            // Focus is moved first because SendKeys types into whichever control has focus.
            this.Focus();
            descriptionBox.Focus();
            try
            {
                SendKeys.Send(StringTable.StringLookup.GetText2(14912));
            }
            catch { }
        }

        private void OnInputKeyUp(object sender, KeyEventArgs e)
        {

        }
        private void OnDeleteSitesClick(object sender, EventArgs e)
        {
            if (ownerForm == null) return;
            List<clsSite> cfg = ParseSitesFromText();
            if (cfg.Count < 1)
            {
                MessageDialog.ShowOk("提  醒", StringTable.StringLookup.GetText2(14920), this);
                return;
            }
            string names = "";
            foreach (clsSite info in cfg)
            {
                if (names != "") names += StringTable.StringLookup.GetText2(14956);
                names += StringTable.StringLookup.GetText2(14962) + info.Name + StringTable.StringLookup.GetText2(5350);
            }
            // Over-limit requests return here, before the user is asked to confirm.
            if (Form00_Main.CheckOperNumOver(cfg))
                return;
            if (MessageDialog.ShowYesNo("提  醒", "警告！将会修改您选定的站点信息，修改将导致原站点被覆盖，是否要继续？\n\n" + names + StringTable.StringLookup.GetText2(14992), this) == DialogResult.No)
                return;
            StartDeleteThread(cfg);
        }
        /// <summary>
        /// The IIS check runs after the job is built but before progress is reset. On failure, no
        /// progress is shown and no thread starts. Index starts at the site count, and progress is
        /// reset to 0 of that count.
        /// </summary>
        void StartDeleteThread(List<clsSite> sites)
        {
            DeleteSitesJob job = new DeleteSitesJob();
            job.Owner = this;
            job.Sites = sites;
            if (!IIS7.IISHelper.CheckIIS(this))
                return;
            job.Log = "";
            job.Index = job.Sites.Count;
            ReportProgress(0, job.Index, "");
            // A new Thread is a foreground thread by default, so the job keeps the process alive
            // until it finishes.
            Thread th = new Thread(new ThreadStart(job.Run));
            th.Start();
        }

        private void OnClearInputClick(object sender, EventArgs e)
        {
            descriptionBox.Clear();
        }

        private void OnRunAddCommand(object sender, EventArgs e)
        {
            AddSingleSite();
        }

        void AddSingleSite()
        {
            if (!CheckIisInstalled(this))
                return;
            string ErrStr = NameError(nameTextBox.Text);
            if (ErrStr != "")
            {
                nameTextBox.Focus();
            }
            if (pathTextBox.Text.Trim() == "")
            {
                nameTextBox.Focus();
                if (ErrStr != "") ErrStr += "\n";
                ErrStr += "物理目录不能为空！\n";
            }
            if (ErrStr != "")
            {
                MessageDialog.ShowOk("提醒", ErrStr, this);
                return;
            }
            string dir = pathTextBox.Text;
            try
            {
                // GetFullPath resolves a relative path against the current directory and throws on
                // an invalid path. The normalized path is written back to the box.
                dir = Path.GetFullPath(dir);
                pathTextBox.Text = dir;
            }
            catch (Exception)
            {
                MessageDialog.ShowOk("提  醒", StringTable.StringLookup.GetText2(15064), this);
                pathTextBox.Focus();
                return;
            }
            // A missing directory prompts only when the web setting does not call for creating it.
            // No cancels the add, and Yes continues with the missing path.
            if (!Directory.Exists(dir) && !GetCreateDirFlag(GetWebSettingInstance()))
            {
                if (MessageDialog.ShowYesNo("提  醒", "物理路径不存在，请您自行创建，否则无法正常访问网站。", this) == DialogResult.No)
                    return;
            }
            // The limit is checked against the current site count plus the one being added.
            if (CheckPowerOut(GetCurrentWebCount(Form00_Main.Instance) + 1))
                return;
            clsSite info = new clsSite();
            FillSiteFromForm(info);
            ResetIis(ownerForm);
            // An empty string means success. Any other text is shown as the error, and the add
            // ends there.
            string res = (string)AddSiteToMain(ownerForm, info);
            if (res != "")
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(15124), res ?? "", this);
                return;
            }
            else
                MessageDialog.ShowOk("提示", "操作成功！", this);
            // The site is added at this point. Only starting it is skipped when the W3SVC service
            // is not running.
            if (!IIS7.IISHelper.IsRunW3SVC())
            {
                MessageDialog.ShowOk("提示", StringTable.StringLookup.GetText2(15196), this);
                return;
            }
            // Starts the new site and reports any non-empty result as a failure.
            res = ownerForm.DoRunSite(info);
            if (res != "")
                MessageDialog.ShowOk("提示", "操作失败，错误信息如下：\n" + res, this);
        }

        private void OnCreateSitesClick(object sender, EventArgs e)
        {
            // StartSiteTask runs only when ValidateInput accepts the input.
            if (!ValidateInput())
                return;
            StartSiteTask();
        }
    }
}
