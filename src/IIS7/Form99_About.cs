/*
 * Shows a fixed "about" dialog on the FWin window base. The constructor builds every control
 * through InitializeComponent. The OK button closes the dialog, and the link opens the home
 * address held in NetHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IIS7
{
    /// <summary>
    /// 软件关于的窗口
    /// </summary>
    public class Form99_About : FWin
    {
        private PictureBox pictureBox1;
        private Label label_title;
        private Label label_version;
        private Label label3;
        private Label label4;
        private LinkLabel linkLabel_home;
        private RichTextBox richTextBox1;
        private GroupBox groupBox1;
        private Button button1;
        private IContainer components = null;

        public Form99_About()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabel_home_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens NetHelper.url_home through the shell, not the address written in the link's
            // text.
            System.Diagnostics.Process.Start(NetHelper.url_home);
        }

        /// <summary>
        /// Each control is moved to child index 0 in turn, so the last one moved, button1, ends up
        /// in front of the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.label_title = new Label();
            this.label_version = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.linkLabel_home = new LinkLabel();
            this.richTextBox1 = new RichTextBox();
            this.groupBox1 = new GroupBox();
            this.button1 = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(50, 45);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(50, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.label_title.AutoSize = true;
            this.label_title.Font = new Font(MYUtils.fs, 18f);
            this.label_title.ForeColor = Color.White;
            this.label_title.Location = new Point(127, 56);
            this.label_title.Margin = new Padding(4, 0, 4, 0);
            this.label_title.Name = "label_title";
            this.label_title.Size = new Size(250, 24);
            this.label_title.TabIndex = 1;
            this.label_title.Text = "IIS7网站批量管理 [x64]";
            this.label_version.Font = new Font(MYUtils.fs, 18f);
            this.label_version.ForeColor = Color.Black;
            this.label_version.Location = new Point(75, 513);
            this.label_version.Margin = new Padding(4, 0, 4, 0);
            this.label_version.Name = "label_version";
            this.label_version.Size = new Size(629, 108);
            this.label_version.TabIndex = 1;
            this.label_version.Text = "IIS7网站批量管理 [x64]";
            this.label3.AutoSize = true;
            this.label3.Font = new Font(MYUtils.fs, 12f);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(200, 432);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(168, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "IIS7网站批量管理 [x64]";
            this.label4.AutoSize = true;
            this.label4.Font = new Font(MYUtils.fs, 12f);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(139, 321);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(160, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "源码支持：支持通过Q群";
            this.linkLabel_home.AutoSize = true;
            this.linkLabel_home.Font = new Font(MYUtils.ff, 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.linkLabel_home.ForeColor = Color.White;
            this.linkLabel_home.LinkColor = Color.White;
            this.linkLabel_home.Location = new Point(127, 296);
            this.linkLabel_home.Name = "linkLabel_home";
            this.linkLabel_home.Size = new Size(202, 21);
            this.linkLabel_home.TabIndex = 4;
            this.linkLabel_home.TabStop = true;
            this.linkLabel_home.Text = "官方地址：https://www.homepage.example/user/29";
            this.linkLabel_home.LinkClicked += this.linkLabel_home_LinkClicked;
            this.richTextBox1.BackColor = Color.FromArgb(44, 173, 78);
            this.richTextBox1.BorderStyle = BorderStyle.FixedSingle;
            this.richTextBox1.Font = new Font(MYUtils.ff, 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.richTextBox1.ForeColor = Color.White;
            this.richTextBox1.Location = new Point(40, 111);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(374, 182);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "通过IIS7批量管理网站，提高网站的管理效率。";
            this.groupBox1.Location = new Point(17, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(438, 2);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.button1.BackColor = Color.FromArgb(99, 199, 129);
            this.button1.FlatAppearance.BorderColor = Color.FromArgb(0, 192, 0);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseOverBackColor = Color.Green;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font(MYUtils.ff, 11f);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(380, 313);
            this.button1.Margin = new Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(67, 33);
            this.button1.TabIndex = 31;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += this.button1_Click;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(460, 360);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.linkLabel_home);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.pictureBox1);
            this.Font = new Font(MYUtils.ff, 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = "Form99_About";
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = "关于本软件";
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label_title, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label_version, 0);
            this.Controls.SetChildIndex(this.linkLabel_home, 0);
            this.Controls.SetChildIndex(this.richTextBox1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
