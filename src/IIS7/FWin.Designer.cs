using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IIS7;

partial class FWin
{
    public bool ShowBorderLine
    {
        get
        {
            return pnlBorderLeft.Visible;
        }
        set
        {
            pnlBorderRight.Visible = value;
            pnlBorderLeft.Visible = value;
            pnlBorderTop.Visible = value;
            pnlBorderBottom.Visible = value;
        }
    }

    public bool ShowMiddleLine
    {
        get
        {
            return pnlMiddleLine.Visible;
        }
        set
        {
            pnlMiddleLine.Visible = value;
        }
    }

    public int ShowBorderLineThick
    {
        get
        {
            return pnlBorderLeft.Width;
        }
        set
        {
            pnlBorderLeft.Width = value;
            pnlBorderRight.Width = value;
            pnlBorderBottom.Height = value;
            pnlBorderTop.Height = value;
        }
    }

    public Color ShowBorderColor
    {
        get
        {
            return pnlBorderLeft.BackColor;
        }
        set
        {
            pnlBorderLeft.BackColor = value;
            pnlBorderRight.BackColor = value;
            pnlBorderBottom.BackColor = value;
            pnlMiddleLine.BackColor = value;
            pnlBorderTop.BackColor = value;
        }
    }

    public bool ShowClose
    {
        get
        {
            return picClose.Visible;
        }
        set
        {
            picClose.Visible = value;
            ResetBtn();
        }
    }

    public bool ShowMin
    {
        get
        {
            return picMin.Visible;
        }
        set
        {
            picMin.Visible = value;
            ResetBtn();
        }
    }

    public bool ShowMax
    {
        get
        {
            return picMax.Visible;
        }
        set
        {
            picMax.Visible = value;
            ResetBtn();
        }
    }

    private bool showRadius = false;

    public bool ShowRadius
    {
        get
        {
            return showRadius;
        }
        set
        {
            showRadius = value;
        }
    }

    public int ShowTitleHeight
    {
        get
        {
            return pnlTitle.Height;
        }
        set
        {
            pnlTitle.Height = value;
        }
    }

    public bool ShowTitle
    {
        get
        {
            return lblTitle.Visible;
        }
        set
        {
            lblTitle.Visible = value;
        }
    }

    protected bool enClose = true;
    private int regionTop = 0;
    private int cornerRadius = 30;
    private System.Windows.Forms.PictureBox picClose;
    private System.Windows.Forms.PictureBox picMax;
    private System.Windows.Forms.PictureBox picMin;
    private System.Windows.Forms.Panel pnlBorderLeft;
    private System.Windows.Forms.Panel pnlBorderTop;
    private System.Windows.Forms.Panel pnlBorderRight;
    private System.Windows.Forms.Panel pnlBorderBottom;
    private System.Windows.Forms.Panel pnlMiddleLine;
    private System.Windows.Forms.Panel pnlTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.PictureBox picTitle;
    private System.Windows.Forms.PictureBox picMinNormal;
    private System.Windows.Forms.GroupBox grpImages;
    private System.Windows.Forms.PictureBox picCloseHover;
    private System.Windows.Forms.PictureBox picMaxHover;
    private System.Windows.Forms.PictureBox picMinHover;
    private System.Windows.Forms.PictureBox picCloseNormal;
    private System.Windows.Forms.PictureBox picMaxNormal;

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern bool SendMessage(nint hwnd, int wMsg, int wParam, int lParam);
    public const int WM_SYSCOMMAND = 274;
    public const int SC_MOVE = 61456;
    public const int HTCAPTION = 2;

    private System.ComponentModel.IContainer components = null;

