/*
 * Menu and grid handlers of the main form that act on the sites listed in siteGrid. The URL and
 * folder actions work on checked sites and fall back to the selected grid rows when none are
 * checked. Check state is set through SetSiteChecked, read through IsSiteChecked and shown by
 * ColorizeSiteRows, which repaints every row's back color, so handlers that change the list or the
 * checks call it afterwards. Filter handlers rebuild the list from SiteBuffer or the SiteCombo
 * text and then refresh the summary.
 */
using IIS7;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.Administration;

namespace WellaDor
{
    public partial class Form00_Main : FWin
    {
        /// <summary>
        /// Each domain entry from DomainUrl is split on ':' into host, port and an optional third
        /// field. With "a.test:80:8443", it first launches the prefix plus "8443", then the prefix
        /// plus "a.test", the separator resource and "80". An entry without ':' throws on dm[1] and
        /// is skipped by the catch, while the remaining entries still open.
        /// </summary>
        private void OpenSiteUrls(object e, EventArgs f)
        {
            // Checked sites take priority, and the grid selection is used only when no site is
            // checked.
            List<clsSite> sites = GetCheckedSites();
            if (sites.Count < 1)
            {
                sites = GetSelectedSites();
            }
            foreach (clsSite iSite in sites)
            {
                List<string> ss = iSite.DomainUrl();
                foreach (string s in ss)
                {
                    try
                    {
                        string[] dm = s.Split(new char[] { ':' });
                        string url = (string)GetResourceString4(18222) + dm[0].Trim();
                        bool isHttpsPort = false;
                        if (dm.Length > 2)
                        {
                            isHttpsPort = dm[2].Trim() != "";
                        }
                        if (isHttpsPort)
                        {
                            StartProcess((string)GetResourceString4(18222) + dm[2].Trim());
                        }
                        // When the host equals this resource value, the whole prefix-plus-host
                        // base is replaced by another resource string, and the port is still
                        // appended.
                        if (dm[0].Trim() == (string)GetResourceString4(13620))
                        {
                            url = (string)GetResourceString4(18240);
                        }
                        url = url + (string)GetResourceString4(3592) + dm[1].Trim();
                        StartProcess(url);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// The site's physical path has a resource token swapped for the value of an environment
        /// variable named by another resource string, and the result is opened. A failure for one
        /// site is swallowed, so the other sites are still opened.
        /// </summary>
        private void OpenSiteFolders(object e, EventArgs f)
        {
            List<clsSite> sites = GetCheckedSites();
            if (sites.Count < 1)
            {
                sites = GetSelectedSites();
            }
            foreach (clsSite iSite in sites)
            {
                try
                {
                    string text = (string)GetSitePhysicalPath(iSite);
                    if (text.Contains((string)GetResourceString4(18276)))
                    {
                        text = text.Replace((string)GetResourceString4(18276), Environment.GetEnvironmentVariable((string)GetResourceString4(18306)));
                    }
                    StartProcess(text);
                }
                catch { }
            }
        }
        /// <summary>
        /// Clears the search box and ends any cell edit in siteGrid before RefresCurrentWeb reloads
        /// the view.
        /// </summary>
        private void RefreshSiteView(object e, EventArgs f)
        {
            SearchTextBox.Text = "";
            EndGridEdit(siteGrid);
            RefresCurrentWeb();
        }
        private void OpenHomePage(object e, EventArgs f)
        {
            StartProcess(GetHomeUrl());
        }
        /// <summary>
        /// Runs only while Shift alone, or a Control state reported by GetModifierKeys, is held,
        /// and then checks the site bound to every selected row. Rows whose bound item is not a
        /// clsSite are skipped.
        /// </summary>
        private void HandleRowSelection(object e, EventArgs f)
        {
            bool modifierHeld = Control.ModifierKeys == Keys.Shift;
            if (GetModifierKeys() == Keys.Control)
            {
                modifierHeld = true;
            }
            if (!modifierHeld)
            {
                return;
            }
            List<clsSite> list = new List<clsSite>();
            IEnumerator enumerator = siteGrid.SelectedRows.GetEnumerator();
            try
            {
                while (MoveNextEnumerator(enumerator))
                {
                    DataGridViewRow row = (DataGridViewRow)GetEnumeratorCurrent(enumerator);
                    clsSite item = GetRowDataItem(row) as clsSite;
                    if (!(item == null))
                    {
                        list.Add(item);
                        SetSiteChecked(item, true);
                    }
                }
            }
            finally
            {
                // Disposes the enumerator even if a cast or a check call throws partway through
                // the loop.
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        private void OnGridCellClick(object e, DataGridViewCellEventArgs f)
        {
            // Stores the clicked row index before recoloring; for a header click this is -1.
            SelectedRow = f.RowIndex;
            ColorizeSiteRows();
        }
        private void OnGridCellMouseUp(object e, DataGridViewCellMouseEventArgs f)
        {
        }
        private void OnInvertClicked(object e, EventArgs f)
        {
            InvertSiteSelection();
        }

        private void OnCheckAllClicked(object e, EventArgs f)
        {
            CheckAllSites();
        }
        private void OnCheckSelectedClicked(object e, EventArgs f)
        {
            CheckSelectedSites();
        }
        /// <summary>
        /// Checks the site bound to each selected row, re-reading the selection count on every
        /// pass. It does not recolor the rows itself.
        /// </summary>
        private void CheckSelectedSites()
        {
            int num = 0;
            while (true)
            {
                if (num < GetBaseCollectionCount(GetSelectedRows(siteGrid)))
                {
                    clsSite site = ((DataGridViewRow)GetSelectedRowAt(siteGrid.SelectedRows, num)).DataBoundItem as clsSite;
                    if (site != null)
                    {
                        SetSiteChecked(site, true);
                    }
                    num++;
                    continue;
                }
                break;
            }
        }
        private void OnGridPaint(object e, PaintEventArgs f)
        {
        }
        /// <summary>
        /// Colors each row with the status color if its site is checked and with row color 0
        /// otherwise. The try is per row, so a row that throws keeps its old color and the loop
        /// moves on to the next one.
        /// </summary>
        private void ColorizeSiteRows()
        {
            int num = 0;
            bool isChecked = default(bool);
            while (true)
            {
                if (num < GetGridRowCount(GetGridRows(siteGrid)))
                {
                    try
                    {
                        clsSite site = GetRowDataItem(GetGridRowAt(siteGrid.Rows, num)) as clsSite;
                        isChecked = IsSiteChecked(site);
                        if (isChecked)
                        {
                            SetCellStyleBackColor(GetBandDefaultCellStyle(GetGridRowAt(GetGridRows(siteGrid), num)), GetStatusColor());
                        }
                        else
                        {
                            SetCellStyleBackColor(GetBandDefaultCellStyle(GetGridRowAt(GetGridRows(siteGrid), num)), GetRowColor(0));
                        }
                    }
                    catch { }
                    num++;
                    continue;
                }
                break;
            }
        }
        /// <summary>
        /// Row 0 is indexed directly, so a grid with no rows is left as it is.
        /// </summary>
        private void HighlightFirstCell(object e, EventArgs f)
        {
            // Row color 1 differs from the color 0 that ColorizeSiteRows gives unchecked rows, so
            // a later ColorizeSiteRows call overwrites this highlight.
            if (GetGridRowCount(GetGridRows(siteGrid)) > 0)
                ((DataGridViewCellStyle)GetBandDefaultCellStyle(GetGridRowAt(GetGridRows(siteGrid), 0))).BackColor = GetRowColor(1);
        }

        private void ResetFilter(object e, EventArgs f)
        {
            // The filter is emptied first so that RefreshSiteGrid rebuilds the grid without it.
            CurrentFilter = "";
            RefreshSiteGrid();
        }
        /// <summary>
        /// Empties both the combo history and its text, then reloads the full list and recolors it,
        /// since reloading resets the row styles.
        /// </summary>
        private void ResetSiteSelector(object e, EventArgs f)
        {
            ClearComboItems(GetComboItems(SiteCombo));
            SetControlText(SiteCombo, "");
            TransferSitesToList();
            ColorizeSiteRows();
        }
        private void OnFilterTextChanged(object e, EventArgs f)
        {
            // Does nothing until SiteBuffer holds at least one site, so the list is not rebuilt
            // from an empty buffer.
            if (GetSiteListCount(SiteBuffer) > 0)
            {
                TransferSitesToList();
                ColorizeSiteRows();
                UpdateSiteSummary();
            }
        }
        private void OnFilterKeyUp(object e, KeyEventArgs f)
        {
            // Empty combo text restores the whole list. With text present, only Enter applies the
            // filter, and other keys just update the summary.
            if (SiteCombo.Text == "")
            {
                TransferSitesToList();
                ColorizeSiteRows();
            }
            else
            {
                if (f.KeyCode == Keys.Return)
                {
                    // Adds the entered text to the combo history once, skipping it when an equal
                    // item is already there.
                    if (!ComboItemsContain(GetComboItems(SiteCombo), GetControlText(SiteCombo)))
                    {
                        AddComboItem(GetComboItems(SiteCombo), GetControlText(SiteCombo));
                    }
                    RefreshSiteGrid();
                }
            }
            UpdateSiteSummary();
        }
        private void OnFilterPicked(object e, EventArgs f)
        {
            // Picking an existing combo entry applies it at once, without waiting for Enter.
            RefreshSiteGrid();
        }
    }
}
