/*
 * Handles the main window's site grid: clicks and double-clicks toggle a site's check flag or open
 * the editor, and a right click sets which context-menu items are enabled from the checked sites.
 * Checked sites are gathered from visible bound rows or from LstCur, while selected sites come
 * from the grid's highlighted rows; the copy actions serialize either set through clsSite and put
 * the text on the clipboard. A launcher brings an already running process to the front or else
 * builds a path from an environment variable and starts it. CheckOperNumOver trims a caller's list
 * in place to an account-wide cap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using IIS7;

namespace WellaDor
{
    public partial class Form00_Main : FWin
    {
        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // SelectedRow is assigned before the header-row test below, so clicks on column
            // headers also update it.
            if (e.ColumnIndex < 0) return;
            SelectedRow = e.ColumnIndex;
            string name = siteGrid.Columns[e.ColumnIndex].HeaderText;
            bool isHeader = e.RowIndex < 0;
            if (isHeader) return;
            // Columns are matched by header text against lookup strings, so changing those strings
            // changes which column toggles the check and which opens the editor.
            if (name == StringTable.StringLookup.GetText2(17844))
            {
                var site = siteGrid.Rows[e.RowIndex].DataBoundItem as clsSite;
                // The flag is flipped on the bound object itself; rows whose item is not a clsSite
                // are ignored.
                if (site != null) site.Checked = !site.Checked;
            }
            if (name == StringTable.StringLookup.GetText2(17852))
            {
                EditSelectedSite();
            }
        }

        private void OnTogglePanelClick(object sender, EventArgs e)
        {
            RegStatePanel.Visible = !RegStatePanel.Visible;
        }

        private void OnLaunchToolClick(object sender, EventArgs e)
        {
            // A process that has exited counts as not running, so a fresh one is started instead
            // of focusing a dead window.
            bool isRunning = RunningProcess != null && !RunningProcess.HasExited;
            if (isRunning)
            {
                SystemInterop.NativeMethods.ShowWindow(RunningProcess.MainWindowHandle, 1);
                SystemInterop.NativeMethods.SetForegroundWindow(RunningProcess.MainWindowHandle);
                return;
            }

            string dir = Environment.GetEnvironmentVariable(StringTable.StringLookup.GetText2(17860)) + StringTable.StringLookup.GetText2(17876);
            string url = dir + StringTable.StringLookup.GetText2(17914);
            // The second file name is not checked for existence; if it is missing too, the failure
            // shows up in the catch below.
            if (!File.Exists(url)) url = dir + StringTable.StringLookup.GetText2(17942);

            try
            {
                // The returned process is kept so the next click can reuse it; a null return also
                // counts as not running on the next click.
                RunningProcess = Process.Start(url);
            }
            catch (Exception exp)
            {
                // On failure the message shows the attempted path and the exception text, and
                // RunningProcess keeps its earlier value.
                ShowMessage(StringTable.StringLookup.GetText2(17972) + url + StringTable.StringLookup.GetText2(17980) + exp.Message, StringTable.StringLookup.GetText2(306));
            }
        }

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
        }

        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is used only to skip header double-clicks; EditSelectedSite is called
            // without it.
            if (e.RowIndex < 0) return;
            EditSelectedSite();
        }

        private void OnSiteGridMouseUp(object sender, MouseEventArgs e)
        {
            bool ShowMenu = e.Button == MouseButtons.Right;
            if (ShowMenu == false) return;
            List<clsSite> Rt = GetCheckedSites();
            GridEditItem.Enabled = true;
            // Edit stays enabled for zero or one checked site and is disabled for two or more.
            if (Rt.Count > 1) GridEditItem.Enabled = false;

            SelectionState state = GetSelectionState(Rt);
            GridStartItem.Enabled = true;
            GridStopItem.Enabled = true;
            if (state == SelectionState.MostStart) GridStartItem.Enabled = false;
            if (state == SelectionState.MostStop) GridStopItem.Enabled = false;

            // This replaces the Stop setting made from the selection state, so GetAllowStopWeb
            // alone decides whether Stop is enabled.
            if (GetAllowStopWeb(GetWebSettingInstance())) GridStopItem.Enabled = true;
            else GridStopItem.Enabled = false;

            GridDeleteItem.Enabled = GetAllowDelCurrent(GetWebSettingInstance());
        }

        private SelectionState GetSelectionState(List<clsSite> Rt)
        {
            // A site is counted once for each lookup string its State contains. With no site
            // matching the first string, including an empty list, the result is MostStop, before
            // the other counts are looked at.
            int csStop = 0;
            int csStart = 0;
            int csOn = 0;
            foreach (clsSite site in Rt)
            {
                if (site.State.Contains(StringTable.StringLookup.GetText2(17136))) csStop += 1;
                if (site.State.Contains(StringTable.StringLookup.GetText2(13664))) csStart += 1;
                if (site.State.Contains(StringTable.StringLookup.GetText2(17990))) csOn += 1;
            }
            if (csStop == 0) return SelectionState.MostStop;
            else if (csStart == 0) return SelectionState.MostStart;
            else if (csOn == Rt.Count) return SelectionState.AllOn;
            else return SelectionState.MostOn;
        }

        // 获取所有选中的网站
        private List<clsSite> GetCheckedSites()
        {
            string strAllName = "";
            return CollectCheckedSites(ref strAllName);
        }

        // 获取所有选中的网站
        // 输出所有选择网站的名称
        private List<clsSite> CollectCheckedSites(ref string strAllName)
        {
            List<clsSite> Rt = new List<clsSite>();
            for (int i = 0; i < siteGrid.Rows.Count; i++)
            {
                if (siteGrid.Rows[i].Visible == false) continue;
                clsSite site = siteGrid.Rows[i].DataBoundItem as clsSite;
                if (site.Checked == false) continue;
                Rt.Add(site);
            }
            strAllName = "";
            for (int i = 0; i < Rt.Count; i++)
            {
                // A separator goes before every name except the first, and each name sits between
                // two lookup strings; sites A and B give prefix+A+suffix, separator,
                // prefix+B+suffix.
                if (strAllName != "") strAllName += StringTable.StringLookup.GetText2(14956);
                strAllName += StringTable.StringLookup.GetText2(14962) + Rt[i].Name + StringTable.StringLookup.GetText2(5350);
            }
            return Rt;
        }

        public static bool CheckOperNumOver(List<clsSite> Rt)
        {
            // Returns true only when the list was trimmed; a ModLimitOper of 100 or more, or any
            // value from 1 to 99, applies no cap.
            if (AppLimits.AccountStore.IsNeedLimitOperNum == false) return false;
            if (AppLimits.AccountStore.ModLimitOper >= 100) return false;
            if (AppLimits.AccountStore.ModLimitOper == 0 && Rt.Count > AppLimits.AccountStore.MaxNumLimitOper)
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), string.Format(StringTable.StringLookup.GetText2(17998), AppLimits.AccountStore.MaxNumLimitOper), null);
                while (Rt.Count > AppLimits.AccountStore.MaxNumLimitOper)
                {
                    // Removing at index Max repeatedly keeps the first Max sites. With Max 3 and 5
                    // sites, index 3 is removed twice, leaving sites 0 to 2 in the caller's list.
                    Rt.Remove(Rt[AppLimits.AccountStore.MaxNumLimitOper]);
                }
                return true;
            }
            return false;
        }

        private List<clsSite> GetSelectedSites()
        {
            List<clsSite> all = new List<clsSite>();
            for (int i = 0; i < siteGrid.SelectedRows.Count; i++)
            {
                // Rows whose bound item is not a clsSite add a null entry here.
                clsSite site = siteGrid.SelectedRows[i].DataBoundItem as clsSite;
                all.Add(site);
            }
            return all;
        }

        private void OnCopyCheckedClick(object sender, EventArgs e)
        {
            CopyCheckedSites();
        }

        private void CopyCheckedSites()
        {
            // Checks are read from LstCur rather than from grid rows, so row visibility plays no
            // part here.
            if (LstCur.Count < 1) return;
            EndGridEdit(siteGrid);

            var all = new List<clsSite>();
            foreach (clsSite site in LstCur)
            {
                if (site.Checked == false) continue;
                if (site == null) continue;
                all.Add(site);
            }

            if (all.Count < 1)
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), StringTable.StringLookup.GetText2(18200), this);
                return;
            }

            // An empty string from serialization means nothing is placed on the clipboard.
            string text = clsSite.GetStringFromList(all);
            if (text != "") CopyToClipboard(text);
        }

        private void OnCopySelectedClick(object sender, EventArgs e)
        {
            CopySelectedSites();
        }

        private void CopySelectedSites()
        {
            EndGridEdit(siteGrid);
            var all = new List<clsSite>();
            foreach (DataGridViewRow dr in siteGrid.SelectedRows)
            {
                clsSite site = dr.DataBoundItem as clsSite;
                if (site == null) continue;
                all.Add(site);
            }

            var text = clsSite.GetStringFromList(all);
            if (text == "") return;
            CopyToClipboard(text);
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            // Apply only rebuilds the grid through RefreshSiteGrid.
            RefreshSiteGrid();
        }

        private void OnSiteGridMouseDown(object sender, MouseEventArgs e)
        {
        }

        private void OnPanelResized(object sender, EventArgs e)
        {
        }
    }
}
