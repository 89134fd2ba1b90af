/*
 * Acts on the sites checked in the grid: it exports them to a file, deletes them on a worker
 * thread after confirmation, and starts them through the IIS helper. Each action calls
 * siteGrid.EndEdit first, so a checkbox still being edited counts as checked. Export and delete
 * check the site-count limits before they do any work. Export picks the spreadsheet writer or the
 * text writer from the chosen file's extension. Deletion passes a DeleteJob to a new thread after
 * disabling the form's controls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using IIS7;
using Spreadsheets;


namespace WellaDor
{
    public partial class Form00_Main : FWin 
    {
        private void OnExportClicked(object sender, EventArgs e)
        {
            ExportSites();
        }

        private void ExportSites()
        {
            // Commits a pending cell edit so that a just-toggled checkbox is seen by
            // GetCheckedSites.
            siteGrid.EndEdit();
            List<clsSite> chksites = GetCheckedSites();
            // Returns without a message when the limit check reports an over-count.
            if (CheckOperNumOver(chksites)) return;

            if (chksites.Count < 1)
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(2394), (string)GetResourceString4(17302), this);
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            // When FormatDate does not return a string, the suggested file name falls back to
            // empty.
            sfd.FileName = FormatDate(DateTime.Now) as string ?? "";
            sfd.Filter = (string)GetResourceString4(17326);

            if (sfd.ShowDialog() == DialogResult.Cancel) return;

            try
            {
                string fileName = sfd.FileName;
                // The comparison uses the lowercased name, so an upper-case extension still
                // selects the spreadsheet export. Any other extension gets the text output.
                if (fileName.ToLower().EndsWith(StringTable.StringLookup.GetText2(15548))) ExportSitesTable(fileName);
                else WriteIIS7File(fileName);
                MessageDialog.ShowOk((string)GetResourceString4(17406), (string)GetResourceString4(17414) + fileName, this);
            }
            catch (Exception ex)
            {
                // Any exception from either writer or from saving is caught here and shown with
                // its message. Nothing is rethrown.
                MessageDialog.ShowOk((string)GetResourceString4(17468), (string)GetResourceString4(17476) + ex.Message, this);
            }
        }

        private void WriteIIS7File(string fileName)
        {
            // Reads the checked sites again rather than taking the list from ExportSites, so it
            // uses whatever is checked at call time.
            AppGlobals.SaveFile(fileName, clsSite.ToOutPutText(GetCheckedSites()), null);
        }

        private void ExportSitesTable(string fileName)
        {
            List<clsSite> ls = GetCheckedSites();
            DataTable dt = clsSite.ToTable(ls);
            // The DataTable built from the sites is handed to the Excel writer with the target
            // path.
            ExcelHelper.WriteDataTableToExcel(dt, fileName, true);
        }

        private void OnEmptyClicked(object sender, EventArgs e)
        {
        }

        private void OnPropertiesClicked(object sender, EventArgs e)
        {
            EditSelectedSite();
        }

        private void DeleteCheckedSites()
        {
            // Stops without changes when the IIS check fails. That method is given this form.
            if (!CheckIisInstalled(this)) return;

            ResetIIS();
            siteGrid.EndEdit();

            // Deletion is refused with a message when the web setting does not allow it.
            if (!GetAllowDelCurrent(GetWebSettingInstance()))
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), (string)GetResourceString4(17506), null);
                return;
            }

            string names = "";
            // Fills names through the ref parameter while it collects the sites, so names already
            // holds the site list before the count suffix is added.
            List<clsSite> sites = CollectCheckedSites(ref names);
            if (CheckPowerOut(sites.Count)) return;

            if (sites.Count < 1)
            {
                MessageDialog.ShowOk((string)GetResourceString4(306), (string)GetResourceString4(17622), null);
                return;
            }

            // Two or more sites get a suffix that includes the count, for example 3. A single site
            // gets a different fixed suffix.
            if (sites.Count > 1)
                names = names + (string)GetResourceString4(17666) + sites.Count.ToString() + StringTable.StringLookup.GetText2(17672);
            else
                names = names + StringTable.StringLookup.GetText2(15258);

            // Answering No leaves everything untouched. Only Yes starts the worker.
            if (MessageDialog.ShowYesNo(StringTable.StringLookup.GetText2(306), (string)GetResourceString4(14968) + names + StringTable.StringLookup.GetText2(14992), this) == DialogResult.No)
                return;

            StartDeleteThread(sites);
        }

        public void ResetIIS()
        {
            iisHelper.ReSet();
        }

        private void StartDeleteThread(List<clsSite> sites)
        {
            DeleteJob state = new DeleteJob();
            state.OwnerForm = this;
            state.Sites = sites;
            state.FilterText = "";
            state.ReportText = "";
            state.ErrorCount = 0;
            // Remaining starts equal to SiteCount, so the job can count down as each site is
            // handled.
            state.SiteCount = state.Sites.Count;
            state.Remaining = state.SiteCount;
            IISHelper.Instance.ReSet();
            PostToUiThread(state.SiteCount, 0, StringTable.StringLookup.GetText2(17682));
            // Passing false disables the form's controls through the UI thread before the worker
            // starts.
            SetBusyState(false);
            state.Watch = new Stopwatch();

            // Integer division runs before the conversion to double. For example, 350,000,000
            // bytes / 1024 / 1024 gives 333, which is above 300 and triggers another reset.
            double privateMemory = Process.GetCurrentProcess().PrivateMemorySize / 1024 / 1024;
            if (privateMemory > 300) iisHelper.ReSet();

            Thread worker = new Thread(new ThreadStart(state.Run));
            worker.Start();
        }

        public bool CheckPowerOut(int Tn)
        {
            if (!AppLimits.AccountStore.LimitEnabled) return false;

            // Unauthorised use is limited to TrialSiteCount. Authorised use is checked next
            // against MaxSiteCount, except for account level 6.
            if (!CheckAuthorization() && Tn > AppLimits.AccountStore.TrialSiteCount)
            {
                this.Invoke(new MethodInvoker(StartupNotifier.Instance.ShowFirstLimit));
                return true;
            }

            if (AppLimits.AccountStore.AccountLevel != 6 && Tn > AppLimits.AccountStore.MaxSiteCount)
            {
                InvokeOnControl(this, new MethodInvoker(StartupNotifier.Instance.ShowSecondLimit));
                return true;
            }

            return false;
        }

        private void SetBusyState(bool enabled)
        {
            ControlEnabler enabler = new ControlEnabler();
            enabler.Owner = this;
            enabler.IsActive = enabled;
            // The enabler carries the owner and the flag, and ApplyEnabledState runs on the
            // control's thread.
            InvokeOnControl(this, new MethodInvoker(enabler.ApplyEnabledState));
        }

        private void OnAddClicked(object sender, EventArgs e)
        {
            ShowAddForm();
        }

        private void OnReloadClicked(object sender, EventArgs e)
        {
            ShowAddForm();
        }

        private void OnRunSitesClicked(object sender, EventArgs e)
        {
            if (!IsW3svcRunning())
            {
                MessageDialog.ShowOk((string)GetResourceString4(306), StringTable.StringLookup.GetText2(17698), this);
                return;
            }

            string errors = "";
            siteGrid.EndEdit();

            foreach (DataGridViewRow dr in siteGrid.Rows)
            {
                clsSite site = dr.DataBoundItem as clsSite;
                // Rows whose bound item is not checked are skipped.
                if (!IsSiteChecked(site)) continue;

                string tmp = "";
                // true is passed to RunStop. On success the site's displayed state is updated. Any
                // text RunStop returns in tmp is appended with the site's description, even when
                // the call succeeded.
                if (iisHelper.RunStop((string)GetSiteName(site), true, ref tmp))
                    SetSiteState(site, StringTable.StringLookup.GetText2(17136));

                if (tmp != "")
                    errors = errors + tmp + (string)GetResourceString4(17730) + (string)SiteToString(site) + (string)GetResourceString4(3598);
            }

            // All collected errors are shown in one dialog after the loop, not one per site.
            if (errors != "")
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), StringTable.StringLookup.GetText2(17750) + errors, this);
        }

        private void OnFormIdle()
        {
        }
    }
}
