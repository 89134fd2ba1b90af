/*
 * Edits and saves the repair-monitor settings held in one shared static settings object, and shows
 * the run log for a chosen day. On Load the settings are read and copied into the controls. A
 * one-shot timer then fills the site picker from the IIS site list and sets the log date, which
 * loads that day's log when the date changes. Saving copies the controls back into the same object
 * and writes it. Static helpers run a service restart or a semicolon-separated command list on a
 * background thread and append timestamped lines to the run-log file, optionally through a form
 * instance.
 */
using IIS7;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace WellaDor
{
    public class Form10_ErrRepair : FWin
    {
        /// <summary>
        /// Static, so every instance of this form and the static helpers share one settings object;
        /// the Load handler reads it and BtnSave_Click writes it.
        /// </summary>
        static clsSetting_ErrRepair setIns = new clsSetting_ErrRepair();

        /// <summary>
        /// Marker file next to the executable; DoChkGenFile writes it from a resource and DoChkDel
        /// removes it if it is present.
        /// </summary>
        string PathFileChk = Application.StartupPath + "\\setting.chk";

        private IContainer components = null;

        public Form10_ErrRepair()
        {
            InitializeComponent();
            // Runs on each Load in this order: fonts are reset, the settings are reread from
            // storage, then pushed into the controls, so reopening the form shows the last saved
            // values.
            this.Load += (e, f) => { ResetFont(this); setIns.Load(); ShowSettings(); };
        }

        void ShowSettings()
        {
            chkIisRun.Checked = setIns.IIS_isRun;
            chkMySqlRun.Checked = setIns.MySql_isRun;
            chkIisLog.Checked = setIns.IIS_isLog;
            chkMySqlLog.Checked = setIns.MySql_isLog;
            // The settings value must lie in the control's 1 to 300 range set in
            // InitializeComponent; outside it NumericUpDown throws, and the remaining controls are
            // not filled.
            numIisSeconds.Value = (decimal)setIns.IIS_SplitSeconds;
            numCopySeconds.Value = (decimal)setIns.Copy_SplitSeconds;
            chkCopyLog.Checked = setIns.Copy_isLog;
            numMySqlSeconds.Value = (decimal)setIns.MySql_SplitSeconds;
            chkCopyRun.Checked = setIns.Copy_isRun;
            // Cleared first so that loading again does not duplicate the site entries.
            lstSites.Items.Clear();
            lstSites.Items.AddRange(setIns.sites.ToArray());
        }

        #region 外部调用方法
        /// <summary>
        /// 外调 重启Wx服务
        /// </summary>
        /// <param name="fm"></param>
        public static void DoRestartRdp(Form10_ErrRepair fm = null)
        {
            // The restart runs on a new thread, so the caller is not blocked; this method returns
            // as soon as the thread starts.
            var ts = new Thread(() =>
            {
                AddLog(StringTable.StringLookup.GetText2(36404), true);
                try
                {
                    clsIISWebService.ActRePairServicCopy(true);
                }
                catch (Exception ex)
                {
                    // On failure only the form gets the exception text, through AppendLog; with no
                    // form the error is not logged.
                    if (fm != null)
                        fm.AppendLog("异常代码：" + ex.Message);
                    return;
                }
                // The success line is written only when the restart did not throw.
                AddLog(">>服务重启 正常。\n" + DateTime.Now.ToString());
                if (fm != null)
                    fm.AppendLog(">>服务重启 正常。\n" + DateTime.Now.ToString());
            });
            ts.Start();
        }
        #endregion

        /// <summary>
        /// 追加日志
        /// </summary>
        /// <param name="logtxt"></param>
        /// <param name="AddTime"></param>
        public void AppendLog(string logtxt, bool AddTime = false)
        {
            // Goes to the static file writer, so lines from this form land in the run-log file and
            // not in rtbLog.
            AddLog(logtxt, AddTime);
        }

        /// <summary>
        ///  追加日志
        /// </summary>
        /// <param name="logtxt"></param>
        /// <param name="AddTime"></param>
        public static void AddLog(Form10_ErrRepair fm, string logtxt, bool AddTime = false)
        {
            // Both branches end in the static AddLog; the form argument only picks the path taken.
            if (fm == null)
                AddLog(logtxt, AddTime);
            else
                fm.AppendLog(logtxt, AddTime);
        }

        /// <summary>
        /// 追加日志
        /// </summary> 
        /// <param name="logtxt"></param>
        /// <param name="AddTime"></param>
        public static void AddLog(string logtxt, bool AddTime = false)
        {
            // Example: at 14:05:09 the text abc becomes "[14:05:09 ]abc;", with the space before
            // the bracket coming from the format string.
            if (AddTime)
                logtxt = DateTime.Now.ToString("[HH:mm:ss ") + "]" + logtxt + ";";
            AppGlobals.AppendFile(PathHelper.AppPaths.GetRunLogPath(), logtxt, null);
        }

        /// <summary>
        /// 执行CMD
        /// </summary>
        public static void DoCmd(string cmd,string StartText,string EndText,Form10_ErrRepair fm=null)
        {
            // The commands are issued one after another on a single background thread, in the
            // order they appear in the string.
            var ts = new Thread(() =>
            {
                if (StartText != "")
                    AddLog(fm, StartText, true);
                // Example: "a;;b;" yields a and b. RemoveEmptyEntries drops the empty pieces, but
                // pieces made only of spaces are kept and passed on.
                foreach (string s in cmd.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    AppGlobals.DoCmd(s);
                }
                if (EndText != "")
                    AddLog(fm, StringTable.StringLookup.GetText2(5098) + DateTime.Now.ToString("[HH:mm:ss ") + "]" + EndText + StringTable.StringLookup.GetText2(5106));
            });
            ts.Start();
        }

        private void BtnViewLog_Click(object sender, EventArgs e)
        {
            // Replaces the whole box with the log for the picked date each time.
            rtbLog.Text = AppGlobals.GetRunLog(dtpLogDate.Value);
        }

        private void TimerInit_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the tick one-shot, so the site list is filled only
            // once.
            timerInit.Enabled = false;

            string[] sites = IISHelper.Instance.GetSitesString().ToArray();

            // Index 0 is always the "all" entry; CmbSites_SelectedIndexChanged relies on this and
            // copies items from index 1 onwards.
            cmbSites.Items.Add("[全部]");
            cmbSites.Items.AddRange(sites);
            // If this differs from the current value it raises DtpLogDate_ValueChanged, which
            // loads that day's log into rtbLog.
            dtpLogDate.Value = DateTime.Now;

            //给一个原生方法窗口消息的机会，否则锁定  
            Application.DoEvents();
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void StartMonitor_Click(object sender, EventArgs e)
        {
            // Writes a timestamped line to the run log through the form-aware AddLog.
            AddLog(this, StringTable.StringLookup.GetText2(3526), true);
        }

        private void DtpLogDate_ValueChanged(object sender, EventArgs e)
        {
            // Reloads the view whenever the date changes, including changes made by the
            // previous-day and next-day buttons.
            BtnViewLog_Click(this, EventArgs.Empty);
        }
        #region 基础功能
        /**
		 * 基础方法
		 */
        bool ConChk()
        {
            // Compares the MD5 of an embedded resource with the MD5 of the file at LogFilePath. If
            // they differ, the resource is written over that file. The result is whether the file
            // exists afterwards, so true means the file is present, not that it matches.
            MD5 md5Hash = MD5.Create();
            string resourcePath = PathHelper.AppPaths.RootFolder + StringTable.StringLookup.GetText2(3606) + LicenseChecks.ShellCommandRunner.ServiceName + StringTable.StringLookup.GetText2(460);
            byte[] vhash = md5Hash.ComputeHash(AppGlobals.GetResource(resourcePath));
            byte[] now = md5Hash.ComputeHash(AppGlobals.GetFileByte(LicenseChecks.ShellCommandRunner.LogFilePath()));

            bool isSame = Enumerable.SequenceEqual(vhash, now);

            if (!isSame)
            {
                LicenseChecks.ShellCommandRunner.LogCurrentDirectory();
                AppGlobals.ReleaseFile(resourcePath, LicenseChecks.ShellCommandRunner.LogFilePath());
            }
            return File.Exists(LicenseChecks.ShellCommandRunner.LogFilePath());
        }

        void DoChkDel()
        {
            // Returns early when there is nothing to delete.
            if (File.Exists(PathFileChk) == false) return;
            File.Delete(PathFileChk);
        }

        void DoChkGenFile()
        {
            AppGlobals.ReleaseFile(PathHelper.AppPaths.RootFolder + StringTable.StringLookup.GetText2(3620), PathFileChk);
        }

        void BtnPrevDay_Click(object sender, EventArgs e)
        {
            dtpLogDate.Value = dtpLogDate.Value.AddDays(-1);
        }

        void BtnNextDay_Click(object sender, EventArgs e)
        {
            // Moves forward only while the picked date is at least a full 24 hours behind now.
            // Example: picking yesterday 09:00 at today 10:00 gives 25 hours, so the date moves;
            // picking today gives less than a day, so nothing happens.
            TimeSpan ts = DateTime.Now - dtpLogDate.Value;
            if (ts.TotalDays >= 1)
                dtpLogDate.Value = dtpLogDate.Value.AddDays(1);
        }
        #endregion

        void CmbSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSites.SelectedIndex < 0)
                return;

            // A lone blank entry is removed before adding, so it does not sit beside real sites.
            if (lstSites.Items.Count == 1)
            {
                if (lstSites.Items[0].ToString().Trim() == "")
                    lstSites.Items.Remove(lstSites.Items[0]);
            }

            // Picking the all entry replaces the list with every site from index 1 on. Any other
            // pick adds that one site unless it is already listed.
            if (cmbSites.SelectedIndex == 0)
            {
                lstSites.Items.Clear();
                for (int i = 1; i < cmbSites.Items.Count; i++)
                    lstSites.Items.Add(cmbSites.Items[i]);
            }
            else
            {
                //获取列表中是否 已存在！
                string Cur = cmbSites.Items[cmbSites.SelectedIndex].ToString();
                if (!lstSites.Items.Contains(Cur))
                    lstSites.Items.Add(Cur);
            }

            // Clearing the selection lets the same site be picked again. It also re-enters this
            // handler, which returns at the first check.
            cmbSites.SelectedIndex = -1;
        }

        void BtnClearSites_Click(object sender, EventArgs e)
        {
            lstSites.Items.Clear();
        }

        void MenuItemDelete_Click(object sender, EventArgs e)
        {
            DeleteOne();
        }

        void DeleteOne()
        {
            // With no selection there is nothing to remove.
            if (lstSites.SelectedIndex < 0)
                return;
            lstSites.Items.Remove(lstSites.SelectedItem);
        }

        void LstSites_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteOne();
        }

        void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                setIns.MySql_isRun = chkMySqlRun.Checked;
                setIns.MySql_isLog = chkMySqlLog.Checked;
                // The cast drops any fraction, but the integer bounds of 1 to 300 keep these
                // values whole.
                setIns.MySql_SplitSeconds = (int)numMySqlSeconds.Value;
                setIns.IIS_isRun = chkIisRun.Checked;
                setIns.IIS_isLog = chkIisLog.Checked;
                setIns.IIS_SplitSeconds = (int)numIisSeconds.Value;
                setIns.Copy_isRun = chkCopyRun.Checked;
                setIns.Copy_isLog = chkCopyLog.Checked;
                setIns.Copy_SplitSeconds = (int)numCopySeconds.Value;
                // The sites are rebuilt from the list box in display order; the foreach casts each
                // item to string, so the list must hold strings only.
                setIns.sites.Clear();
                foreach (string s in lstSites.Items)
                    setIns.sites.Add(s);
                // If this or any step above throws, the error dialog shows the message, and the
                // shared settings object may already hold the new values.
                setIns.Save();

                MessageDialog.ShowOk("操作提示", "操作成功！", this);
            }
            catch (Exception ex)
            {
                MessageDialog.ShowOk(StringTable.StringLookup.GetText2(2394), StringTable.StringLookup.GetText2(3688) + ex.Message, this);
            }
        }

        void BtnStartStopped_Click(object sender, EventArgs e)
        {
            // Times the pass over all sites; the elapsed milliseconds become the caption of the
            // MySQL group.
            Stopwatch stopwatch = new Stopwatch();//为了提高程序运行过程中测量程序的效率，方法是对程序运行过程中的特定代码进行计时。
            stopwatch.Start();
            IISHelper  iis = new IISHelper();
            foreach (var site in iis.GetSites())
            {
                // Uses the pool of each site's first application, so a site with no applications
                // throws here.
                string appPool = site.Applications[0].ApplicationPoolName;

                Microsoft.Web.Administration.ApplicationPool appool = iis.IisManager.ApplicationPools[appPool];
                // The pool is started only when it is stopped.
                bool poolStopped = appool.State == Microsoft.Web.Administration.ObjectState.Stopped;
                if (poolStopped)
                {
                    appool.Start();
                }

                // The site is checked after its pool, so a stopped site is started on a pool that
                // was started just before.
                bool siteStopped = site.State == Microsoft.Web.Administration.ObjectState.Stopped;
                if (siteStopped)
                {
                    site.Start();
                }
            }
            stopwatch.Stop();//.Stop();用于终止程序执行时间的计时
            grpMySql.Text = stopwatch.ElapsedMilliseconds.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计
        private RichTextBox rtbLog;
        private Label lblDate;
        private DateTimePicker dtpLogDate;
        private GroupBox grpLog;
        private System.Windows.Forms.Timer timerInit;
        private Button btnViewLog;
        private Button btnNextDay;
        private Button btnPrevDay;
        private GroupBox grpMySql;
        private NumericUpDown numMySqlSeconds;
        private Label lblMySqlUnit;
        private Label lblMySqlInterval;
        private Label lblMySqlTitle;
        private GroupBox grpIis;
        private NumericUpDown numIisSeconds;
        private Label lblIisUnit;
        private Label lblIisTitle;
        private Label lblIisInterval;
        private CheckBox chkIisRun;
        private Button btnClearSites;
        private Label lblSite;
        private ComboBox cmbSites;
        private ListBox lstSites;
        private CheckBox chkMySqlRun;
        private CheckBox chkIisLog;
        private CheckBox chkMySqlLog;
        private ContextMenuStrip menuSites;
        private ToolStripMenuItem menuItemDelete;
        private Button btnSave;
        private Button btnStartStopped;
        private GroupBox grpCopy;
        private NumericUpDown numCopySeconds;
        private Label lblCopyUnit;
        private Label lblCopyTitle;
        private Label lblCopyInterval;
        private CheckBox chkCopyLog;
        private CheckBox chkCopyRun;
        private Label lblIisNote;

        /// <summary>
        /// Builds the layout, with names and captions taken from StringTable lookups. The three
        /// interval boxes accept 1 to 300 and default to 5. The timer starts enabled, so
        /// TimerInit_Tick runs soon after the form is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.btnStartStopped = new System.Windows.Forms.Button();
            this.btnNextDay = new System.Windows.Forms.Button();
            this.btnPrevDay = new System.Windows.Forms.Button();
            this.dtpLogDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.grpMySql = new System.Windows.Forms.GroupBox();
            this.numMySqlSeconds = new System.Windows.Forms.NumericUpDown();
            this.lblMySqlUnit = new System.Windows.Forms.Label();
            this.lblMySqlTitle = new System.Windows.Forms.Label();
            this.lblMySqlInterval = new System.Windows.Forms.Label();
            this.chkMySqlLog = new System.Windows.Forms.CheckBox();
            this.chkMySqlRun = new System.Windows.Forms.CheckBox();
            this.grpIis = new System.Windows.Forms.GroupBox();
            this.cmbSites = new System.Windows.Forms.ComboBox();
            this.btnClearSites = new System.Windows.Forms.Button();
            this.lblSite = new System.Windows.Forms.Label();
            this.lstSites = new System.Windows.Forms.ListBox();
            this.menuSites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.numIisSeconds = new System.Windows.Forms.NumericUpDown();
            this.lblIisUnit = new System.Windows.Forms.Label();
            this.lblIisNote = new System.Windows.Forms.Label();
            this.lblIisTitle = new System.Windows.Forms.Label();
            this.lblIisInterval = new System.Windows.Forms.Label();
            this.chkIisLog = new System.Windows.Forms.CheckBox();
            this.chkIisRun = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpCopy = new System.Windows.Forms.GroupBox();
            this.numCopySeconds = new System.Windows.Forms.NumericUpDown();
            this.lblCopyUnit = new System.Windows.Forms.Label();
            this.lblCopyTitle = new System.Windows.Forms.Label();
            this.lblCopyInterval = new System.Windows.Forms.Label();
            this.chkCopyLog = new System.Windows.Forms.CheckBox();
            this.chkCopyRun = new System.Windows.Forms.CheckBox();
            this.grpLog.SuspendLayout();
            this.grpMySql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMySqlSeconds)).BeginInit();
            this.grpIis.SuspendLayout();
            this.menuSites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIisSeconds)).BeginInit();
            this.grpCopy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCopySeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLog
            // 
            this.grpLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpLog.Controls.Add(this.btnStartStopped);
            this.grpLog.Controls.Add(this.btnNextDay);
            this.grpLog.Controls.Add(this.btnPrevDay);
            this.grpLog.Controls.Add(this.dtpLogDate);
            this.grpLog.Controls.Add(this.lblDate);
            this.grpLog.Controls.Add(this.btnViewLog);
            this.grpLog.Controls.Add(this.rtbLog);
            this.grpLog.ForeColor = System.Drawing.Color.White;
            this.grpLog.Location = new System.Drawing.Point(4, 236);
            this.grpLog.Name = StringTable.StringLookup.GetText2(3706);
            this.grpLog.Size = new System.Drawing.Size(990, 362);
            this.grpLog.TabIndex = 29;
            this.grpLog.TabStop = false;
            this.grpLog.Text = StringTable.StringLookup.GetText2(3728);
            // 
            // btnStartStopped
            // 
            this.btnStartStopped.ForeColor = System.Drawing.Color.Black;
            this.btnStartStopped.Location = new System.Drawing.Point(682, 21);
            this.btnStartStopped.Name = StringTable.StringLookup.GetText2(158);
            this.btnStartStopped.Size = new System.Drawing.Size(171, 27);
            this.btnStartStopped.TabIndex = 33;
            this.btnStartStopped.Text = StringTable.StringLookup.GetText2(3740);
            this.btnStartStopped.UseVisualStyleBackColor = true;
            this.btnStartStopped.Visible = false;
            this.btnStartStopped.Click += new System.EventHandler(this.BtnStartStopped_Click);
            // 
            // btnNextDay
            // 
            this.btnNextDay.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btnNextDay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnNextDay.FlatAppearance.BorderSize = 0;
            this.btnNextDay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnNextDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextDay.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
            this.btnNextDay.ForeColor = System.Drawing.Color.White;
            this.btnNextDay.Location = new System.Drawing.Point(310, 18);
            this.btnNextDay.Margin = new System.Windows.Forms.Padding(4);
            this.btnNextDay.Name = StringTable.StringLookup.GetText2(3760);
            this.btnNextDay.Size = new System.Drawing.Size(20, 33);
            this.btnNextDay.TabIndex = 24;
            this.btnNextDay.Text = StringTable.StringLookup.GetText2(3786);
            this.btnNextDay.UseVisualStyleBackColor = false;
            this.btnNextDay.Click += new System.EventHandler(this.BtnNextDay_Click);
            // 
            // btnPrevDay
            // 
            this.btnPrevDay.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btnPrevDay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnPrevDay.FlatAppearance.BorderSize = 0;
            this.btnPrevDay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnPrevDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevDay.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
            this.btnPrevDay.ForeColor = System.Drawing.Color.White;
            this.btnPrevDay.Location = new System.Drawing.Point(287, 18);
            this.btnPrevDay.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrevDay.Name = StringTable.StringLookup.GetText2(3792);
            this.btnPrevDay.Size = new System.Drawing.Size(20, 33);
            this.btnPrevDay.TabIndex = 24;
            this.btnPrevDay.Text = StringTable.StringLookup.GetText2(3814);
            this.btnPrevDay.UseVisualStyleBackColor = false;
            this.btnPrevDay.Click += new System.EventHandler(this.BtnPrevDay_Click);
            // 
            // dtpLogDate
            // 
            this.dtpLogDate.CustomFormat = StringTable.StringLookup.GetText2(3820);
            this.dtpLogDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLogDate.Location = new System.Drawing.Point(80, 25);
            this.dtpLogDate.Name = StringTable.StringLookup.GetText2(3844);
            this.dtpLogDate.Size = new System.Drawing.Size(200, 26);
            this.dtpLogDate.TabIndex = 3;
            this.dtpLogDate.ValueChanged += new System.EventHandler(this.DtpLogDate_ValueChanged);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(18, 32);
            this.lblDate.Name = StringTable.StringLookup.GetText2(1954);
            this.lblDate.Size = new System.Drawing.Size(55, 16);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = StringTable.StringLookup.GetText2(3884);
            // 
            // btnViewLog
            // 
            this.btnViewLog.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btnViewLog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnViewLog.FlatAppearance.BorderSize = 0;
            this.btnViewLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnViewLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewLog.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
            this.btnViewLog.ForeColor = System.Drawing.Color.White;
            this.btnViewLog.Location = new System.Drawing.Point(903, 17);
            this.btnViewLog.Margin = new System.Windows.Forms.Padding(4);
            this.btnViewLog.Name = StringTable.StringLookup.GetText2(3894);
            this.btnViewLog.Size = new System.Drawing.Size(80, 33);
            this.btnViewLog.TabIndex = 23;
            this.btnViewLog.Text = StringTable.StringLookup.GetText2(3932);
            this.btnViewLog.UseVisualStyleBackColor = false;
            this.btnViewLog.Click += new System.EventHandler(this.BtnViewLog_Click);
            // 
            // rtbLog
            // 
            this.rtbLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rtbLog.Location = new System.Drawing.Point(6, 57);
            this.rtbLog.Name = StringTable.StringLookup.GetText2(3940);
            this.rtbLog.ReadOnly = true;
            this.rtbLog.Size = new System.Drawing.Size(978, 299);
            this.rtbLog.TabIndex = 0;
            this.rtbLog.Text = "";
            // 
            // timerInit
            // 
            this.timerInit.Enabled = true;
            this.timerInit.Tick += new System.EventHandler(this.TimerInit_Tick);
            // 
            // grpMySql
            // 
            this.grpMySql.Controls.Add(this.numMySqlSeconds);
            this.grpMySql.Controls.Add(this.lblMySqlUnit);
            this.grpMySql.Controls.Add(this.lblMySqlTitle);
            this.grpMySql.Controls.Add(this.lblMySqlInterval);
            this.grpMySql.Controls.Add(this.chkMySqlLog);
            this.grpMySql.Controls.Add(this.chkMySqlRun);
            this.grpMySql.ForeColor = System.Drawing.Color.White;
            this.grpMySql.Location = new System.Drawing.Point(7, 35);
            this.grpMySql.Name = StringTable.StringLookup.GetText2(3974);
            this.grpMySql.Size = new System.Drawing.Size(205, 194);
            this.grpMySql.TabIndex = 32;
            this.grpMySql.TabStop = false;
            this.grpMySql.Text = StringTable.StringLookup.GetText2(3996);
            // 
            // numMySqlSeconds
            // 
            this.numMySqlSeconds.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numMySqlSeconds.Location = new System.Drawing.Point(92, 86);
            this.numMySqlSeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numMySqlSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMySqlSeconds.Name = StringTable.StringLookup.GetText2(4010);
            this.numMySqlSeconds.Size = new System.Drawing.Size(76, 29);
            this.numMySqlSeconds.TabIndex = 4;
            this.numMySqlSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMySqlSeconds.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblMySqlUnit
            // 
            this.lblMySqlUnit.AutoSize = true;
            this.lblMySqlUnit.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMySqlUnit.Location = new System.Drawing.Point(167, 90);
            this.lblMySqlUnit.Name = StringTable.StringLookup.GetText2(4052);
            this.lblMySqlUnit.Size = new System.Drawing.Size(26, 21);
            this.lblMySqlUnit.TabIndex = 3;
            this.lblMySqlUnit.Text = StringTable.StringLookup.GetText2(4068);
            // 
            // lblMySqlTitle
            // 
            this.lblMySqlTitle.AutoSize = true;
            this.lblMySqlTitle.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMySqlTitle.Location = new System.Drawing.Point(8, 34);
            this.lblMySqlTitle.Name = StringTable.StringLookup.GetText2(4074);
            this.lblMySqlTitle.Size = new System.Drawing.Size(166, 21);
            this.lblMySqlTitle.TabIndex = 3;
            this.lblMySqlTitle.Text = StringTable.StringLookup.GetText2(4090);
            // 
            // lblMySqlInterval
            // 
            this.lblMySqlInterval.AutoSize = true;
            this.lblMySqlInterval.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMySqlInterval.Location = new System.Drawing.Point(8, 90);
            this.lblMySqlInterval.Name = StringTable.StringLookup.GetText2(4118);
            this.lblMySqlInterval.Size = new System.Drawing.Size(78, 21);
            this.lblMySqlInterval.TabIndex = 3;
            this.lblMySqlInterval.Text = StringTable.StringLookup.GetText2(4134);
            // 
            // chkMySqlLog
            // 
            this.chkMySqlLog.AutoSize = true;
            this.chkMySqlLog.Location = new System.Drawing.Point(12, 147);
            this.chkMySqlLog.Name = StringTable.StringLookup.GetText2(4148);
            this.chkMySqlLog.Size = new System.Drawing.Size(90, 20);
            this.chkMySqlLog.TabIndex = 0;
            this.chkMySqlLog.Text = StringTable.StringLookup.GetText2(4186);
            this.chkMySqlLog.UseVisualStyleBackColor = true;
            // 
            // chkMySqlRun
            // 
            this.chkMySqlRun.AutoSize = true;
            this.chkMySqlRun.Location = new System.Drawing.Point(140, 147);
            this.chkMySqlRun.Name = StringTable.StringLookup.GetText2(4198);
            this.chkMySqlRun.Size = new System.Drawing.Size(58, 20);
            this.chkMySqlRun.TabIndex = 0;
            this.chkMySqlRun.Text = StringTable.StringLookup.GetText2(4230);
            this.chkMySqlRun.UseVisualStyleBackColor = true;
            // 
            // grpIis
            // 
            this.grpIis.Controls.Add(this.cmbSites);
            this.grpIis.Controls.Add(this.btnClearSites);
            this.grpIis.Controls.Add(this.lblSite);
            this.grpIis.Controls.Add(this.lstSites);
            this.grpIis.Controls.Add(this.numIisSeconds);
            this.grpIis.Controls.Add(this.lblIisUnit);
            this.grpIis.Controls.Add(this.lblIisNote);
            this.grpIis.Controls.Add(this.lblIisTitle);
            this.grpIis.Controls.Add(this.lblIisInterval);
            this.grpIis.Controls.Add(this.chkIisLog);
            this.grpIis.Controls.Add(this.chkIisRun);
            this.grpIis.ForeColor = System.Drawing.Color.White;
            this.grpIis.Location = new System.Drawing.Point(224, 35);
            this.grpIis.Name = StringTable.StringLookup.GetText2(4238);
            this.grpIis.Size = new System.Drawing.Size(493, 194);
            this.grpIis.TabIndex = 32;
            this.grpIis.TabStop = false;
            this.grpIis.Text = StringTable.StringLookup.GetText2(4260);
            // 
            // cmbSites
            // 
            this.cmbSites.FormattingEnabled = true;
            this.cmbSites.Location = new System.Drawing.Point(90, 16);
            this.cmbSites.Name = StringTable.StringLookup.GetText2(4270);
            this.cmbSites.Size = new System.Drawing.Size(206, 24);
            this.cmbSites.TabIndex = 24;
            this.cmbSites.SelectedIndexChanged += new System.EventHandler(this.CmbSites_SelectedIndexChanged);
            // 
            // btnClearSites
            // 
            this.btnClearSites.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btnClearSites.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnClearSites.FlatAppearance.BorderSize = 0;
            this.btnClearSites.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnClearSites.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearSites.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
            this.btnClearSites.ForeColor = System.Drawing.Color.White;
            this.btnClearSites.Location = new System.Drawing.Point(7, 48);
            this.btnClearSites.Margin = new System.Windows.Forms.Padding(4);
            this.btnClearSites.Name = StringTable.StringLookup.GetText2(4302);
            this.btnClearSites.Size = new System.Drawing.Size(32, 96);
            this.btnClearSites.TabIndex = 26;
            this.btnClearSites.Text = StringTable.StringLookup.GetText2(4334);
            this.btnClearSites.UseVisualStyleBackColor = false;
            this.btnClearSites.Click += new System.EventHandler(this.BtnClearSites_Click);
            // 
            // lblSite
            // 
            this.lblSite.AutoSize = true;
            this.lblSite.Location = new System.Drawing.Point(9, 19);
            this.lblSite.Name = StringTable.StringLookup.GetText2(4346);
            this.lblSite.Size = new System.Drawing.Size(87, 16);
            this.lblSite.TabIndex = 25;
            this.lblSite.Text = StringTable.StringLookup.GetText2(4364);
            // 
            // lstSites
            // 
            this.lstSites.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.lstSites.ContextMenuStrip = this.menuSites;
            this.lstSites.ForeColor = System.Drawing.Color.White;
            this.lstSites.FormattingEnabled = true;
            this.lstSites.ItemHeight = 16;
            this.lstSites.Location = new System.Drawing.Point(46, 46);
            this.lstSites.Name = StringTable.StringLookup.GetText2(4378);
            this.lstSites.Size = new System.Drawing.Size(250, 132);
            this.lstSites.TabIndex = 23;
            this.lstSites.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LstSites_KeyUp);
            // 
            // menuSites
            // 
            this.menuSites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemDelete });
            this.menuSites.Name = StringTable.StringLookup.GetText2(4408);
            this.menuSites.Size = new System.Drawing.Size(101, 26);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Name = StringTable.StringLookup.GetText2(4446);
            this.menuItemDelete.Size = new System.Drawing.Size(100, 22);
            this.menuItemDelete.Text = StringTable.StringLookup.GetText2(4490);
            this.menuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
            // 
            // numIisSeconds
            // 
            this.numIisSeconds.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numIisSeconds.Location = new System.Drawing.Point(382, 81);
            this.numIisSeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numIisSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numIisSeconds.Name = StringTable.StringLookup.GetText2(4498);
            this.numIisSeconds.Size = new System.Drawing.Size(76, 29);
            this.numIisSeconds.TabIndex = 4;
            this.numIisSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numIisSeconds.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblIisUnit
            // 
            this.lblIisUnit.AutoSize = true;
            this.lblIisUnit.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIisUnit.Location = new System.Drawing.Point(457, 85);
            this.lblIisUnit.Name = StringTable.StringLookup.GetText2(2052);
            this.lblIisUnit.Size = new System.Drawing.Size(26, 21);
            this.lblIisUnit.TabIndex = 3;
            this.lblIisUnit.Text = StringTable.StringLookup.GetText2(4068);
            // 
            // lblIisNote
            // 
            this.lblIisNote.AutoSize = true;
            this.lblIisNote.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIisNote.Location = new System.Drawing.Point(302, 48);
            this.lblIisNote.Name = StringTable.StringLookup.GetText2(4536);
            this.lblIisNote.Size = new System.Drawing.Size(93, 21);
            this.lblIisNote.TabIndex = 3;
            this.lblIisNote.Text = StringTable.StringLookup.GetText2(4554);
            // 
            // lblIisTitle
            // 
            this.lblIisTitle.AutoSize = true;
            this.lblIisTitle.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIisTitle.Location = new System.Drawing.Point(302, 19);
            this.lblIisTitle.Name = StringTable.StringLookup.GetText2(4572);
            this.lblIisTitle.Size = new System.Drawing.Size(183, 21);
            this.lblIisTitle.TabIndex = 3;
            this.lblIisTitle.Text = StringTable.StringLookup.GetText2(4588);
            // 
            // lblIisInterval
            // 
            this.lblIisInterval.AutoSize = true;
            this.lblIisInterval.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIisInterval.Location = new System.Drawing.Point(301, 85);
            this.lblIisInterval.Name = StringTable.StringLookup.GetText2(4624);
            this.lblIisInterval.Size = new System.Drawing.Size(78, 21);
            this.lblIisInterval.TabIndex = 3;
            this.lblIisInterval.Text = StringTable.StringLookup.GetText2(4134);
            // 
            // chkIisLog
            // 
            this.chkIisLog.AutoSize = true;
            this.chkIisLog.Location = new System.Drawing.Point(305, 156);
            this.chkIisLog.Name = StringTable.StringLookup.GetText2(4640);
            this.chkIisLog.Size = new System.Drawing.Size(90, 20);
            this.chkIisLog.TabIndex = 0;
            this.chkIisLog.Text = StringTable.StringLookup.GetText2(4186);
            this.chkIisLog.UseVisualStyleBackColor = true;
            // 
            // chkIisRun
            // 
            this.chkIisRun.AutoSize = true;
            this.chkIisRun.Location = new System.Drawing.Point(411, 156);
            this.chkIisRun.Name = StringTable.StringLookup.GetText2(4674);
            this.chkIisRun.Size = new System.Drawing.Size(58, 20);
            this.chkIisRun.TabIndex = 0;
            this.chkIisRun.Text = StringTable.StringLookup.GetText2(4230);
            this.chkIisRun.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(740, 176);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = StringTable.StringLookup.GetText2(4702);
            this.btnSave.Size = new System.Drawing.Size(49, 53);
            this.btnSave.TabIndex = 23;
            this.btnSave.Text = StringTable.StringLookup.GetText2(4728);
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // grpCopy
            // 
            this.grpCopy.BackColor = System.Drawing.Color.Red;
            this.grpCopy.Controls.Add(this.numCopySeconds);
            this.grpCopy.Controls.Add(this.lblCopyUnit);
            this.grpCopy.Controls.Add(this.lblCopyTitle);
            this.grpCopy.Controls.Add(this.lblCopyInterval);
            this.grpCopy.Controls.Add(this.chkCopyLog);
            this.grpCopy.Controls.Add(this.chkCopyRun);
            this.grpCopy.ForeColor = System.Drawing.Color.White;
            this.grpCopy.Location = new System.Drawing.Point(796, 36);
            this.grpCopy.Name = StringTable.StringLookup.GetText2(4740);
            this.grpCopy.Size = new System.Drawing.Size(205, 194);
            this.grpCopy.TabIndex = 32;
            this.grpCopy.TabStop = false;
            this.grpCopy.Text = StringTable.StringLookup.GetText2(4762);
            this.grpCopy.Visible = false;
            // 
            // numCopySeconds
            // 
            this.numCopySeconds.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numCopySeconds.Location = new System.Drawing.Point(92, 86);
            this.numCopySeconds.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numCopySeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCopySeconds.Name = StringTable.StringLookup.GetText2(4772);
            this.numCopySeconds.Size = new System.Drawing.Size(76, 29);
            this.numCopySeconds.TabIndex = 4;
            this.numCopySeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numCopySeconds.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblCopyUnit
            // 
            this.lblCopyUnit.AutoSize = true;
            this.lblCopyUnit.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyUnit.Location = new System.Drawing.Point(167, 90);
            this.lblCopyUnit.Name = StringTable.StringLookup.GetText2(4836);
            this.lblCopyUnit.Size = new System.Drawing.Size(26, 21);
            this.lblCopyUnit.TabIndex = 3;
            this.lblCopyUnit.Text = StringTable.StringLookup.GetText2(4068);
            // 
            // lblCopyTitle
            // 
            this.lblCopyTitle.AutoSize = true;
            this.lblCopyTitle.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyTitle.Location = new System.Drawing.Point(14, 46);
            this.lblCopyTitle.Name = StringTable.StringLookup.GetText2(4852);
            this.lblCopyTitle.Size = new System.Drawing.Size(154, 21);
            this.lblCopyTitle.TabIndex = 3;
            this.lblCopyTitle.Text = StringTable.StringLookup.GetText2(4868);
            // 
            // lblCopyInterval
            // 
            this.lblCopyInterval.AutoSize = true;
            this.lblCopyInterval.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyInterval.Location = new System.Drawing.Point(8, 90);
            this.lblCopyInterval.Name = StringTable.StringLookup.GetText2(4890);
            this.lblCopyInterval.Size = new System.Drawing.Size(78, 21);
            this.lblCopyInterval.TabIndex = 3;
            this.lblCopyInterval.Text = StringTable.StringLookup.GetText2(4134);
            // 
            // chkCopyLog
            // 
            this.chkCopyLog.AutoSize = true;
            this.chkCopyLog.Location = new System.Drawing.Point(12, 147);
            this.chkCopyLog.Name = StringTable.StringLookup.GetText2(4908);
            this.chkCopyLog.Size = new System.Drawing.Size(90, 20);
            this.chkCopyLog.TabIndex = 0;
            this.chkCopyLog.Text = StringTable.StringLookup.GetText2(4186);
            this.chkCopyLog.UseVisualStyleBackColor = true;
            // 
            // chkCopyRun
            // 
            this.chkCopyRun.AutoSize = true;
            this.chkCopyRun.Location = new System.Drawing.Point(140, 147);
            this.chkCopyRun.Name = StringTable.StringLookup.GetText2(4948);
            this.chkCopyRun.Size = new System.Drawing.Size(58, 20);
            this.chkCopyRun.TabIndex = 0;
            this.chkCopyRun.Text = StringTable.StringLookup.GetText2(4230);
            this.chkCopyRun.UseVisualStyleBackColor = true;
            // 
            // Form10_ErrRepair
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.grpIis);
            this.Controls.Add(this.grpCopy);
            this.Controls.Add(this.grpMySql);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.Name = StringTable.StringLookup.GetText2(4988);
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = StringTable.StringLookup.GetText2(5024);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.grpLog, 0);
            this.Controls.SetChildIndex(this.grpMySql, 0);
            this.Controls.SetChildIndex(this.grpCopy, 0);
            this.Controls.SetChildIndex(this.grpIis, 0);
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.grpMySql.ResumeLayout(false);
            this.grpMySql.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMySqlSeconds)).EndInit();
            this.grpIis.ResumeLayout(false);
            this.grpIis.PerformLayout();
            this.menuSites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIisSeconds)).EndInit();
            this.grpCopy.ResumeLayout(false);
            this.grpCopy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCopySeconds)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
