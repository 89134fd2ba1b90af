/*
 * Handles the main form's events: account sign-in and sign-out with statistics reports, filtering
 * the site list by the combo text, opening the secondary dialogs, exit and background start-up.
 * Filtering keeps two lists. LstCur holds the sites shown and SiteBuffer holds those filtered out;
 * RefreshSiteGrid moves sites between them, and TransferSitesToList moves every buffered site
 * back. After each filter pass the grid's columns are set up, its rows coloured and the grid bound
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Web.Administration;
using System.Web.Script.Serialization;
using ICSharpCode.SharpZipLib.Zip;

using IIS7;

namespace WellaDor
{
    public partial class Form00_Main : FWin
    {
        #region Send Data
        /// <summary>
        /// An authorized user with the account store enabled is signed out: the helper service
        /// stops and a Logout report is sent with the session length and the site count. Otherwise
        /// sign-in goes through NotifyHelper, and a Login report is sent only if authorization then
        /// succeeds.
        /// </summary>
        private void OnAccountButtonClick(object sender, EventArgs e)
        {
            if (CheckAuthorization() && !AppLimits.AccountStore.IsDisabled)
            {
                StopHelperService();
                // The elapsed time is added to the report with TimeSpan.ToString, so 90 minutes
                // appears as "01:30:00".
                TimeSpan ts = GetTimeDifference(GetNow(), GetStartTime());
                IIS7.Send_Statistics.SendData(StringTable.StringLookup.GetText2(18362) + ts.ToString(), IIS7.StatisticsType.Logout, IIS7.AppGlobals.Product_ID, LstCur.Count, true, true);
            }
            else
            {
                // IsSigningIn is set around NotifyHelper and cleared afterwards, so the flag covers
                // only that call.
                IsSigningIn = true;
                ButtonAccount.TextString = StringTable.StringLookup.GetText2(18384);
                NotifyHelper(this);
                IsSigningIn = false;
                // Authorization is checked again after NotifyHelper, so the button text and the
                // Login report follow the state after the attempt.
                if (CheckAuthorization())
                {
                    string osVersion = (string)GetOsVersionString(GetOsVersion());
                    IIS7.Send_Statistics.SendData(StringTable.StringLookup.GetText2(18394) + osVersion, IIS7.StatisticsType.Login, IIS7.AppGlobals.Product_ID, LstCur.Count, true, true);
                    SetButtonText(ButtonAccount, StringTable.StringLookup.GetText2(18408));
                }
                else
                {
                    ButtonAccount.TextString = StringTable.StringLookup.GetText2(18416);
                }
            }

        }
        #endregion

        #region timer
        private void OnExportButtonClick(object sender, EventArgs e)
        {
            ExportSites();
        }
        #endregion
        #region lst Change
        private void OnAddSitesClick(object sender, EventArgs e)
        {
            ShowAddForm();
        }
        #endregion
        #region set
        private void OnSelectButtonClick(object sender, EventArgs e)
        {
            InvertSiteSelection();
            ColorizeSiteRows();
        }
        #endregion
        #region errorSet
        private void OnSelectButtonDoubleClick(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited before CheckAllSites sets every site, so
            // that pending value does not remain afterwards.
            siteGrid.EndEdit();
            CheckAllSites();
            ColorizeSiteRows();
        }
        #endregion
        #region ip/domain
        private void OnEmptyClickA(object sender, EventArgs e)
        {
        }
        #endregion
        #region settings
        private void LoadConfigSettings(object sender, EventArgs e)
        {
            IsHelperReady();
        }
        #endregion
        #region yesde

        private void OnDomainBoxChanged(object sender, EventArgs e)
        {
            // The combo text is added to the combo's items only once, because the Contains check
            // stops duplicates; the filter is then applied.
            CurrentFilter = "";
            if (!SiteCombo.Items.Contains(SiteCombo.Text))
            {
                SiteCombo.Items.Add(SiteCombo.Text);
            }
            RefreshSiteGrid();
        }

        private void OnDomainBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Clearing the text moves every buffered site back into LstCur. RefreshSiteGrid is not
            // called here, because it returns early on empty text.
            if (SiteCombo.Text == "")
            {
                TransferSitesToList();
                ColorizeSiteRows();
            }
            if (e.KeyCode == Keys.Return)
            {
                CurrentFilter = "";
                if (!SiteCombo.Items.Contains(SiteCombo.Text))
                {
                    SiteCombo.Items.Add(SiteCombo.Text);
                }
                RefreshSiteGrid();
            }
        }
        /// <summary>
        /// 全显示
        /// </summary>
        void TransferSitesToList()
        {
            // Sites are taken from the front, so they keep their order and are added after the
            // sites already in LstCur.
            while (SiteBuffer.Count > 0)
            {
                var tm = SiteBuffer[0];
                SiteBuffer.Remove(tm);
                LstCur.Add(tm);
            }
        }
        private void RefreshSiteGrid()
        {
            siteGrid.Focus();
            string filter = SiteCombo.Text;
            if (filter == "")
                return;
            // The grid is unbound while the lists change; RebindSiteGrid binds it again at the
            // end.
            siteGrid.DataSource = null;
            siteGrid.ClearSelection();
            // Both counts are taken before either loop. The second loop therefore scans only sites
            // that were buffered before this call, and a site moved out by the first loop is not
            // checked again. With 3 shown and 2 buffered sites, j is 2 and j2 is 1.
            int j2 = SiteBuffer.Count - 1;
            int j = LstCur.Count - 1;

            // The loop runs backwards, so removing the item at i shifts only items that have
            // already been visited.
            for (int i = j; i >= 0; i--)
            {
                try
                {
                    var site = LstCur[i];
                    if (site == null)
                    {
                        continue;
                    }
                    // string.Contains is case-sensitive. If Name, Domain or SitePath is null, the
                    // exception is swallowed by the empty catch and the site stays in its list.
                    if (site.Name.Contains(filter)
                     || site.Domain.Contains(filter)
                     || site.SitePath.Contains(filter))
                    {
                        site.IsFind = true;
                    }
                    else
                    {
                        LstCur.Remove(site);
                        SiteBuffer.Add(site);
                    }

                }
                catch
                { }

            }
            // Matching buffered sites go back to the end of LstCur and are marked found; sites
            // that don't match are marked not found.
            for (int i = j2; i >= 0; i--)
            {
                try
                {
                    var tm = SiteBuffer[i];
                    if (tm == null)
                    {
                        continue;
                    }
                    if (tm.Name.Contains(filter)
                 || tm.Domain.Contains(filter)
                 || tm.SitePath.Contains(filter))
                    {
                        tm.IsFind = true;
                        SiteBuffer.Remove(tm);
                        LstCur.Add(tm);
                    }
                    else
                    {
                        tm.IsFind = false;
                    }


                }
                catch
                { }
            }

            ConfigureColumns();
            ColorizeSiteRows();
            RebindSiteGrid();
        }
        #endregion
        #region //Close
        private void OnExitButtonClick(object sender, EventArgs e)
        {
            // enClose is set first, so it is already true while ForExit and CloseForm run.
            enClose = true;
            ForExit(null);
            CloseForm(this);
        }
        #endregion
        #region Form

        private void OnFilterButtonMouseClick(object sender, EventArgs e)
        {

        }

        private void OnSiteGridLoad(object sender, EventArgs e)
        {
        }

        private void OnStatusButtonClick(object sender, EventArgs e)
        {



        }

        private void OnImportClick(object sender, EventArgs e)
        {
            OpenFileDialog pOpenFile = new OpenFileDialog();
            pOpenFile.Filter = StringTable.StringLookup.GetText2(18332);
            if (pOpenFile.ShowDialog() == DialogResult.Cancel)
                return;
        }

        private void UpdateUiOnMainThread()
        {

            // Invoke runs RefreshRegState on the form's UI thread and blocks the caller until it
            // finishes. This lets the store's UiCallback be raised from any thread.
            Invoke(new MethodInvoker(RefreshRegState));

        }
        #endregion
        #region SetLst (Event)
        private void OnSettingClick(object sender, EventArgs e)
        {
            // Each dialog is created fresh and shown with this form as its owner.
            ShowFormDialogOwned(new Form04_setting(), this);
        }
        private void OnErrorRepairClick(object sender, EventArgs e)
        {
            ShowFormDialogOwned(new Form10_ErrRepair(), this);
        }
        private void OnTimerActionClick(object sender, EventArgs e)
        {
            ShowFormDialogOwned(new Form08_TimerAction(), this);
        }
        private void OnOtherActionClick(object sender, EventArgs e)
        {
            ShowFormDialogOwned(new Form08_OhterAction(), this);
        }
        private void OnWriteLogClick(object sender, EventArgs e)
        {
            ShowMessageOnly(StringTable.StringLookup.GetText2(18522));
        }
        #region 定义辅助
        private void OnLogUserNameClick(object sender, EventArgs e)
        {

            ShowMessageOnly(Environment.UserName);

        }
        #endregion
        #endregion

        private void OnGridClick(object sender, EventArgs e)
        {

        }

        private void OnSiteGridMouseDown2(object sender, MouseEventArgs e)
        {
            // A double click also clears CurrentFilter; every mouse down applies the combo text
            // again.
            if (e.Clicks > 1)
            {
                CurrentFilter = "";
            }
            RefreshSiteGrid();
        }

        private void StartBackgroundWork()
        {
            // The callback is registered before the helper service starts, so it is in place by
            // the time the service runs.
            AppLimits.AccountStore.Initialize();
            ForwardToHelper(new AppLimits.AccountStore.UiCallback(UpdateUiOnMainThread));
            StartHelperService();
        }
    }
}