    public FWin()
        : base()
    {
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FWin_FormClosing);
        this.Load += new EventHandler(this.FWin_Load);
        InitializeComponent();
        this.FontChanged += new EventHandler(this.FWin_FontChanged);
    }

    private void AttachResizeEnd()
    {
        this.ResizeEnd += new EventHandler(this.FWin_ResizeEnd);
    }

    /// <summary>
    /// MDIForm处理最小化时问题
    /// </summary>
    private void FWin_ResizeEnd(object sender, EventArgs e)
    {
        if (this.ParentForm != null && this.WindowState == FormWindowState.Minimized)
        {
            this.ParentForm.WindowState = this.WindowState;
        }
    }

    private void FWin_FontChanged(object sender, EventArgs e)
    {
        this.lblTitle.Font = this.Font;
    }

    private void FWin_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (this.enClose == false)
        {
            e.Cancel = true;
        }
    }

    protected List<Control> GetAllControls(Control T)
    {
        List<Control> ctrls = new();
        foreach (Control c in T.Controls)
        {
            if (c.Controls.Count > 0)
                ctrls.AddRange(GetAllControls(c));
            else
                ctrls.Add(c);
        }
        return ctrls;
    }

    /// <summary>
    /// 字体设置方法
    /// </summary>
    protected void ResetFont(System.Windows.Forms.Form fm)
    {
        var fmFactor = fm.CreateGraphics().DpiX / 96f;
        if (fmFactor == 1f)
            return;

        foreach (Control child in fm.Controls)
        {
            if (child is UserControl)
                continue;

            if (child is Panel || child is GroupBox)
            {
                var allControl = GetAllControls(child);
                foreach (var item in allControl)
                {
                    if (item is TextBox || item is ComboBox || item is GroupBox || item is Label)
                    {
                        item.Font = new Font(item.Font.FontFamily, item.Font.Size / fmFactor);
                    }
                }
            }

            if (child is TextBox || child is ComboBox || child is GroupBox || child is Label)
            {
                child.Font = new Font(child.Font.FontFamily, child.Font.Size / fmFactor);
            }
        }
    }

    private void FWin_Load(object sender, EventArgs e)
    {
        this.picClose.BringToFront();
        this.picMax.BringToFront();
        this.picMin.BringToFront();
        this.pnlBorderLeft.BringToFront();
        this.pnlBorderBottom.BringToFront();
        this.pnlBorderRight.BringToFront();
        this.pnlBorderTop.BringToFront();
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.FWin_Paint);
        this.Resize += new EventHandler(this.FWin_Resize);
        this.FWin_Resize(this, EventArgs.Empty);
        this.lblTitle.Text = this.Text;
    }

    private void FWin_Resize(object sender, EventArgs e)
    {
        ResetBtn();
        if (this.showRadius)
        {
            this.Region = null;
            this.SetWindowRegionRadius();
        }
    }

    protected void ResetBtn()
    {
        lblTitle.Text = this.Text;
        pnlBorderLeft.Height = this.Height;
        pnlBorderBottom.Width = this.Width;
        pnlBorderBottom.Top = this.Height - pnlBorderBottom.Height;
        pnlBorderRight.Height = this.Height;
        pnlBorderRight.Left = this.Width - pnlBorderRight.Width;
        pnlBorderTop.Width = this.Width;
        pnlMiddleLine.Top = pnlTitle.Height - 1;
        pnlMiddleLine.Width = pnlTitle.Width;

        var width = this.Width;
        if (picClose.Visible)
        {
            width = this.Width - picClose.Width;
        }
        picClose.Left = this.Width - picClose.Width - 2;
        picMax.Left = width - picMax.Width;
        picMin.Left = picMax.Left - picMin.Width;
        if (picMax.Visible)
        {
            width -= picMax.Width;
        }
        picMin.Left = width - picMin.Width;
    }

    private void FWin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {

    }

    private void picMin_Click(object sender, EventArgs e)
    {
        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
    }

    private void picMax_Click(object sender, EventArgs e)
    {
        if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            return;
        }

        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
    }

    private void FWin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {

    }

    private void picClose_Click(object sender, EventArgs e)
    {
        this.Visible = false;
        this.Close();
    }

    private void picMin_MouseEnter(object sender, EventArgs e)
    {
        picMin.Image = picMinHover.Image;
    }

    private void picMin_MouseLeave(object sender, EventArgs e)
    {
        picMin.Image = picMinNormal.Image;
    }

    private void picMax_MouseEnter(object sender, EventArgs e)
    {
        picMax.Image = picMaxHover.Image;
    }

    private void picMax_MouseLeave(object sender, EventArgs e)
    {
        picMax.Image = picMaxNormal.Image;
    }

    private void picClose_MouseEnter(object sender, EventArgs e)
    {
        picClose.Image = picCloseHover.Image;
    }

    private void picClose_MouseLeave(object sender, EventArgs e)
    {
        picClose.Image = picCloseNormal.Image;
    }

    public void SetWindowRegionRadius()
    {
        System.Drawing.Drawing2D.GraphicsPath graphicsPath;
        Rectangle rect = new Rectangle(0, this.regionTop, this.Width, this.Height - this.regionTop);
        graphicsPath = this.GetRoundedRectPath(rect, this.cornerRadius);
        this.Region = new System.Drawing.Region(graphicsPath);
        graphicsPath.Dispose();
    }

    private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
    {
        int diameter = radius;
        Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
        System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();

        myPath.AddArc(arcRect, 180, 90);
        arcRect.X = rect.Right - diameter;
        myPath.AddArc(arcRect, 270, 90);
        arcRect.Y = rect.Bottom - diameter;
        myPath.AddArc(arcRect, 0, 90);
        arcRect.X = rect.Left;
        myPath.AddArc(arcRect, 90, 90);

        myPath.CloseFigure();

        return myPath;
    }

    private void pnlTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (this.ShowMax && e.Clicks > 1)
        {
            this.ToggleMaximize();
        }
        else
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }
    }

    private void pnlTitle_DoubleClick(object sender, EventArgs e)
    {

    }

    private void ToggleMaximize()
    {
        if (this.WindowState == FormWindowState.Normal)
        {
            this.WindowState = FormWindowState.Maximized;
        }
        else
        {
            this.WindowState = FormWindowState.Normal;
        }
    }

    private void pnlTitle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {

    }

    private void pnlTitle_Click(object sender, EventArgs e)
    {

    }

    private void picTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (this.ShowMax && e.Clicks > 1)
        {
            this.ToggleMaximize();
        }
        else
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }
    }

    private void picTitle_DoubleClick(object sender, EventArgs e)
    {

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FWin));
        pnlTitle = new System.Windows.Forms.Panel();
        picMin = new System.Windows.Forms.PictureBox();
        grpImages = new System.Windows.Forms.GroupBox();
        picCloseHover = new System.Windows.Forms.PictureBox();
        picMaxHover = new System.Windows.Forms.PictureBox();
        picMinHover = new System.Windows.Forms.PictureBox();
        picCloseNormal = new System.Windows.Forms.PictureBox();
        picMaxNormal = new System.Windows.Forms.PictureBox();
        picMinNormal = new System.Windows.Forms.PictureBox();
        pnlMiddleLine = new System.Windows.Forms.Panel();
        lblTitle = new System.Windows.Forms.Label();
        picClose = new System.Windows.Forms.PictureBox();
        picMax = new System.Windows.Forms.PictureBox();
        picTitle = new System.Windows.Forms.PictureBox();
        pnlBorderLeft = new System.Windows.Forms.Panel();
        pnlBorderBottom = new System.Windows.Forms.Panel();
        pnlBorderRight = new System.Windows.Forms.Panel();
        pnlBorderTop = new System.Windows.Forms.Panel();
        this.pnlTitle.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picMin)).BeginInit();
        this.grpImages.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picCloseHover)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMaxHover)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMinHover)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picCloseNormal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMaxNormal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMinNormal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMax)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlTitle
        // 
        this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
        this.pnlTitle.Controls.Add(this.picMin);
        this.pnlTitle.Controls.Add(this.grpImages);
        this.pnlTitle.Controls.Add(this.pnlMiddleLine);
        this.pnlTitle.Controls.Add(this.lblTitle);
        this.pnlTitle.Controls.Add(this.picClose);
        this.pnlTitle.Controls.Add(this.picMax);
        this.pnlTitle.Controls.Add(this.picTitle);
        this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.pnlTitle.Location = new System.Drawing.Point(0, 0);
        this.pnlTitle.Margin = new System.Windows.Forms.Padding(4);
        this.pnlTitle.Name = StringTable.StringLookup.GetText2(31216);
        this.pnlTitle.Size = new System.Drawing.Size(400, 34);
        this.pnlTitle.TabIndex = 26;
        this.pnlTitle.Click += new System.EventHandler(this.pnlTitle_Click);
        this.pnlTitle.DoubleClick += new System.EventHandler(this.pnlTitle_DoubleClick);
        this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
        this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseUp);
        // 
        // picMin
        // 
        this.picMin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.picMin.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31246))));
        this.picMin.Location = new System.Drawing.Point(300, 0);
        this.picMin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.picMin.Name = StringTable.StringLookup.GetText2(22396);
        this.picMin.Size = new System.Drawing.Size(31, 32);
        this.picMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMin.TabIndex = 18;
        this.picMin.TabStop = false;
        this.picMin.Visible = false;
        this.picMin.Click += new System.EventHandler(this.picMin_Click);
        this.picMin.MouseEnter += new System.EventHandler(this.picMin_MouseEnter);
        this.picMin.MouseLeave += new System.EventHandler(this.picMin_MouseLeave);
        // 
        // grpImages
        // 
        this.grpImages.Controls.Add(this.picCloseHover);
        this.grpImages.Controls.Add(this.picMaxHover);
        this.grpImages.Controls.Add(this.picMinHover);
        this.grpImages.Controls.Add(this.picCloseNormal);
        this.grpImages.Controls.Add(this.picMaxNormal);
        this.grpImages.Controls.Add(this.picMinNormal);
        this.grpImages.Location = new System.Drawing.Point(317, 8);
        this.grpImages.Name = StringTable.StringLookup.GetText2(31276);
        this.grpImages.Size = new System.Drawing.Size(10, 10);
        this.grpImages.TabIndex = 28;
        this.grpImages.TabStop = false;
        this.grpImages.Visible = false;
        // 
        // picCloseHover
        // 
        this.picCloseHover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picCloseHover.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31326))));
        this.picCloseHover.Location = new System.Drawing.Point(81, 48);
        this.picCloseHover.Name = StringTable.StringLookup.GetText2(31356);
        this.picCloseHover.Size = new System.Drawing.Size(31, 22);
        this.picCloseHover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picCloseHover.TabIndex = 27;
        this.picCloseHover.TabStop = false;
        // 
        // picMaxHover
        // 
        this.picMaxHover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picMaxHover.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31374))));
        this.picMaxHover.Location = new System.Drawing.Point(44, 48);
        this.picMaxHover.Name = StringTable.StringLookup.GetText2(31400);
        this.picMaxHover.Size = new System.Drawing.Size(31, 22);
        this.picMaxHover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMaxHover.TabIndex = 27;
        this.picMaxHover.TabStop = false;
        // 
        // picMinHover
        // 
        this.picMinHover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picMinHover.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31414))));
        this.picMinHover.Location = new System.Drawing.Point(6, 48);
        this.picMinHover.Name = StringTable.StringLookup.GetText2(31440);
        this.picMinHover.Size = new System.Drawing.Size(31, 22);
        this.picMinHover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMinHover.TabIndex = 27;
        this.picMinHover.TabStop = false;
        // 
        // picCloseNormal
        // 
        this.picCloseNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picCloseNormal.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31454))));
        this.picCloseNormal.Location = new System.Drawing.Point(81, 20);
        this.picCloseNormal.Name = StringTable.StringLookup.GetText2(31484);
        this.picCloseNormal.Size = new System.Drawing.Size(31, 22);
        this.picCloseNormal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picCloseNormal.TabIndex = 27;
        this.picCloseNormal.TabStop = false;
        // 
        // picMaxNormal
        // 
        this.picMaxNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picMaxNormal.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31502))));
        this.picMaxNormal.Location = new System.Drawing.Point(44, 20);
        this.picMaxNormal.Name = StringTable.StringLookup.GetText2(31528);
        this.picMaxNormal.Size = new System.Drawing.Size(31, 22);
        this.picMaxNormal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMaxNormal.TabIndex = 27;
        this.picMaxNormal.TabStop = false;
        // 
        // picMinNormal
        // 
        this.picMinNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.picMinNormal.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31542))));
        this.picMinNormal.Location = new System.Drawing.Point(7, 20);
        this.picMinNormal.Name = StringTable.StringLookup.GetText2(31568);
        this.picMinNormal.Size = new System.Drawing.Size(31, 22);
        this.picMinNormal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMinNormal.TabIndex = 27;
        this.picMinNormal.TabStop = false;
        // 
        // pnlMiddleLine
        // 
        this.pnlMiddleLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.pnlMiddleLine.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.pnlMiddleLine.Location = new System.Drawing.Point(0, 32);
        this.pnlMiddleLine.Name = StringTable.StringLookup.GetText2(31582);
        this.pnlMiddleLine.Size = new System.Drawing.Size(400, 1);
        this.pnlMiddleLine.TabIndex = 30;
        this.pnlMiddleLine.Visible = false;
        // 
        // lblTitle
        // 
        this.lblTitle.AutoSize = true;
        this.lblTitle.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 9F);
        this.lblTitle.ForeColor = System.Drawing.Color.White;
        this.lblTitle.Location = new System.Drawing.Point(12, 11);
        this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblTitle.Name = StringTable.StringLookup.GetText2(31602);
        this.lblTitle.Size = new System.Drawing.Size(0, 12);
        this.lblTitle.TabIndex = 21;
        // 
        // picClose
        // 
        this.picClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.picClose.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31628))));
        this.picClose.Location = new System.Drawing.Point(366, 0);
        this.picClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.picClose.Name = StringTable.StringLookup.GetText2(22312);
        this.picClose.Size = new System.Drawing.Size(31, 32);
        this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picClose.TabIndex = 20;
        this.picClose.TabStop = false;
        this.picClose.Click += new System.EventHandler(this.picClose_Click);
        this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
        this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
        // 
        // picMax
        // 
        this.picMax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.picMax.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetText2(31662))));
        this.picMax.Location = new System.Drawing.Point(333, 0);
        this.picMax.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.picMax.Name = StringTable.StringLookup.GetText2(22358);
        this.picMax.Size = new System.Drawing.Size(31, 32);
        this.picMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picMax.TabIndex = 19;
        this.picMax.TabStop = false;
        this.picMax.Visible = false;
        this.picMax.Click += new System.EventHandler(this.picMax_Click);
        this.picMax.MouseEnter += new System.EventHandler(this.picMax_MouseEnter);
        this.picMax.MouseLeave += new System.EventHandler(this.picMax_MouseLeave);
        // 
        // picTitle
        // 
        this.picTitle.Location = new System.Drawing.Point(73, -1);
        this.picTitle.Margin = new System.Windows.Forms.Padding(4);
        this.picTitle.Name = StringTable.StringLookup.GetText2(31692);
        this.picTitle.Size = new System.Drawing.Size(133, 32);
        this.picTitle.TabIndex = 23;
        this.picTitle.TabStop = false;
        this.picTitle.Visible = false;
        this.picTitle.DoubleClick += new System.EventHandler(this.picTitle_DoubleClick);
        this.picTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picTitle_MouseDown);
        // 
        // pnlBorderLeft
        // 
        this.pnlBorderLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pnlBorderLeft.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.pnlBorderLeft.Location = new System.Drawing.Point(0, 0);
        this.pnlBorderLeft.Margin = new System.Windows.Forms.Padding(4);
        this.pnlBorderLeft.Name = StringTable.StringLookup.GetText2(31734);
        this.pnlBorderLeft.Size = new System.Drawing.Size(1, 600);
        this.pnlBorderLeft.TabIndex = 22;
        this.pnlBorderLeft.Visible = false;
        // 
        // pnlBorderBottom
        // 
        this.pnlBorderBottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.pnlBorderBottom.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.pnlBorderBottom.Location = new System.Drawing.Point(0, 298);
        this.pnlBorderBottom.Margin = new System.Windows.Forms.Padding(4);
        this.pnlBorderBottom.Name = StringTable.StringLookup.GetText2(31750);
        this.pnlBorderBottom.Size = new System.Drawing.Size(400, 1);
        this.pnlBorderBottom.TabIndex = 25;
        this.pnlBorderBottom.Visible = false;
        // 
        // pnlBorderRight
        // 
        this.pnlBorderRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.pnlBorderRight.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.pnlBorderRight.Location = new System.Drawing.Point(398, 0);
        this.pnlBorderRight.Margin = new System.Windows.Forms.Padding(4);
        this.pnlBorderRight.Name = StringTable.StringLookup.GetText2(31770);
        this.pnlBorderRight.Size = new System.Drawing.Size(1, 300);
        this.pnlBorderRight.TabIndex = 24;
        // 
        // pnlBorderTop
        // 
        this.pnlBorderTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.pnlBorderTop.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        this.pnlBorderTop.Location = new System.Drawing.Point(0, 0);
        this.pnlBorderTop.Margin = new System.Windows.Forms.Padding(4);
        this.pnlBorderTop.Name = StringTable.StringLookup.GetText2(31788);
        this.pnlBorderTop.Size = new System.Drawing.Size(800, 1);
        this.pnlBorderTop.TabIndex = 23;
        this.pnlBorderTop.Visible = false;
        // 
        // FWin
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
        this.ClientSize = new System.Drawing.Size(400, 300);
        this.Controls.Add(this.pnlBorderLeft);
        this.Controls.Add(this.pnlBorderTop);
        this.Controls.Add(this.pnlBorderBottom);
        this.Controls.Add(this.pnlBorderRight);
        this.Controls.Add(this.pnlTitle);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.StringLookup.GetText2(21172))));
        this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.Name = StringTable.StringLookup.GetText2(31802);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.StringLookup.GetText2(31814);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FWin_MouseDown);
        this.Resize += new System.EventHandler(this.FWin_Resize);
        this.pnlTitle.ResumeLayout(false);
        this.pnlTitle.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picMin)).EndInit();
        this.grpImages.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picCloseHover)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMaxHover)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMinHover)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picCloseNormal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMaxNormal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMinNormal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMax)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
        this.ResumeLayout(false);

    }
}
