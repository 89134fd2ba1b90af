using System;
using System.Windows.Forms;
namespace WellaDor
{
	/// <summary>
	/// 网站启动/停止
	/// </summary>
	public partial class Form08_OhterAction : IIS7.FWin
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Layout stays suspended until every control is added, then resumes once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.logGroupBox = new System.Windows.Forms.GroupBox();
			this.nextDayButton = new System.Windows.Forms.Button();
			this.prevDayButton = new System.Windows.Forms.Button();
			this.logDatePicker = new System.Windows.Forms.DateTimePicker();
			this.titleLabel = new System.Windows.Forms.Label();
			this.showLogButton = new System.Windows.Forms.Button();
			this.logTextBox = new System.Windows.Forms.RichTextBox();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.progressPanel = new System.Windows.Forms.Panel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressLabel = new System.Windows.Forms.Label();
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.siteTab = new System.Windows.Forms.TabPage();
			this.rdpRestartButton = new System.Windows.Forms.Button();
			this.rdpConnectButton = new System.Windows.Forms.Button();
			this.browseButton = new System.Windows.Forms.Button();
			this.radioSiteAll = new System.Windows.Forms.RadioButton();
			this.radioSiteRunning = new System.Windows.Forms.RadioButton();
			this.radioSiteStopped = new System.Windows.Forms.RadioButton();
			this.appPoolTab = new System.Windows.Forms.TabPage();
			this.stopIisButton = new System.Windows.Forms.Button();
			this.radioPoolAll = new System.Windows.Forms.RadioButton();
			this.radioPoolRunning = new System.Windows.Forms.RadioButton();
			this.radioPoolStopped = new System.Windows.Forms.RadioButton();
			this.poolTab = new System.Windows.Forms.TabPage();
			this.radioWindowsAuth = new System.Windows.Forms.RadioButton();
			this.radioAnonymous = new System.Windows.Forms.RadioButton();
			this.stopAppPoolButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.logTab = new System.Windows.Forms.TabPage();
			this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.bindingGroupBox = new System.Windows.Forms.GroupBox();
			this.appPoolNameComboBox = new System.Windows.Forms.ComboBox();
			this.bindingSiteComboBox = new System.Windows.Forms.ComboBox();
			this.bindingHostTextBox = new System.Windows.Forms.TextBox();
			this.bindingPortTextBox = new System.Windows.Forms.TextBox();
			this.appPoolLabel = new System.Windows.Forms.Label();
			this.hostLabel = new System.Windows.Forms.Label();
			this.bindingLabel = new System.Windows.Forms.Label();
			this.runtimeLabel = new System.Windows.Forms.Label();
			this.bindingActionButton = new System.Windows.Forms.Button();
			this.deleteSiteButton = new System.Windows.Forms.Button();
			this.intervalLabel = new System.Windows.Forms.Label();
			this.siteGroupBox = new System.Windows.Forms.GroupBox();
			this.siteComboBox = new System.Windows.Forms.ComboBox();
			this.physicalPathTextBox = new System.Windows.Forms.TextBox();
			this.siteNameTextBox = new System.Windows.Forms.TextBox();
			this.pathLabel = new System.Windows.Forms.Label();
			this.autoRefreshCheckBox = new System.Windows.Forms.CheckBox();
			this.portLabel = new System.Windows.Forms.Label();
			this.siteNameLabel = new System.Windows.Forms.Label();
			this.createSiteButton = new System.Windows.Forms.Button();
			this.applyPortButton = new System.Windows.Forms.Button();
			this.rdpTab = new System.Windows.Forms.TabPage();
			this.startAppPoolButton = new System.Windows.Forms.Button();
			this.settingsTab = new System.Windows.Forms.TabPage();
			this.refreshSitesButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.startIisButton = new System.Windows.Forms.Button();
			this.restartIisButton = new System.Windows.Forms.Button();
			this.logGroupBox.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.progressPanel.SuspendLayout();
			this.mainTabControl.SuspendLayout();
			this.siteTab.SuspendLayout();
			this.appPoolTab.SuspendLayout();
			this.poolTab.SuspendLayout();
			this.logTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
			this.bindingGroupBox.SuspendLayout();
			this.siteGroupBox.SuspendLayout();
			this.rdpTab.SuspendLayout();
			this.settingsTab.SuspendLayout();
			this.SuspendLayout();
			//
			//logGroupBox
			//
			this.logGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.logGroupBox.Controls.Add(this.nextDayButton);
			this.logGroupBox.Controls.Add(this.prevDayButton);
			this.logGroupBox.Controls.Add(this.logDatePicker);
			this.logGroupBox.Controls.Add(this.titleLabel);
			this.logGroupBox.Controls.Add(this.showLogButton);
			this.logGroupBox.Controls.Add(this.logTextBox);
			this.logGroupBox.ForeColor = System.Drawing.Color.White;
			this.logGroupBox.Location = new System.Drawing.Point(4, 270);
			this.logGroupBox.Name = StringTable.StringLookup.GetText2(3706);
			this.logGroupBox.Size = new System.Drawing.Size(990, 328);
			this.logGroupBox.TabIndex = 29;
			this.logGroupBox.TabStop = false;
			this.logGroupBox.Text = StringTable.StringLookup.GetText2(3728);
			//
			//nextDayButton
			//
			this.nextDayButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.nextDayButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.nextDayButton.FlatAppearance.BorderSize = 0;
			this.nextDayButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.nextDayButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.nextDayButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.nextDayButton.ForeColor = System.Drawing.Color.White;
			this.nextDayButton.Location = new System.Drawing.Point(310, 18);
			this.nextDayButton.Margin = new System.Windows.Forms.Padding(4);
			this.nextDayButton.Name = StringTable.StringLookup.GetText2(3760);
			this.nextDayButton.Size = new System.Drawing.Size(20, 33);
			this.nextDayButton.TabIndex = 24;
			this.nextDayButton.Text = StringTable.StringLookup.GetText2(3786);
			this.nextDayButton.UseVisualStyleBackColor = false;
			this.nextDayButton.Click += new System.EventHandler(this.OnNextDayClick);
			//
			//prevDayButton
			//
			this.prevDayButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.prevDayButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.prevDayButton.FlatAppearance.BorderSize = 0;
			this.prevDayButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.prevDayButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.prevDayButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.prevDayButton.ForeColor = System.Drawing.Color.White;
			this.prevDayButton.Location = new System.Drawing.Point(287, 18);
			this.prevDayButton.Margin = new System.Windows.Forms.Padding(4);
			this.prevDayButton.Name = StringTable.StringLookup.GetText2(3792);
			this.prevDayButton.Size = new System.Drawing.Size(20, 33);
			this.prevDayButton.TabIndex = 24;
			this.prevDayButton.Text = StringTable.StringLookup.GetText2(3814);
			this.prevDayButton.UseVisualStyleBackColor = false;
			this.prevDayButton.Click += new System.EventHandler(this.OnPrevDayClick);
			//
			//logDatePicker
			//
			this.logDatePicker.CustomFormat = StringTable.StringLookup.GetText2(3820);
			this.logDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.logDatePicker.Location = new System.Drawing.Point(80, 25);
			this.logDatePicker.Name = StringTable.StringLookup.GetText2(3844);
			this.logDatePicker.Size = new System.Drawing.Size(200, 26);
			this.logDatePicker.TabIndex = 3;
			this.logDatePicker.ValueChanged += new System.EventHandler(this.OnLogDateChanged);
			//
			//titleLabel
			//
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
			this.titleLabel.ForeColor = System.Drawing.Color.White;
			this.titleLabel.Location = new System.Drawing.Point(18, 32);
			this.titleLabel.Name = StringTable.StringLookup.GetText2(1954);
			this.titleLabel.Size = new System.Drawing.Size(56, 16);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = StringTable.StringLookup.GetText2(3884);
			//
			//showLogButton
			//
			this.showLogButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.showLogButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.showLogButton.FlatAppearance.BorderSize = 0;
			this.showLogButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.showLogButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.showLogButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.showLogButton.ForeColor = System.Drawing.Color.White;
			this.showLogButton.Location = new System.Drawing.Point(903, 17);
			this.showLogButton.Margin = new System.Windows.Forms.Padding(4);
			this.showLogButton.Name = StringTable.StringLookup.GetText2(3894);
			this.showLogButton.Size = new System.Drawing.Size(80, 33);
			this.showLogButton.TabIndex = 23;
			this.showLogButton.Text = StringTable.StringLookup.GetText2(3932);
			this.showLogButton.UseVisualStyleBackColor = false;
			this.showLogButton.Click += new System.EventHandler(this.ShowRunLog);
			//
			//logTextBox
			//
			this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.logTextBox.Location = new System.Drawing.Point(6, 57);
			this.logTextBox.Name = StringTable.StringLookup.GetText2(3940);
			this.logTextBox.ReadOnly = true;
			this.logTextBox.Size = new System.Drawing.Size(978, 265);
			this.logTextBox.TabIndex = 0;
			this.logTextBox.Text = "";
			//
			//refreshTimer
			//
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
			//
			//contextMenu
			//
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.copyMenuItem});
			this.contextMenu.Name = StringTable.StringLookup.GetText2(4408);
			this.contextMenu.Size = new System.Drawing.Size(69, 26);
			//
			//copyMenuItem
			//
			this.copyMenuItem.Name = StringTable.StringLookup.GetText2(4446);
			this.copyMenuItem.Size = new System.Drawing.Size(68, 22);
			//
			//progressPanel
			//
			this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.progressPanel.BackColor = System.Drawing.Color.White;
			this.progressPanel.Controls.Add(this.progressBar);
			this.progressPanel.Controls.Add(this.progressLabel);
			this.progressPanel.Location = new System.Drawing.Point(6, 241);
			this.progressPanel.Name = StringTable.StringLookup.GetText2(7402);
			this.progressPanel.Size = new System.Drawing.Size(988, 55);
			this.progressPanel.TabIndex = 43;
			this.progressPanel.Visible = false;
			//
			//progressBar
			//
			this.progressBar.Location = new System.Drawing.Point(4, 29);
			this.progressBar.Name = StringTable.StringLookup.GetText2(2024);
			this.progressBar.Size = new System.Drawing.Size(983, 23);
			this.progressBar.TabIndex = 1;
			//
			//progressLabel
			//
			this.progressLabel.AutoSize = true;
			this.progressLabel.Location = new System.Drawing.Point(15, 9);
			this.progressLabel.Name = StringTable.StringLookup.GetText2(7428);
			this.progressLabel.Size = new System.Drawing.Size(32, 16);
			this.progressLabel.TabIndex = 0;
			this.progressLabel.Text = StringTable.StringLookup.GetText2(7454);
			//
			//mainTabControl
			//
			this.mainTabControl.Controls.Add(this.siteTab);
			this.mainTabControl.Controls.Add(this.appPoolTab);
			this.mainTabControl.Controls.Add(this.poolTab);
			this.mainTabControl.Controls.Add(this.logTab);
			this.mainTabControl.Controls.Add(this.rdpTab);
			this.mainTabControl.Controls.Add(this.settingsTab);
			this.mainTabControl.Location = new System.Drawing.Point(4, 36);
			this.mainTabControl.Name = StringTable.StringLookup.GetText2(7464);
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(990, 228);
			this.mainTabControl.TabIndex = 44;
			//
			//siteTab
			//
			this.siteTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.siteTab.Controls.Add(this.rdpRestartButton);
			this.siteTab.Controls.Add(this.rdpConnectButton);
			this.siteTab.Controls.Add(this.browseButton);
			this.siteTab.Controls.Add(this.radioSiteAll);
			this.siteTab.Controls.Add(this.radioSiteRunning);
			this.siteTab.Controls.Add(this.radioSiteStopped);
			this.siteTab.Location = new System.Drawing.Point(4, 26);
			this.siteTab.Name = StringTable.StringLookup.GetText2(7490);
			this.siteTab.Padding = new System.Windows.Forms.Padding(3);
			this.siteTab.Size = new System.Drawing.Size(982, 198);
			this.siteTab.TabIndex = 0;
			this.siteTab.Text = StringTable.StringLookup.GetText2(7510);
			//
			//rdpRestartButton
			//
			this.rdpRestartButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.rdpRestartButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.rdpRestartButton.FlatAppearance.BorderSize = 0;
			this.rdpRestartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.rdpRestartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdpRestartButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.rdpRestartButton.ForeColor = System.Drawing.Color.White;
			this.rdpRestartButton.Location = new System.Drawing.Point(65, 24);
			this.rdpRestartButton.Margin = new System.Windows.Forms.Padding(4);
			this.rdpRestartButton.Name = StringTable.StringLookup.GetText2(7524);
			this.rdpRestartButton.Size = new System.Drawing.Size(137, 33);
			this.rdpRestartButton.TabIndex = 27;
			this.rdpRestartButton.Text = StringTable.StringLookup.GetText2(7562);
			this.rdpRestartButton.UseVisualStyleBackColor = false;
			this.rdpRestartButton.Click += new System.EventHandler(this.OnRdpRestartClick);
			//
			//rdpConnectButton
			//
			this.rdpConnectButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.rdpConnectButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.rdpConnectButton.FlatAppearance.BorderSize = 0;
			this.rdpConnectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.rdpConnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdpConnectButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.rdpConnectButton.ForeColor = System.Drawing.Color.White;
			this.rdpConnectButton.Location = new System.Drawing.Point(65, 78);
			this.rdpConnectButton.Margin = new System.Windows.Forms.Padding(4);
			this.rdpConnectButton.Name = StringTable.StringLookup.GetText2(7576);
			this.rdpConnectButton.Size = new System.Drawing.Size(137, 33);
			this.rdpConnectButton.TabIndex = 27;
			this.rdpConnectButton.Text = StringTable.StringLookup.GetText2(7606);
			this.rdpConnectButton.UseVisualStyleBackColor = false;
			this.rdpConnectButton.Click += new System.EventHandler(this.OnRdpConnectClick);
			//
			//browseButton
			//
			this.browseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.browseButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.browseButton.FlatAppearance.BorderSize = 0;
			this.browseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.browseButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.browseButton.ForeColor = System.Drawing.Color.White;
			this.browseButton.Location = new System.Drawing.Point(65, 132);
			this.browseButton.Margin = new System.Windows.Forms.Padding(4);
			this.browseButton.Name = StringTable.StringLookup.GetText2(7620);
			this.browseButton.Size = new System.Drawing.Size(137, 33);
			this.browseButton.TabIndex = 27;
			this.browseButton.Text = StringTable.StringLookup.GetText2(7652);
			this.browseButton.UseVisualStyleBackColor = false;
			this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
			//
			//radioSiteAll
			//
			this.radioSiteAll.AutoSize = true;
			this.radioSiteAll.Checked = true;
			this.radioSiteAll.ForeColor = System.Drawing.Color.White;
			this.radioSiteAll.Location = new System.Drawing.Point(798, 37);
			this.radioSiteAll.Margin = new System.Windows.Forms.Padding(2);
			this.radioSiteAll.Name = StringTable.StringLookup.GetText2(7666);
			this.radioSiteAll.Size = new System.Drawing.Size(82, 20);
			this.radioSiteAll.TabIndex = 24;
			this.radioSiteAll.TabStop = true;
			this.radioSiteAll.Text = StringTable.StringLookup.GetText2(7562);
			this.radioSiteAll.UseVisualStyleBackColor = true;
			this.radioSiteAll.Visible = false;
			//
			//radioSiteRunning
			//
			this.radioSiteRunning.AutoSize = true;
			this.radioSiteRunning.ForeColor = System.Drawing.Color.White;
			this.radioSiteRunning.Location = new System.Drawing.Point(798, 75);
			this.radioSiteRunning.Margin = new System.Windows.Forms.Padding(2);
			this.radioSiteRunning.Name = StringTable.StringLookup.GetText2(7704);
			this.radioSiteRunning.Size = new System.Drawing.Size(82, 20);
			this.radioSiteRunning.TabIndex = 26;
			this.radioSiteRunning.Text = StringTable.StringLookup.GetText2(7742);
			this.radioSiteRunning.UseVisualStyleBackColor = true;
			this.radioSiteRunning.Visible = false;
			//
			//radioSiteStopped
			//
			this.radioSiteStopped.AutoSize = true;
			this.radioSiteStopped.ForeColor = System.Drawing.Color.White;
			this.radioSiteStopped.Location = new System.Drawing.Point(798, 113);
			this.radioSiteStopped.Margin = new System.Windows.Forms.Padding(2);
			this.radioSiteStopped.Name = StringTable.StringLookup.GetText2(7756);
			this.radioSiteStopped.Size = new System.Drawing.Size(82, 20);
			this.radioSiteStopped.TabIndex = 25;
			this.radioSiteStopped.Text = StringTable.StringLookup.GetText2(7794);
			this.radioSiteStopped.UseVisualStyleBackColor = true;
			this.radioSiteStopped.Visible = false;
			//
			//appPoolTab
			//
			this.appPoolTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.appPoolTab.Controls.Add(this.restartIisButton);
			this.appPoolTab.Controls.Add(this.startIisButton);
			this.appPoolTab.Controls.Add(this.stopIisButton);
			this.appPoolTab.Controls.Add(this.radioPoolAll);
			this.appPoolTab.Controls.Add(this.radioPoolRunning);
			this.appPoolTab.Controls.Add(this.radioPoolStopped);
			this.appPoolTab.ForeColor = System.Drawing.Color.Black;
			this.appPoolTab.Location = new System.Drawing.Point(4, 26);
			this.appPoolTab.Name = StringTable.StringLookup.GetText2(7808);
			this.appPoolTab.Padding = new System.Windows.Forms.Padding(3);
			this.appPoolTab.Size = new System.Drawing.Size(982, 198);
			this.appPoolTab.TabIndex = 1;
			this.appPoolTab.Text = StringTable.StringLookup.GetText2(7828);
			//
			//stopIisButton
			//
			this.stopIisButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.stopIisButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.stopIisButton.FlatAppearance.BorderSize = 0;
			this.stopIisButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.stopIisButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.stopIisButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.stopIisButton.ForeColor = System.Drawing.Color.White;
			this.stopIisButton.Location = new System.Drawing.Point(111, 125);
			this.stopIisButton.Margin = new System.Windows.Forms.Padding(4);
			this.stopIisButton.Name = StringTable.StringLookup.GetText2(7846);
			this.stopIisButton.Size = new System.Drawing.Size(137, 33);
			this.stopIisButton.TabIndex = 27;
			this.stopIisButton.Text = StringTable.StringLookup.GetText2(7882);
			this.stopIisButton.UseVisualStyleBackColor = false;
			this.stopIisButton.Click += new System.EventHandler(this.OnStopIisClick);
			//
			//radioPoolAll
			//
			this.radioPoolAll.AutoSize = true;
			this.radioPoolAll.Checked = true;
			this.radioPoolAll.ForeColor = System.Drawing.Color.White;
			this.radioPoolAll.Location = new System.Drawing.Point(826, 45);
			this.radioPoolAll.Margin = new System.Windows.Forms.Padding(2);
			this.radioPoolAll.Name = StringTable.StringLookup.GetText2(7900);
			this.radioPoolAll.Size = new System.Drawing.Size(98, 20);
			this.radioPoolAll.TabIndex = 24;
			this.radioPoolAll.TabStop = true;
			this.radioPoolAll.Text = StringTable.StringLookup.GetText2(7942);
			this.radioPoolAll.UseVisualStyleBackColor = true;
			this.radioPoolAll.Visible = false;
			//
			//radioPoolRunning
			//
			this.radioPoolRunning.AutoSize = true;
			this.radioPoolRunning.ForeColor = System.Drawing.Color.White;
			this.radioPoolRunning.Location = new System.Drawing.Point(826, 121);
			this.radioPoolRunning.Margin = new System.Windows.Forms.Padding(2);
			this.radioPoolRunning.Name = StringTable.StringLookup.GetText2(7960);
			this.radioPoolRunning.Size = new System.Drawing.Size(98, 20);
			this.radioPoolRunning.TabIndex = 25;
			this.radioPoolRunning.Text = StringTable.StringLookup.GetText2(8002);
			this.radioPoolRunning.UseVisualStyleBackColor = true;
			this.radioPoolRunning.Visible = false;
			//
			//radioPoolStopped
			//
			this.radioPoolStopped.AutoSize = true;
			this.radioPoolStopped.ForeColor = System.Drawing.Color.White;
			this.radioPoolStopped.Location = new System.Drawing.Point(826, 83);
			this.radioPoolStopped.Margin = new System.Windows.Forms.Padding(2);
			this.radioPoolStopped.Name = StringTable.StringLookup.GetText2(8020);
			this.radioPoolStopped.Size = new System.Drawing.Size(98, 20);
			this.radioPoolStopped.TabIndex = 26;
			this.radioPoolStopped.Text = StringTable.StringLookup.GetText2(8062);
			this.radioPoolStopped.UseVisualStyleBackColor = true;
			this.radioPoolStopped.Visible = false;
			//
			//poolTab
			//
			this.poolTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.poolTab.Controls.Add(this.radioWindowsAuth);
			this.poolTab.Controls.Add(this.radioAnonymous);
			this.poolTab.Controls.Add(this.stopAppPoolButton);
			this.poolTab.Controls.Add(this.saveButton);
			this.poolTab.Location = new System.Drawing.Point(4, 22);
			this.poolTab.Name = StringTable.StringLookup.GetText2(8080);
			this.poolTab.Size = new System.Drawing.Size(982, 202);
			this.poolTab.TabIndex = 4;
			this.poolTab.Text = StringTable.StringLookup.GetText2(8100);
			//
			//radioWindowsAuth
			//
			this.radioWindowsAuth.AutoSize = true;
			this.radioWindowsAuth.ForeColor = System.Drawing.Color.White;
			this.radioWindowsAuth.Location = new System.Drawing.Point(725, 92);
			this.radioWindowsAuth.Margin = new System.Windows.Forms.Padding(2);
			this.radioWindowsAuth.Name = StringTable.StringLookup.GetText2(8124);
			this.radioWindowsAuth.Size = new System.Drawing.Size(122, 20);
			this.radioWindowsAuth.TabIndex = 29;
			this.radioWindowsAuth.Text = StringTable.StringLookup.GetText2(8160);
			this.radioWindowsAuth.UseVisualStyleBackColor = true;
			this.radioWindowsAuth.Visible = false;
			//
			//radioAnonymous
			//
			this.radioAnonymous.AutoSize = true;
			this.radioAnonymous.Checked = true;
			this.radioAnonymous.ForeColor = System.Drawing.Color.White;
			this.radioAnonymous.Location = new System.Drawing.Point(725, 50);
			this.radioAnonymous.Margin = new System.Windows.Forms.Padding(2);
			this.radioAnonymous.Name = StringTable.StringLookup.GetText2(8176);
			this.radioAnonymous.Size = new System.Drawing.Size(122, 20);
			this.radioAnonymous.TabIndex = 29;
			this.radioAnonymous.TabStop = true;
			this.radioAnonymous.Text = StringTable.StringLookup.GetText2(8216);
			this.radioAnonymous.UseVisualStyleBackColor = true;
			this.radioAnonymous.Visible = false;
			//
			//stopAppPoolButton
			//
			this.stopAppPoolButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.stopAppPoolButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.stopAppPoolButton.FlatAppearance.BorderSize = 0;
			this.stopAppPoolButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.stopAppPoolButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.stopAppPoolButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.stopAppPoolButton.ForeColor = System.Drawing.Color.White;
			this.stopAppPoolButton.Location = new System.Drawing.Point(65, 69);
			this.stopAppPoolButton.Margin = new System.Windows.Forms.Padding(4);
			this.stopAppPoolButton.Name = StringTable.StringLookup.GetText2(8232);
			this.stopAppPoolButton.Size = new System.Drawing.Size(175, 33);
			this.stopAppPoolButton.TabIndex = 28;
			this.stopAppPoolButton.Text = StringTable.StringLookup.GetText2(8270);
			this.stopAppPoolButton.UseVisualStyleBackColor = false;
			this.stopAppPoolButton.Click += new System.EventHandler(this.OnStopAppPoolClick);
			//
			//saveButton
			//
			this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.saveButton.FlatAppearance.BorderSize = 0;
			this.saveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.saveButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.saveButton.ForeColor = System.Drawing.Color.White;
			this.saveButton.Location = new System.Drawing.Point(856, 113);
			this.saveButton.Margin = new System.Windows.Forms.Padding(4);
			this.saveButton.Name = StringTable.StringLookup.GetText2(8290);
			this.saveButton.Size = new System.Drawing.Size(80, 33);
			this.saveButton.TabIndex = 28;
			this.saveButton.Text = StringTable.StringLookup.GetText2(8324);
			this.saveButton.UseVisualStyleBackColor = false;
			this.saveButton.Visible = false;
			this.saveButton.Click += new System.EventHandler(this.EmptyHandler);
			//
			//logTab
			//
			this.logTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.logTab.Controls.Add(this.portNumericUpDown);
			this.logTab.Controls.Add(this.bindingGroupBox);
			this.logTab.Controls.Add(this.intervalLabel);
			this.logTab.Controls.Add(this.siteGroupBox);
			this.logTab.Controls.Add(this.applyPortButton);
			this.logTab.Location = new System.Drawing.Point(4, 22);
			this.logTab.Name = StringTable.StringLookup.GetText2(8336);
			this.logTab.Padding = new System.Windows.Forms.Padding(3);
			this.logTab.Size = new System.Drawing.Size(982, 202);
			this.logTab.TabIndex = 2;
			this.logTab.Text = StringTable.StringLookup.GetText2(8356);
			//
			//portNumericUpDown
			//
			this.portNumericUpDown.Location = new System.Drawing.Point(102, 155);
			this.portNumericUpDown.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.portNumericUpDown.Minimum = new decimal(new int[] {1024, 0, 0, 0});
			this.portNumericUpDown.Name = StringTable.StringLookup.GetText2(8372);
			this.portNumericUpDown.Size = new System.Drawing.Size(87, 26);
			this.portNumericUpDown.TabIndex = 23;
			this.portNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.portNumericUpDown.Value = new decimal(new int[] {3389, 0, 0, 0});
			//
			//bindingGroupBox
			//
			this.bindingGroupBox.Controls.Add(this.appPoolNameComboBox);
			this.bindingGroupBox.Controls.Add(this.bindingSiteComboBox);
			this.bindingGroupBox.Controls.Add(this.bindingHostTextBox);
			this.bindingGroupBox.Controls.Add(this.bindingPortTextBox);
			this.bindingGroupBox.Controls.Add(this.appPoolLabel);
			this.bindingGroupBox.Controls.Add(this.hostLabel);
			this.bindingGroupBox.Controls.Add(this.bindingLabel);
			this.bindingGroupBox.Controls.Add(this.runtimeLabel);
			this.bindingGroupBox.Controls.Add(this.bindingActionButton);
			this.bindingGroupBox.Controls.Add(this.deleteSiteButton);
			this.bindingGroupBox.ForeColor = System.Drawing.Color.White;
			this.bindingGroupBox.Location = new System.Drawing.Point(520, 6);
			this.bindingGroupBox.Name = StringTable.StringLookup.GetText2(3974);
			this.bindingGroupBox.Size = new System.Drawing.Size(422, 177);
			this.bindingGroupBox.TabIndex = 33;
			this.bindingGroupBox.TabStop = false;
			this.bindingGroupBox.Text = StringTable.StringLookup.GetText2(8424);
			//
			//appPoolNameComboBox
			//
			this.appPoolNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.appPoolNameComboBox.FormattingEnabled = true;
			this.appPoolNameComboBox.Location = new System.Drawing.Point(83, 28);
			this.appPoolNameComboBox.Name = StringTable.StringLookup.GetText2(8436);
			this.appPoolNameComboBox.Size = new System.Drawing.Size(200, 24);
			this.appPoolNameComboBox.TabIndex = 27;
			this.appPoolNameComboBox.SelectedIndexChanged += new System.EventHandler(this.EmptyHandler);
			//
			//bindingSiteComboBox
			//
			this.bindingSiteComboBox.FormattingEnabled = true;
			this.bindingSiteComboBox.Location = new System.Drawing.Point(83, 63);
			this.bindingSiteComboBox.Name = StringTable.StringLookup.GetText2(8468);
			this.bindingSiteComboBox.Size = new System.Drawing.Size(201, 24);
			this.bindingSiteComboBox.TabIndex = 27;
			this.bindingSiteComboBox.SelectedIndexChanged += new System.EventHandler(this.EmptyHandler);
			//
			//bindingHostTextBox
			//
			this.bindingHostTextBox.Location = new System.Drawing.Point(83, 127);
			this.bindingHostTextBox.Name = StringTable.StringLookup.GetText2(8504);
			this.bindingHostTextBox.PasswordChar = '*';
			this.bindingHostTextBox.Size = new System.Drawing.Size(200, 26);
			this.bindingHostTextBox.TabIndex = 28;
			this.toolTip.SetToolTip(this.bindingHostTextBox, StringTable.StringLookup.GetText2(8558));
			this.bindingHostTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseDown);
			this.bindingHostTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseUp);
			//
			//bindingPortTextBox
			//
			this.bindingPortTextBox.Location = new System.Drawing.Point(83, 94);
			this.bindingPortTextBox.Name = StringTable.StringLookup.GetText2(8582);
			this.bindingPortTextBox.PasswordChar = '*';
			this.bindingPortTextBox.Size = new System.Drawing.Size(200, 26);
			this.bindingPortTextBox.TabIndex = 29;
			this.toolTip.SetToolTip(this.bindingPortTextBox, StringTable.StringLookup.GetText2(8558));
			this.bindingPortTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseDown);
			this.bindingPortTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseUp);
			//
			//appPoolLabel
			//
			this.appPoolLabel.AutoSize = true;
			this.appPoolLabel.Location = new System.Drawing.Point(33, 34);
			this.appPoolLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.appPoolLabel.Name = StringTable.StringLookup.GetText2(4572);
			this.appPoolLabel.Size = new System.Drawing.Size(56, 16);
			this.appPoolLabel.TabIndex = 25;
			this.appPoolLabel.Text = StringTable.StringLookup.GetText2(8622);
			//
			//hostLabel
			//
			this.hostLabel.AutoSize = true;
			this.hostLabel.Location = new System.Drawing.Point(12, 97);
			this.hostLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.hostLabel.Name = StringTable.StringLookup.GetText2(4118);
			this.hostLabel.Size = new System.Drawing.Size(72, 16);
			this.hostLabel.TabIndex = 26;
			this.hostLabel.Text = StringTable.StringLookup.GetText2(8632);
			//
			//bindingLabel
			//
			this.bindingLabel.AutoSize = true;
			this.bindingLabel.Location = new System.Drawing.Point(28, 66);
			this.bindingLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.bindingLabel.Name = StringTable.StringLookup.GetText2(4052);
			this.bindingLabel.Size = new System.Drawing.Size(56, 16);
			this.bindingLabel.TabIndex = 25;
			this.bindingLabel.Text = StringTable.StringLookup.GetText2(8644);
			//
			//runtimeLabel
			//
			this.runtimeLabel.AutoSize = true;
			this.runtimeLabel.Location = new System.Drawing.Point(28, 130);
			this.runtimeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.runtimeLabel.Name = StringTable.StringLookup.GetText2(2052);
			this.runtimeLabel.Size = new System.Drawing.Size(56, 16);
			this.runtimeLabel.TabIndex = 24;
			this.runtimeLabel.Text = StringTable.StringLookup.GetText2(8654);
			//
			//bindingActionButton
			//
			this.bindingActionButton.BackColor = System.Drawing.Color.Red;
			this.bindingActionButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.bindingActionButton.FlatAppearance.BorderSize = 0;
			this.bindingActionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.bindingActionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bindingActionButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.bindingActionButton.ForeColor = System.Drawing.Color.White;
			this.bindingActionButton.Location = new System.Drawing.Point(312, 23);
			this.bindingActionButton.Margin = new System.Windows.Forms.Padding(4);
			this.bindingActionButton.Name = StringTable.StringLookup.GetText2(8664);
			this.bindingActionButton.Size = new System.Drawing.Size(80, 33);
			this.bindingActionButton.TabIndex = 30;
			this.bindingActionButton.Text = StringTable.StringLookup.GetText2(4490);
			this.bindingActionButton.UseVisualStyleBackColor = false;
			this.bindingActionButton.Click += new System.EventHandler(this.OnBindingActionClick);
			//
			//deleteSiteButton
			//
			this.deleteSiteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.deleteSiteButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.deleteSiteButton.FlatAppearance.BorderSize = 0;
			this.deleteSiteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.deleteSiteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.deleteSiteButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.deleteSiteButton.ForeColor = System.Drawing.Color.White;
			this.deleteSiteButton.Location = new System.Drawing.Point(312, 120);
			this.deleteSiteButton.Margin = new System.Windows.Forms.Padding(4);
			this.deleteSiteButton.Name = StringTable.StringLookup.GetText2(8686);
			this.deleteSiteButton.Size = new System.Drawing.Size(80, 33);
			this.deleteSiteButton.TabIndex = 30;
			this.deleteSiteButton.Text = StringTable.StringLookup.GetText2(8716);
			this.deleteSiteButton.UseVisualStyleBackColor = false;
			this.deleteSiteButton.Click += new System.EventHandler(this.OnDeleteSiteClick);
			//
			//intervalLabel
			//
			this.intervalLabel.AutoSize = true;
			this.intervalLabel.ForeColor = System.Drawing.Color.White;
			this.intervalLabel.Location = new System.Drawing.Point(16, 158);
			this.intervalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.intervalLabel.Name = StringTable.StringLookup.GetText2(4624);
			this.intervalLabel.Size = new System.Drawing.Size(88, 16);
			this.intervalLabel.TabIndex = 22;
			this.intervalLabel.Text = StringTable.StringLookup.GetText2(8728);
			//
			//siteGroupBox
			//
			this.siteGroupBox.Controls.Add(this.siteComboBox);
			this.siteGroupBox.Controls.Add(this.physicalPathTextBox);
			this.siteGroupBox.Controls.Add(this.siteNameTextBox);
			this.siteGroupBox.Controls.Add(this.pathLabel);
			this.siteGroupBox.Controls.Add(this.autoRefreshCheckBox);
			this.siteGroupBox.Controls.Add(this.portLabel);
			this.siteGroupBox.Controls.Add(this.siteNameLabel);
			this.siteGroupBox.Controls.Add(this.createSiteButton);
			this.siteGroupBox.ForeColor = System.Drawing.Color.White;
			this.siteGroupBox.Location = new System.Drawing.Point(7, 3);
			this.siteGroupBox.Name = StringTable.StringLookup.GetText2(4238);
			this.siteGroupBox.Size = new System.Drawing.Size(377, 128);
			this.siteGroupBox.TabIndex = 34;
			this.siteGroupBox.TabStop = false;
			this.siteGroupBox.Text = StringTable.StringLookup.GetText2(8742);
			//
			//siteComboBox
			//
			this.siteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.siteComboBox.FormattingEnabled = true;
			this.siteComboBox.Location = new System.Drawing.Point(76, 25);
			this.siteComboBox.Name = StringTable.StringLookup.GetText2(8758);
			this.siteComboBox.Size = new System.Drawing.Size(201, 24);
			this.siteComboBox.TabIndex = 27;
			this.siteComboBox.SelectedIndexChanged += new System.EventHandler(this.EmptyHandler);
			//
			//physicalPathTextBox
			//
			this.physicalPathTextBox.Location = new System.Drawing.Point(76, 56);
			this.physicalPathTextBox.Name = StringTable.StringLookup.GetText2(8796);
			this.physicalPathTextBox.PasswordChar = '*';
			this.physicalPathTextBox.Size = new System.Drawing.Size(200, 26);
			this.physicalPathTextBox.TabIndex = 29;
			this.toolTip.SetToolTip(this.physicalPathTextBox, StringTable.StringLookup.GetText2(8558));
			this.physicalPathTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseDown);
			this.physicalPathTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseUp);
			//
			//siteNameTextBox
			//
			this.siteNameTextBox.Location = new System.Drawing.Point(76, 89);
			this.siteNameTextBox.Name = StringTable.StringLookup.GetText2(8822);
			this.siteNameTextBox.PasswordChar = '*';
			this.siteNameTextBox.Size = new System.Drawing.Size(200, 26);
			this.siteNameTextBox.TabIndex = 28;
			this.toolTip.SetToolTip(this.siteNameTextBox, StringTable.StringLookup.GetText2(8558));
			this.siteNameTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseDown);
			this.siteNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseUp);
			//
			//pathLabel
			//
			this.pathLabel.AutoSize = true;
			this.pathLabel.Location = new System.Drawing.Point(22, 28);
			this.pathLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.pathLabel.Name = StringTable.StringLookup.GetText2(4852);
			this.pathLabel.Size = new System.Drawing.Size(56, 16);
			this.pathLabel.TabIndex = 25;
			this.pathLabel.Text = StringTable.StringLookup.GetText2(8644);
			//
			//autoRefreshCheckBox
			//
			this.autoRefreshCheckBox.AutoSize = true;
			this.autoRefreshCheckBox.Location = new System.Drawing.Point(283, 39);
			this.autoRefreshCheckBox.Name = StringTable.StringLookup.GetText2(8862);
			this.autoRefreshCheckBox.Size = new System.Drawing.Size(91, 20);
			this.autoRefreshCheckBox.TabIndex = 32;
			this.autoRefreshCheckBox.Text = StringTable.StringLookup.GetText2(8890);
			this.autoRefreshCheckBox.UseVisualStyleBackColor = true;
			this.autoRefreshCheckBox.Visible = false;
			//
			//portLabel
			//
			this.portLabel.AutoSize = true;
			this.portLabel.Location = new System.Drawing.Point(6, 59);
			this.portLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.portLabel.Name = StringTable.StringLookup.GetText2(4890);
			this.portLabel.Size = new System.Drawing.Size(72, 16);
			this.portLabel.TabIndex = 26;
			this.portLabel.Text = StringTable.StringLookup.GetText2(8632);
			//
			//siteNameLabel
			//
			this.siteNameLabel.AutoSize = true;
			this.siteNameLabel.Location = new System.Drawing.Point(22, 92);
			this.siteNameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.siteNameLabel.Name = StringTable.StringLookup.GetText2(4346);
			this.siteNameLabel.Size = new System.Drawing.Size(56, 16);
			this.siteNameLabel.TabIndex = 24;
			this.siteNameLabel.Text = StringTable.StringLookup.GetText2(8654);
			//
			//createSiteButton
			//
			this.createSiteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.createSiteButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.createSiteButton.FlatAppearance.BorderSize = 0;
			this.createSiteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.createSiteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.createSiteButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.createSiteButton.ForeColor = System.Drawing.Color.White;
			this.createSiteButton.Location = new System.Drawing.Point(290, 81);
			this.createSiteButton.Margin = new System.Windows.Forms.Padding(4);
			this.createSiteButton.Name = StringTable.StringLookup.GetText2(8902);
			this.createSiteButton.Size = new System.Drawing.Size(80, 33);
			this.createSiteButton.TabIndex = 30;
			this.createSiteButton.Text = StringTable.StringLookup.GetText2(8950);
			this.createSiteButton.UseVisualStyleBackColor = false;
			this.createSiteButton.Click += new System.EventHandler(this.OnCreateSiteClick);
			//
			//applyPortButton
			//
			this.applyPortButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.applyPortButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.applyPortButton.FlatAppearance.BorderSize = 0;
			this.applyPortButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.applyPortButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.applyPortButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.applyPortButton.ForeColor = System.Drawing.Color.White;
			this.applyPortButton.Location = new System.Drawing.Point(217, 150);
			this.applyPortButton.Margin = new System.Windows.Forms.Padding(4);
			this.applyPortButton.Name = StringTable.StringLookup.GetText2(8962);
			this.applyPortButton.Size = new System.Drawing.Size(80, 33);
			this.applyPortButton.TabIndex = 25;
			this.applyPortButton.Text = StringTable.StringLookup.GetText2(8950);
			this.applyPortButton.UseVisualStyleBackColor = false;
			this.applyPortButton.Click += new System.EventHandler(this.OnApplyPortClick);
			//
			//rdpTab
			//
			this.rdpTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.rdpTab.Controls.Add(this.startAppPoolButton);
			this.rdpTab.Location = new System.Drawing.Point(4, 22);
			this.rdpTab.Name = StringTable.StringLookup.GetText2(8988);
			this.rdpTab.Size = new System.Drawing.Size(982, 202);
			this.rdpTab.TabIndex = 5;
			this.rdpTab.Text = StringTable.StringLookup.GetText2(9008);
			//
			//startAppPoolButton
			//
			this.startAppPoolButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.startAppPoolButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.startAppPoolButton.FlatAppearance.BorderSize = 0;
			this.startAppPoolButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.startAppPoolButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.startAppPoolButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.startAppPoolButton.ForeColor = System.Drawing.Color.White;
			this.startAppPoolButton.Location = new System.Drawing.Point(65, 95);
			this.startAppPoolButton.Margin = new System.Windows.Forms.Padding(4);
			this.startAppPoolButton.Name = StringTable.StringLookup.GetText2(9020);
			this.startAppPoolButton.Size = new System.Drawing.Size(175, 33);
			this.startAppPoolButton.TabIndex = 28;
			this.startAppPoolButton.Text = StringTable.StringLookup.GetText2(9056);
			this.startAppPoolButton.UseVisualStyleBackColor = false;
			this.startAppPoolButton.Click += new System.EventHandler(this.OnStartAppPoolClick);
			//
			//settingsTab
			//
			this.settingsTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
			this.settingsTab.Controls.Add(this.refreshSitesButton);
			this.settingsTab.Location = new System.Drawing.Point(4, 22);
			this.settingsTab.Name = StringTable.StringLookup.GetText2(9072);
			this.settingsTab.Size = new System.Drawing.Size(982, 202);
			this.settingsTab.TabIndex = 6;
			this.settingsTab.Text = StringTable.StringLookup.GetText2(9092);
			//
			//refreshSitesButton
			//
			this.refreshSitesButton.BackColor = System.Drawing.Color.Red;
			this.refreshSitesButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.refreshSitesButton.FlatAppearance.BorderSize = 0;
			this.refreshSitesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.refreshSitesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.refreshSitesButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.refreshSitesButton.ForeColor = System.Drawing.Color.White;
			this.refreshSitesButton.Location = new System.Drawing.Point(65, 44);
			this.refreshSitesButton.Margin = new System.Windows.Forms.Padding(4);
			this.refreshSitesButton.Name = StringTable.StringLookup.GetText2(9104);
			this.refreshSitesButton.Size = new System.Drawing.Size(83, 44);
			this.refreshSitesButton.TabIndex = 31;
			this.refreshSitesButton.Text = StringTable.StringLookup.GetText2(9138);
			this.refreshSitesButton.UseVisualStyleBackColor = false;
			this.refreshSitesButton.Click += new System.EventHandler(this.OnRefreshSitesClick);
			//
			//startIisButton
			//
			this.startIisButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.startIisButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.startIisButton.FlatAppearance.BorderSize = 0;
			this.startIisButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.startIisButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.startIisButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.startIisButton.ForeColor = System.Drawing.Color.White;
			this.startIisButton.Location = new System.Drawing.Point(111, 71);
			this.startIisButton.Margin = new System.Windows.Forms.Padding(4);
			this.startIisButton.Name = StringTable.StringLookup.GetText2(9150);
			this.startIisButton.Size = new System.Drawing.Size(137, 33);
			this.startIisButton.TabIndex = 27;
			this.startIisButton.Text = StringTable.StringLookup.GetText2(9184);
			this.startIisButton.UseVisualStyleBackColor = false;
			this.startIisButton.Click += new System.EventHandler(this.OnStartIisClick);
			//
			//restartIisButton
			//
			this.restartIisButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(199)))), ((int)(((byte)(129)))));
			this.restartIisButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.restartIisButton.FlatAppearance.BorderSize = 0;
			this.restartIisButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
			this.restartIisButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.restartIisButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 11F);
			this.restartIisButton.ForeColor = System.Drawing.Color.White;
			this.restartIisButton.Location = new System.Drawing.Point(111, 17);
			this.restartIisButton.Margin = new System.Windows.Forms.Padding(4);
			this.restartIisButton.Name = StringTable.StringLookup.GetText2(9202);
			this.restartIisButton.Size = new System.Drawing.Size(137, 33);
			this.restartIisButton.TabIndex = 27;
			this.restartIisButton.Text = StringTable.StringLookup.GetText2(9244);
			this.restartIisButton.UseVisualStyleBackColor = false;
			this.restartIisButton.Click += new System.EventHandler(this.OnRestartIisClick);
			//
			//Form08_OhterAction
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.progressPanel);
			this.Controls.Add(this.mainTabControl);
			this.Controls.Add(this.logGroupBox);
			this.Font = new System.Drawing.Font("微软雅黑", 12);
			this.Name = "Form08_OhterAction";
			this.ShowBorderLine = true;
			this.ShowClose = true;
			this.ShowMax = true;
			this.ShowMiddleLine = true;
			this.ShowMin = true;
			this.ShowTitle = true;
			this.Text = "其他操作";
			this.Controls.SetChildIndex(this.logGroupBox, 0);
			this.Controls.SetChildIndex(this.mainTabControl, 0);
			this.Controls.SetChildIndex(this.progressPanel, 0);
			this.logGroupBox.ResumeLayout(false);
			this.logGroupBox.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.progressPanel.ResumeLayout(false);
			this.progressPanel.PerformLayout();
			this.mainTabControl.ResumeLayout(false);
			this.siteTab.ResumeLayout(false);
			this.siteTab.PerformLayout();
			this.appPoolTab.ResumeLayout(false);
			this.appPoolTab.PerformLayout();
			this.poolTab.ResumeLayout(false);
			this.poolTab.PerformLayout();
			this.logTab.ResumeLayout(false);
			this.logTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
			this.bindingGroupBox.ResumeLayout(false);
			this.bindingGroupBox.PerformLayout();
			this.siteGroupBox.ResumeLayout(false);
			this.siteGroupBox.PerformLayout();
			this.rdpTab.ResumeLayout(false);
			this.settingsTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
