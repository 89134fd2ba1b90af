/*
 * A dialog for entering or editing IIS site settings: name, host names, physical path, 301
 * redirect, ASP parent paths, 32-bit mode, IP and port. The constructor that takes the main form
 * shows a header listing in the description box, and clicking a line there parses it into a
 * clsSite and copies it into the edit fields through FillFields. ShowModify instead builds the
 * form with the parameterless constructor, binds an existing site, hides the listing and the add,
 * import and create buttons, and returns IsConfirmed once the modal dialog closes. Closing through
 * the main-form constructor stops the refresh timer and hands control back to the owner form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {

        /// <summary>
        /// Main form that receives focus and the IIS reset on close; it stays null for a form built
        /// by the parameterless constructor unless ShowModify assigns it.
        /// </summary>
        Form00_Main ownerForm = null;
        bool isClosing = false;
        int pendingIndex = 0, selectedIndex = 0;
        System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Initial listing text shown in descriptionBox: a resource prefix followed by
        /// clsSite.ToHeader(), so the listing's first line can match the header check in
        /// OnMouseClickParse.
        /// </summary>
        string IgnoredText = "";
        public IIS7.clsSite Modfys = null;
        /// <summary>
        /// Result reported by ShowModify. It is a plain field, so it can still be read after the
        /// form is disposed.
        /// </summary>
        public bool IsConfirmed = false;
        /// <summary>
        /// Raised only while OnMouseClickParse copies a parsed line into the fields, so change
        /// handlers can tell programmatic edits from user edits.
        /// </summary>
        private bool isDirty = false;

        /// <summary>
        /// Separators used by ParseDescription: ItemSeparator splits the IP, port and host parts,
        /// and LineSeparator splits the host list.
        /// </summary>
        string LineSeparator = (string)GetResourceString5(13678),
            ItemSeparator = (string)GetResourceString5(3592);
        System.Diagnostics.Stopwatch loadStopwatch = new System.Diagnostics.Stopwatch();
        string searchText = "";
        List<string> localIpList = new List<string>();
        bool isLoaded = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox descriptionBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Label domainLabel;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.TextBox redirectTextBox;
        private System.Windows.Forms.CheckBox aspParentPathCheckBox;
        private System.Windows.Forms.CheckBox enable32BitCheckBox;
        private System.Windows.Forms.Label sitePathLabel;
        private System.Windows.Forms.Label browseLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.TextBox hostsTextBox;
        private System.Windows.Forms.ComboBox ipComboBox;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.NumericUpDown portNumeric;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button createSitesButton;
        private System.Windows.Forms.Button addSiteButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label tipLabel;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        internal static Form02_Add Instance;

        /// <summary>
        /// Used by ShowModify. Unlike the other constructor, it sets ShowMiddleLine, does not hook
        /// FormClosing and leaves the description box empty.
        /// </summary>
        public Form02_Add()
        {
            InitializeComponent();

            ShowMax = false;
            ShowMiddleLine = true;

            // Must follow InitializeComponent, because it fills ipComboBox, which does not exist
            // before then.
            LoadLocalIps();

            this.Load += AlignBottomPanel;
        }
        public Form02_Add(Form00_Main fw)
        {
            InitializeComponent();

            this.Load += AlignBottomPanel;
            this.FormClosing += OnFormClosing;
            ShowMax = false;
            ownerForm = fw;

            IgnoredText = (string)GetResourceString5(14748) + IIS7.clsSite.ToHeader();

            descriptionBox.Text = IgnoredText;

            LoadLocalIps();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag and the timer are cleared before the owner is touched, so no pending tick
            // runs against a closing form.
            isClosing = true;
            refreshTimer.Enabled = false;
            if (ownerForm != null)
            {
                ownerForm.BringToFront();
            }

            // 重置IIS7
            if (ownerForm != null)
            {
                ownerForm.ResetIIS();
            }
        }

        void AlignBottomPanel(object sender, EventArgs e)
        {
            ResetFont(this);

            // Pins the bottom panel to the bottom edge, two pixels above the form's bottom. It
            // runs on Load, after ResetFont, so it uses the final heights.
            SetControlTop(bottomPanel, GetControlHeight(this) - 2 - GetControlHeightValue(bottomPanel));
        }
        private void LoadLocalIps()
        {
            // The list always starts with one resource entry ahead of the machine's own addresses,
            // so index 0 is never a real local IP.
            ipComboBox.Items.Add(GetResourceString5(13620));
            foreach (string e in IIS7.NetHelper.LocalIpS)
            {
                ipComboBox.Items.Add(e);
            }
        }
        public static bool ShowModify(IIS7.clsSite R, Form00_Main F)
        {
            Form02_Add m = new Form02_Add();
            m.IsConfirmed = false;
            m.ShowMax = false;
            m.Text = (string)GetResourceString5(14758);
            m.Width = 525;
            m.Modfys = R;
            // BindSite fills the fields from R before the dialog is shown. The field visibility
            // set below then limits the dialog to saving that one site.
            BindSite(m, R);

            m.addSiteButton.Visible = false;
            m.importButton.Visible = false;
            m.createSitesButton.Visible = false;
            m.deleteButton.Visible = false;
            m.descriptionBox.Visible = false;
            m.saveButton.Visible = true;
            m.deleteButton.Visible = false;

            m.ownerForm = F;
            // Blocks until the dialog closes. IsConfirmed is read only after Dispose, so whatever
            // handler sets it must run before the form closes.
            m.ShowDialog();
            m.Dispose();

            return m.IsConfirmed;
        }


        private void OnBrowseClick(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            // The path changes only when the user confirms the folder. A cancel leaves the
            // existing text as it was.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pathTextBox.Text = dialog.SelectedPath;
            }
        }


        private void OnNoOpChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Finds the listing line under the click and copies it into the edit fields. The caret is
        /// compared against where each line ends in the box's text, separators and blank lines
        /// included, so a caret at a line's end still picks that line. Any exception while parsing
        /// is swallowed, so a bad line leaves the fields unchanged.
        /// </summary>
        private void OnMouseClickParse(object sender, MouseEventArgs e)
        {
            try
            {
                int caret = descriptionBox.SelectionStart;
                string text = descriptionBox.Text;
                // The trimmed text is split only to get the line strings. Positions are still
                // looked up in the untrimmed text, so they match the caret.
                string[] lines = text.Trim().Split(((string)GetResourceString5(3598)).ToCharArray(),
                  StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length < 1) return;

                int index = -1;
                long length = 0L;
                bool hasHeader = false;
                if (lines[0].Trim() == IIS7.clsSite.ToHeader())
                {
                    hasHeader = true;
                }

                for (int i = 0; i < lines.Length; i++)
                {
                    // Each search starts at the previous line's end, so repeated identical lines
                    // map to successive positions. For example, with "AB\nCD" and the caret at 4,
                    // "AB" ends at 2, then "CD" is found at 3 and ends at 5, which is at least 4,
                    // so index becomes 1.
                    length = text.IndexOf(lines[i], (int)length, StringComparison.Ordinal) + lines[i].Length;
                    if (length >= caret)
                    {
                        index = i;
                        break;
                    }
                }

                // A caret past every line's end falls back to the last line.
                if (index < 0) index = lines.Length - 1;
                if (lines[index].StartsWith((string)GetResourceString5(14774))) return;
                if (hasHeader && index == 0) return;

                isDirty = true;
                IIS7.clsSite site = new IIS7.clsSite();
                // A fresh clsSite is filled by LoadSiteFromString only when IsSiteHeader returns
                // false, so a line it accepts fills the fields from an unparsed default site.
                if (!IsSiteHeader(site, lines[index]))
                {
                    LoadSiteFromString(site, lines[index]);
                }
                FillFields(site);
                isDirty = false;
            }
            catch
            { }
        }

        private void FillFields(IIS7.clsSite e)
        {
            SetControlText(nameTextBox, GetSiteName(e));
            // Hosts are joined with the same resource text (3598) that OnMouseClickParse splits
            // lines on, so each domain shows on its own line.
            SetControlText(hostsTextBox, e.DomainShowString(StringTable.StringLookup.GetText2(3598)));
            SetControlText(pathTextBox, GetSitePhysicalPath(e));
            SetControlText(redirectTextBox, GetSiteRedirect301(e));
            SetCheckBoxChecked(aspParentPathCheckBox, IsSiteAspEnabled(e));
            SetCheckBoxChecked(enable32BitCheckBox, IsSite32BitEnabled(e));
        }

        private void ParseDescription(string e)
        {
            string[] parts = e.Split(ItemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 1) return;

            ipComboBox.Text = parts[0].Trim();

            // A missing second part or a value outside the control's range both throw here, and
            // either case resets the port to 80. For example, "x;abc" gives port 80.
            try { portNumeric.Value = int.Parse(parts[1].Trim()); }
            catch { portNumeric.Value = 80; }

            // With only IP and port present, the host box is cleared rather than left with stale
            // text.
            if (parts.Length < 3)
            {
                hostsTextBox.Text = "";
                return;
            }

            string[] domains = parts[2].Split(LineSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string domainText = "";
            for (int i = 0; i < domains.Length; i++)
            {
                string domain = domains[i];
                // A blank domain stops parsing at once, before hostsTextBox is assigned, so the
                // host box keeps its previous text instead of a partial list.
                if (domain.Trim() == "") return;
                if (domainText != "")
                {
                    // The separator goes only between entries. Domains "a" and "b" become "a", the
                    // separator, then "b", with none leading or trailing.
                    domainText += StringTable.StringLookup.GetText2(3598);
                }
                domainText += domain;
            }
            hostsTextBox.Text = domainText;
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {
        }

    }
}
