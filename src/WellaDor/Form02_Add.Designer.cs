namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.descriptionBox = new System.Windows.Forms.RichTextBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.domainLabel = new System.Windows.Forms.Label();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.redirectTextBox = new System.Windows.Forms.TextBox();
            this.aspParentPathCheckBox = new System.Windows.Forms.CheckBox();
            this.enable32BitCheckBox = new System.Windows.Forms.CheckBox();
            this.sitePathLabel = new System.Windows.Forms.Label();
            this.browseLabel = new System.Windows.Forms.Label();
            this.hostsTextBox = new System.Windows.Forms.TextBox();
            this.ipComboBox = new System.Windows.Forms.ComboBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.portNumeric = new System.Windows.Forms.NumericUpDown();
            this.portLabel = new System.Windows.Forms.Label();
            this.deleteButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.importButton = new System.Windows.Forms.Button();
            this.createSitesButton = new System.Windows.Forms.Button();
            this.addSiteButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tipLabel = new System.Windows.Forms.Label();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionBox
            // 
            this.descriptionBox.ContextMenuStrip = this.contextMenu;
            this.descriptionBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 9F);
            this.descriptionBox.Location = new System.Drawing.Point(16, 39);
            this.descriptionBox.Margin = new System.Windows.Forms.Padding(4);
            this.descriptionBox.Name = StringTable.StringLookup.GetText2(14028);
            this.descriptionBox.Size = new System.Drawing.Size(400, 365);
            this.descriptionBox.TabIndex = 28;
            this.descriptionBox.Text = "";
            this.descriptionBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClickParse);
            this.descriptionBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
            this.descriptionBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyUp);
            // 
            // contextMenu
            // 
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.pasteMenuItem,
            this.menuSeparator,
            this.deleteMenuItem,
            this.selectAllMenuItem});
            this.contextMenu.Name = StringTable.StringLookup.GetText2(15634);
            this.contextMenu.Size = new System.Drawing.Size(101, 98);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = StringTable.StringLookup.GetText2(15672);
            this.copyMenuItem.Size = new System.Drawing.Size(100, 22);
            this.copyMenuItem.Text = StringTable.StringLookup.GetText2(15714);
            this.copyMenuItem.Click += new System.EventHandler(this.OnCopyMenuClick);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = StringTable.StringLookup.GetText2(15722);
            this.pasteMenuItem.Size = new System.Drawing.Size(100, 22);
            this.pasteMenuItem.Text = StringTable.StringLookup.GetText2(15766);
            this.pasteMenuItem.Click += new System.EventHandler(this.OnPasteMenuClick);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = StringTable.StringLookup.GetText2(15774);
            this.menuSeparator.Size = new System.Drawing.Size(97, 6);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = StringTable.StringLookup.GetText2(15814);
            this.deleteMenuItem.Size = new System.Drawing.Size(100, 22);
            this.deleteMenuItem.Text = StringTable.StringLookup.GetText2(15856);
            this.deleteMenuItem.Click += new System.EventHandler(this.OnClearInputClick);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = StringTable.StringLookup.GetText2(15864);
            this.selectAllMenuItem.Size = new System.Drawing.Size(100, 22);
            this.selectAllMenuItem.Text = StringTable.StringLookup.GetText2(15906);
            this.selectAllMenuItem.Click += new System.EventHandler(this.OnSelectAllMenuClick);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nameTextBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.nameTextBox.Location = new System.Drawing.Point(550, 44);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.nameTextBox.Name = StringTable.StringLookup.GetText2(15914);
            this.nameTextBox.Size = new System.Drawing.Size(380, 22);
            this.nameTextBox.TabIndex = 32;
            this.toolTip.SetToolTip(this.nameTextBox, StringTable.StringLookup.GetText2(15942));
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.titleLabel.AutoSize = true;
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Location = new System.Drawing.Point(449, 44);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleLabel.Name = StringTable.StringLookup.GetText2(4052);
            this.titleLabel.Size = new System.Drawing.Size(90, 22);
            this.titleLabel.TabIndex = 31;
            this.titleLabel.Text = StringTable.StringLookup.GetText2(16010);
            // 
            // hintLabel
            // 
            this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hintLabel.AutoSize = true;
            this.hintLabel.BackColor = System.Drawing.Color.Transparent;
            this.hintLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hintLabel.ForeColor = System.Drawing.Color.White;
            this.hintLabel.Location = new System.Drawing.Point(449, 378);
            this.hintLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.hintLabel.Name = StringTable.StringLookup.GetText2(1954);
            this.hintLabel.Size = new System.Drawing.Size(90, 22);
            this.hintLabel.TabIndex = 31;
            this.hintLabel.Text = StringTable.StringLookup.GetText2(16024);
            // 
            // pathLabel
            // 
            this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathLabel.AutoSize = true;
            this.pathLabel.BackColor = System.Drawing.Color.Transparent;
            this.pathLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pathLabel.ForeColor = System.Drawing.Color.White;
            this.pathLabel.Location = new System.Drawing.Point(449, 82);
            this.pathLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pathLabel.Name = StringTable.StringLookup.GetText2(4118);
            this.pathLabel.Size = new System.Drawing.Size(90, 22);
            this.pathLabel.TabIndex = 31;
            this.pathLabel.Text = StringTable.StringLookup.GetText2(16038);
            // 
            // domainLabel
            // 
            this.domainLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.domainLabel.AutoSize = true;
            this.domainLabel.BackColor = System.Drawing.Color.Transparent;
            this.domainLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.domainLabel.ForeColor = System.Drawing.Color.White;
            this.domainLabel.Location = new System.Drawing.Point(433, 343);
            this.domainLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.domainLabel.Name = StringTable.StringLookup.GetText2(4624);
            this.domainLabel.Size = new System.Drawing.Size(104, 22);
            this.domainLabel.TabIndex = 31;
            this.domainLabel.Text = StringTable.StringLookup.GetText2(16052);
            // 
            // pathTextBox
            // 
            this.pathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathTextBox.BackColor = System.Drawing.Color.White;
            this.pathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pathTextBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.pathTextBox.Location = new System.Drawing.Point(550, 378);
            this.pathTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.pathTextBox.Name = StringTable.StringLookup.GetText2(16070);
            this.pathTextBox.Size = new System.Drawing.Size(354, 22);
            this.pathTextBox.TabIndex = 32;
            this.toolTip.SetToolTip(this.pathTextBox, StringTable.StringLookup.GetText2(16098));
            // 
            // redirectTextBox
            // 
            this.redirectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redirectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.redirectTextBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.redirectTextBox.Location = new System.Drawing.Point(550, 342);
            this.redirectTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.redirectTextBox.Name = StringTable.StringLookup.GetText2(16122);
            this.redirectTextBox.Size = new System.Drawing.Size(356, 22);
            this.redirectTextBox.TabIndex = 32;
            this.toolTip.SetToolTip(this.redirectTextBox, StringTable.StringLookup.GetText2(16148));
            // 
            // aspParentPathCheckBox
            // 
            this.aspParentPathCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aspParentPathCheckBox.AutoSize = true;
            this.aspParentPathCheckBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.aspParentPathCheckBox.ForeColor = System.Drawing.Color.White;
            this.aspParentPathCheckBox.Location = new System.Drawing.Point(549, 303);
            this.aspParentPathCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.aspParentPathCheckBox.Name = StringTable.StringLookup.GetText2(16168);
            this.aspParentPathCheckBox.Size = new System.Drawing.Size(174, 26);
            this.aspParentPathCheckBox.TabIndex = 35;
            this.aspParentPathCheckBox.Text = StringTable.StringLookup.GetText2(16200);
            this.toolTip.SetToolTip(this.aspParentPathCheckBox, StringTable.StringLookup.GetText2(16224));
            this.aspParentPathCheckBox.UseVisualStyleBackColor = true;
            // 
            // enable32BitCheckBox
            // 
            this.enable32BitCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.enable32BitCheckBox.AutoSize = true;
            this.enable32BitCheckBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.enable32BitCheckBox.ForeColor = System.Drawing.Color.White;
            this.enable32BitCheckBox.Location = new System.Drawing.Point(549, 264);
            this.enable32BitCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enable32BitCheckBox.Name = StringTable.StringLookup.GetText2(16296);
            this.enable32BitCheckBox.Size = new System.Drawing.Size(161, 26);
            this.enable32BitCheckBox.TabIndex = 35;
            this.enable32BitCheckBox.Text = StringTable.StringLookup.GetText2(16326);
            this.toolTip.SetToolTip(this.enable32BitCheckBox, StringTable.StringLookup.GetText2(16348));
            this.enable32BitCheckBox.UseVisualStyleBackColor = true;
            // 
            // sitePathLabel
            // 
            this.sitePathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sitePathLabel.BackColor = System.Drawing.Color.Transparent;
            this.sitePathLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sitePathLabel.ForeColor = System.Drawing.Color.White;
            this.sitePathLabel.Location = new System.Drawing.Point(20, 84);
            this.sitePathLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sitePathLabel.Name = StringTable.StringLookup.GetText2(16420);
            this.sitePathLabel.Size = new System.Drawing.Size(397, 39);
            this.sitePathLabel.TabIndex = 31;
            this.sitePathLabel.Text = StringTable.StringLookup.GetText2(16458);
            this.sitePathLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.sitePathLabel.Visible = false;
            // 
            // browseLabel
            // 
            this.browseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseLabel.AutoSize = true;
            this.browseLabel.BackColor = System.Drawing.Color.Transparent;
            this.browseLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F, System.Drawing.FontStyle.Bold);
            this.browseLabel.ForeColor = System.Drawing.Color.White;
            this.browseLabel.Location = new System.Drawing.Point(903, 375);
            this.browseLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.browseLabel.Name = StringTable.StringLookup.GetText2(4890);
            this.browseLabel.Size = new System.Drawing.Size(21, 19);
            this.browseLabel.TabIndex = 31;
            this.browseLabel.Text = StringTable.StringLookup.GetText2(1944);
            this.browseLabel.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // hostsTextBox
            // 
            this.hostsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hostsTextBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.hostsTextBox.Location = new System.Drawing.Point(550, 86);
            this.hostsTextBox.Multiline = true;
            this.hostsTextBox.Name = StringTable.StringLookup.GetText2(16514);
            this.hostsTextBox.Size = new System.Drawing.Size(380, 171);
            this.hostsTextBox.TabIndex = 39;
            this.toolTip.SetToolTip(this.hostsTextBox, StringTable.StringLookup.GetText2(16546));
            // 
            // ipComboBox
            // 
            this.ipComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipComboBox.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.ipComboBox.FormattingEnabled = true;
            this.ipComboBox.Location = new System.Drawing.Point(577, 85);
            this.ipComboBox.Name = StringTable.StringLookup.GetText2(16666);
            this.ipComboBox.Size = new System.Drawing.Size(240, 24);
            this.ipComboBox.TabIndex = 41;
            this.ipComboBox.Text = StringTable.StringLookup.GetText2(13620);
            this.ipComboBox.Visible = false;
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.BackColor = System.Drawing.Color.Transparent;
            this.ipAddressLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ipAddressLabel.ForeColor = System.Drawing.Color.White;
            this.ipAddressLabel.Location = new System.Drawing.Point(545, 86);
            this.ipAddressLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ipAddressLabel.Name = StringTable.StringLookup.GetText2(2052);
            this.ipAddressLabel.Size = new System.Drawing.Size(26, 22);
            this.ipAddressLabel.TabIndex = 31;
            this.ipAddressLabel.Text = StringTable.StringLookup.GetText2(16692);
            this.ipAddressLabel.Visible = false;
            // 
            // portNumeric
            // 
            this.portNumeric.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.portNumeric.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.portNumeric.Location = new System.Drawing.Point(869, 84);
            this.portNumeric.Name = StringTable.StringLookup.GetText2(16700);
            this.portNumeric.Size = new System.Drawing.Size(58, 26);
            this.portNumeric.TabIndex = 42;
            this.portNumeric.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.portNumeric.Visible = false;
            // 
            // portLabel
            // 
            this.portLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.portLabel.AutoSize = true;
            this.portLabel.BackColor = System.Drawing.Color.Transparent;
            this.portLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.portLabel.ForeColor = System.Drawing.Color.White;
            this.portLabel.Location = new System.Drawing.Point(817, 86);
            this.portLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.portLabel.Name = StringTable.StringLookup.GetText2(4572);
            this.portLabel.Size = new System.Drawing.Size(42, 22);
            this.portLabel.TabIndex = 31;
            this.portLabel.Text = StringTable.StringLookup.GetText2(16740);
            this.portLabel.Visible = false;
            // 
            // deleteButton
            // 
            this.deleteButton.BackColor = System.Drawing.Color.Yellow;
            this.deleteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.deleteButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F);
            this.deleteButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(189)))), ((int)(((byte)(113)))));
            this.deleteButton.Location = new System.Drawing.Point(16, 417);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4);
            this.deleteButton.Name = StringTable.StringLookup.GetText2(16748);
            this.deleteButton.Size = new System.Drawing.Size(90, 32);
            this.deleteButton.TabIndex = 43;
            this.deleteButton.Text = StringTable.StringLookup.GetText2(16782);
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteSitesClick);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.BackColor = System.Drawing.Color.White;
            this.saveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.saveButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F);
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(189)))), ((int)(((byte)(113)))));
            this.saveButton.Location = new System.Drawing.Point(845, 417);
            this.saveButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveButton.Name = StringTable.StringLookup.GetText2(16794);
            this.saveButton.Size = new System.Drawing.Size(90, 32);
            this.saveButton.TabIndex = 43;
            this.saveButton.Text = StringTable.StringLookup.GetText2(16824);
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Visible = false;
            this.saveButton.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.progressBar.Location = new System.Drawing.Point(0, 24);
            this.progressBar.Name = StringTable.StringLookup.GetText2(2024);
            this.progressBar.Size = new System.Drawing.Size(948, 38);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 44;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.ForeColor = System.Drawing.Color.Yellow;
            this.statusLabel.Location = new System.Drawing.Point(6, 2);
            this.statusLabel.Name = StringTable.StringLookup.GetText2(16836);
            this.statusLabel.Size = new System.Drawing.Size(35, 21);
            this.statusLabel.TabIndex = 45;
            this.statusLabel.Text = StringTable.StringLookup.GetText2(16862);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel.Controls.Add(this.progressBar);
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Location = new System.Drawing.Point(0, 350);
            this.bottomPanel.Name = StringTable.StringLookup.GetText2(16872);
            this.bottomPanel.Size = new System.Drawing.Size(948, 58);
            this.bottomPanel.TabIndex = 46;
            this.bottomPanel.Visible = false;
            // 
            // importButton
            // 
            this.importButton.BackColor = System.Drawing.Color.White;
            this.importButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.importButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F);
            this.importButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(189)))), ((int)(((byte)(113)))));
            this.importButton.Location = new System.Drawing.Point(182, 417);
            this.importButton.Margin = new System.Windows.Forms.Padding(4);
            this.importButton.Name = StringTable.StringLookup.GetText2(16898);
            this.importButton.Size = new System.Drawing.Size(90, 32);
            this.importButton.TabIndex = 43;
            this.importButton.Text = StringTable.StringLookup.GetText2(14156);
            this.importButton.UseVisualStyleBackColor = false;
            this.importButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // createSitesButton
            // 
            this.createSitesButton.BackColor = System.Drawing.Color.White;
            this.createSitesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.createSitesButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F);
            this.createSitesButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(189)))), ((int)(((byte)(113)))));
            this.createSitesButton.Location = new System.Drawing.Point(338, 417);
            this.createSitesButton.Margin = new System.Windows.Forms.Padding(4);
            this.createSitesButton.Name = StringTable.StringLookup.GetText2(16920);
            this.createSitesButton.Size = new System.Drawing.Size(90, 32);
            this.createSitesButton.TabIndex = 43;
            this.createSitesButton.Text = StringTable.StringLookup.GetText2(16946);
            this.createSitesButton.UseVisualStyleBackColor = false;
            this.createSitesButton.Click += new System.EventHandler(this.OnCreateSitesClick);
            // 
            // addSiteButton
            // 
            this.addSiteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addSiteButton.BackColor = System.Drawing.Color.White;
            this.addSiteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.addSiteButton.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 10F);
            this.addSiteButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(189)))), ((int)(((byte)(113)))));
            this.addSiteButton.Location = new System.Drawing.Point(845, 417);
            this.addSiteButton.Margin = new System.Windows.Forms.Padding(4);
            this.addSiteButton.Name = StringTable.StringLookup.GetText2(16958);
            this.addSiteButton.Size = new System.Drawing.Size(90, 32);
            this.addSiteButton.TabIndex = 43;
            this.addSiteButton.Text = StringTable.StringLookup.GetText2(16984);
            this.addSiteButton.UseVisualStyleBackColor = false;
            this.addSiteButton.Click += new System.EventHandler(this.OnRunAddCommand);
            // 
            // tipLabel
            // 
            this.tipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tipLabel.AutoSize = true;
            this.tipLabel.BackColor = System.Drawing.Color.Transparent;
            this.tipLabel.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 9F, System.Drawing.FontStyle.Bold);
            this.tipLabel.ForeColor = System.Drawing.Color.White;
            this.tipLabel.Location = new System.Drawing.Point(463, 106);
            this.tipLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tipLabel.Name = StringTable.StringLookup.GetText2(4074);
            this.tipLabel.Size = new System.Drawing.Size(74, 17);
            this.tipLabel.TabIndex = 31;
            this.tipLabel.Text = StringTable.StringLookup.GetText2(16996);
            // 
            // Form02_Add
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
            this.ClientSize = new System.Drawing.Size(948, 460);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.hostsTextBox);
            this.Controls.Add(this.redirectTextBox);
            this.Controls.Add(this.pathTextBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.descriptionBox);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.createSitesButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.portNumeric);
            this.Controls.Add(this.ipComboBox);
            this.Controls.Add(this.enable32BitCheckBox);
            this.Controls.Add(this.aspParentPathCheckBox);
            this.Controls.Add(this.sitePathLabel);
            this.Controls.Add(this.domainLabel);
            this.Controls.Add(this.browseLabel);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.ipAddressLabel);
            this.Controls.Add(this.tipLabel);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.addSiteButton);
            this.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = StringTable.StringLookup.GetText2(17016);
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = StringTable.StringLookup.GetText2(17040);
            this.Controls.SetChildIndex(this.addSiteButton, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.hintLabel, 0);
            this.Controls.SetChildIndex(this.pathLabel, 0);
            this.Controls.SetChildIndex(this.tipLabel, 0);
            this.Controls.SetChildIndex(this.ipAddressLabel, 0);
            this.Controls.SetChildIndex(this.portLabel, 0);
            this.Controls.SetChildIndex(this.browseLabel, 0);
            this.Controls.SetChildIndex(this.domainLabel, 0);
            this.Controls.SetChildIndex(this.sitePathLabel, 0);
            this.Controls.SetChildIndex(this.aspParentPathCheckBox, 0);
            this.Controls.SetChildIndex(this.enable32BitCheckBox, 0);
            this.Controls.SetChildIndex(this.ipComboBox, 0);
            this.Controls.SetChildIndex(this.portNumeric, 0);
            this.Controls.SetChildIndex(this.deleteButton, 0);
            this.Controls.SetChildIndex(this.createSitesButton, 0);
            this.Controls.SetChildIndex(this.importButton, 0);
            this.Controls.SetChildIndex(this.descriptionBox, 0);
            this.Controls.SetChildIndex(this.nameTextBox, 0);
            this.Controls.SetChildIndex(this.pathTextBox, 0);
            this.Controls.SetChildIndex(this.redirectTextBox, 0);
            this.Controls.SetChildIndex(this.hostsTextBox, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
