/*
 * Handles toolbar and grid events for a grid whose rows are bound to IIS7.clsSite objects. These
 * cover stopping checked sites, checking or inverting checks, keyboard shortcuts, cursor changes,
 * opening a picture's tag and committing cell edits. Each change to a check state goes through
 * SetSiteChecked and is followed by ColorizeSiteRows to repaint the rows. Editing depends on call
 * order: OnGridCellBeginEdit stores a clone of the row's site and the cell's old value, and
 * OnGridCellEndEdit then uses both to compare, to call ChangeSite and to restore the cell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form00_Main : IIS7.FWin
    {
        #region 工具栏
        private void StopCheckedSites(object sender, EventArgs e)
        {
            // When the helper reports false, a dialog is shown and no site is touched.
            if (IIS7.IISHelper.IsRunW3SVC() == false)
            {
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), (string)GetResourceString4(17698), this);
                return;
            }

            string lStrMsg = "";
            // Committing the pending edit first makes a checkbox the user just clicked show up in
            // site.Checked.
            siteGrid.EndEdit();

            foreach (DataGridViewRow lRow in siteGrid.Rows)
            {
                IIS7.clsSite site = lRow.DataBoundItem as IIS7.clsSite;

                if (!site.Checked)
                {
                    continue;
                }

                string s = "";
                // RunStop fills s with any per-site text; all such texts are joined with a
                // resource separator and shown together after the loop.
                bool stopped = this.iisHelper.RunStop(site.SiteName, false, ref s);
                if (stopped)
                {
                    // State is updated only when RunStop returns true.
                    site.State = (string)GetResourceString4(13664);
                }

                if (s != "")
                {
                    lStrMsg += s + (string)GetResourceString4(3598);
                }
            }

            if (lStrMsg != "")
                ShowMessage(StringTable.StringLookup.GetText2(17780) + lStrMsg, GetResourceString4(306));
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            DeleteCheckedSites();
        }

        private void OnRefreshWebClicked(object sender, EventArgs e)
        {
            RefresCurrentWeb();
        }

        //反选
        private void InvertSiteSelection()
        {
            // Pending edits are committed so the flip starts from the values on screen.
            this.siteGrid.EndEdit();

            for (int i = 0; i < this.siteGrid.Rows.Count; i++)
            {
                // Hidden rows keep their check state.
                if (!this.siteGrid.Rows[i].Visible)
                    continue;

                var site = this.siteGrid.Rows[i].DataBoundItem as IIS7.clsSite;
                this.SetSiteChecked(site, !site.Checked);
            }

            ColorizeSiteRows();
        }

        #endregion


        /// <summary>
        /// 表格快捷键
        /// </summary>
        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            // The comparison requires Ctrl alone, so Ctrl+Shift+C does not match; Delete below
            // ignores modifiers entirely.
            if (e.KeyCode == Keys.C && Control.ModifierKeys == Keys.Control)
            {
                CopySelectedSites();
            }

            if (e.KeyCode == Keys.Space && Control.ModifierKeys == Keys.Control)
            {
                CheckSelectedSites();
            }

            if (e.KeyCode == Keys.Z && Control.ModifierKeys == Keys.Control)
            {
                InvertSiteSelection();
            }

            if (e.KeyCode == Keys.A && Control.ModifierKeys == Keys.Control)
            {
                CheckAllSites();
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteCheckedSites();
            }
        }

        private void CheckAllSites()
        {
            // Unlike InvertSiteSelection, this walks every item in LstCur rather than only the
            // visible grid rows.
            foreach (var site in LstCur)
            {
                this.SetSiteChecked(site, true);
            }

            ColorizeSiteRows();
        }

        private void OnNoOp(object sender, EventArgs e)
        {
        }

        private void ReadPictureTag(object sender, EventArgs e)
        {
            PictureBox picture = sender as PictureBox;

            if (picture == null)
                return;

            string lStrName = picture.Name;
            // The last two characters of the control name are read as a one-based number, so a
            // name ending in "03" gives lIndex 2; int.Parse throws if they are not digits.
            lStrName = lStrName.Substring(lStrName.Length - 2);
            int lIndex = int.Parse(lStrName) - 1;

            object lTag = picture.Tag;
            string lStrSrc = lTag != null ? lTag.ToString() : null;

            // Both null and empty tags are skipped; any other tag text is passed to Process.Start.
            if (lStrSrc != "" && lStrSrc != null)
            {
                Process.Start(lStrSrc);
            }
        }

        /// <summary>
        /// 手形
        /// </summary>
        private void OnMouseEnterHand(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void OnMouseLeaveResetCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private Color GetStatusColor()
        {
            // The status color is borrowed from the title label's background.
            return TitleLabel.BackColor;
        }

        /// <summary>
        /// 奇偶行颜色交替
        /// </summary>
        private Color GetRowColor(int row)
        {
            // FromArgb(int) on 15859700 leaves the alpha byte at 0, so the outer call forces alpha
            // to 255 to make odd rows opaque.
            if (row % 2 == 0)
                return Color.White;
            else
                return Color.FromArgb(255, Color.FromArgb(15859700));
        }

        private void OnGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            IIS7.clsSite site = null;
            IsBusy = false;

            try
            {
                // Column 0 only recolors rows and clears HoveredSite for checked sites; no IIS
                // change is sent.
                if (e.ColumnIndex == 0)
                {
                    site = siteGrid.Rows[e.RowIndex].DataBoundItem as IIS7.clsSite;

                    if (site.Checked)
                    {
                        HoveredSite = null;
                    }

                    ColorizeSiteRows();
                    IsBusy = true;
                    return;
                }

                // Any error while reading the row leaves site null, so the method returns below.
                site = siteGrid.Rows[e.RowIndex].DataBoundItem as IIS7.clsSite;
            }
            catch
            {
            }

            if (site == null)
                return;

            string lStrMsg = "";

            // An edit that leaves the site equal to the begin-edit clone sends nothing to IIS.
            if (SiteIsEqual(site, SelectedSite))
                return;

            try
            {
                // ChangeSite receives the edited site together with the site name from before the
                // edit.
                bool changed = iisHelper.ChangeSite(site, SelectedSite.SiteName, ref lStrMsg);

                if (lStrMsg != "")
                {
                    ShowMessage((string)GetResourceString4(17808) + lStrMsg, GetResourceString4(306));
                }

                // The cell gets back the value it had on entry when the change failed or threw.
                if (!changed)
                    this.siteGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.CellValueOnEdit;
            }
            catch (Exception ex)
            {
                ShowMessageOnly((string)GetResourceString4(17826) + ex.Message);
                siteGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.CellValueOnEdit;
            }
        }

        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            SelectedSite = siteGrid.Rows[e.RowIndex].DataBoundItem as IIS7.clsSite;
            // A copy is kept so the later end-edit handler still has the values from before the
            // edit.
            SelectedSite = (IIS7.clsSite)CloneSite(SelectedSite);
            // This value is what the end-edit handler writes back to the cell when the change
            // fails.
            this.CellValueOnEdit = siteGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        private void OnGridCellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the row index is recorded; no other action is taken on a double click.
            SelectedRow = e.RowIndex;
        }
    }
}
