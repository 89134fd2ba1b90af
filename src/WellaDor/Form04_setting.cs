using IIS7;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WellaDor
{
    /// <summary>
    /// 设置: the six WebSetting options. WebSetting.Instance is the copy every job reads, so a
    /// saved option takes effect at once.
    /// </summary>
    public class Form04_setting : FWin
    {
        private IContainer components = null;

        private CheckBox chkCreatDir;
        private CheckBox chkOnlyChose;
        private CheckBox chkAllowDelCur;
        private CheckBox chkAllowStopWeb;
        private CheckBox chkForceToStar80;
        private CheckBox chkDelDirectory;
        private Button btnSave;

        public Form04_setting()
        {
            InitializeComponent();
            this.Load += (e, f) => { ResetFont(this); ShowSettings(); };
        }

        void ShowSettings()
        {
            WebSetting set = WebSetting.Instance;
            chkCreatDir.Checked = set.CreatDir;
            chkOnlyChose.Checked = set.OnlyChose;
            chkAllowDelCur.Checked = set.allowDelCur;
            chkAllowStopWeb.Checked = set.allowStopWeb;
            chkForceToStar80.Checked = set.ForceToStar80;
            chkDelDirectory.Checked = set.DelDirectory;
        }

        void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                WebSetting set = WebSetting.Instance;
                set.CreatDir = chkCreatDir.Checked;
                set.OnlyChose = chkOnlyChose.Checked;
                set.allowDelCur = chkAllowDelCur.Checked;
                set.allowStopWeb = chkAllowStopWeb.Checked;
                set.ForceToStar80 = chkForceToStar80.Checked;
                set.DelDirectory = chkDelDirectory.Checked;
                set.Save();

                MessageDialog.ShowOk("操作提示", "操作成功！", this);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowOk("错误", "保存失败：" + ex.Message, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private CheckBox NewCheckBox(string name, string text, int top)
        {
            CheckBox chk = new CheckBox();
            chk.AutoSize = true;
            chk.ForeColor = Color.White;
            chk.Location = new Point(40, top);
            chk.Name = name;
            chk.Text = text;
            chk.UseVisualStyleBackColor = true;
            return chk;
        }

        private void InitializeComponent()
        {
            this.chkCreatDir = NewCheckBox("chkCreatDir", "网站目录不存在时自动创建", 50);
            this.chkOnlyChose = NewCheckBox("chkOnlyChose", "只操作勾选的网站", 80);
            this.chkAllowDelCur = NewCheckBox("chkAllowDelCur", "允许删除网站", 110);
            this.chkAllowStopWeb = NewCheckBox("chkAllowStopWeb", "允许启动、停止网站", 140);
            this.chkForceToStar80 = NewCheckBox("chkForceToStar80", "绑定端口强制为80", 170);
            this.chkDelDirectory = NewCheckBox("chkDelDirectory", "删除网站时同时删除网站目录", 200);
            this.btnSave = new Button();
            this.SuspendLayout();
            this.btnSave.BackColor = Color.FromArgb(99, 199, 129);
            this.btnSave.FlatAppearance.BorderColor = Color.FromArgb(0, 192, 0);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.Green;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font(MYUtils.ff, 11f);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(280, 240);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(67, 33);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.BtnSave_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(380, 290);
            this.Controls.Add(this.chkCreatDir);
            this.Controls.Add(this.chkOnlyChose);
            this.Controls.Add(this.chkAllowDelCur);
            this.Controls.Add(this.chkAllowStopWeb);
            this.Controls.Add(this.chkForceToStar80);
            this.Controls.Add(this.chkDelDirectory);
            this.Controls.Add(this.btnSave);
            this.Font = new Font(MYUtils.ff, 11f);
            this.Name = "Form04_setting";
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = false;
            this.ShowMiddleLine = true;
            this.ShowMin = false;
            this.ShowTitle = true;
            this.Text = "设置";
            this.Controls.SetChildIndex(this.chkCreatDir, 0);
            this.Controls.SetChildIndex(this.chkOnlyChose, 0);
            this.Controls.SetChildIndex(this.chkAllowDelCur, 0);
            this.Controls.SetChildIndex(this.chkAllowStopWeb, 0);
            this.Controls.SetChildIndex(this.chkForceToStar80, 0);
            this.Controls.SetChildIndex(this.chkDelDirectory, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
