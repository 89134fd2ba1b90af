/*
 * Shows a modal message box whose buttons and returned DialogResult depend on a MessageBoxButtons
 * mode and an optional file-copy layout. The static Show methods build a dialog, add most of them
 * to a shared static list, and block in ShowDialog. Each result button stores its result in
 * aDialogResult and closes the box. The FormClosing handler then removes the box from the list and
 * copies that result into DialogResult, which ShowDialog returns. The close-all button walks the
 * shared list to close every registered box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace IIS7
{
    public class MessageDialog : FWin
    {
        private System.Windows.Forms.Form parentForm;

        /// <summary>
        /// Mode chosen at construction; the click handlers read it to map a button to a result.
        /// </summary>
        private MessageBoxButtons aButtons;
        
        /// <summary>
        /// Result returned on close; the constructor sets the default used when no button is
        /// pressed: No for YesNo, OK for OK, Cancel for OKCancel or file copy.
        /// </summary>
        private DialogResult aDialogResult;
        
        /// <summary>
        /// Holds dialogs opened by ShowOk, ShowOkCancel and ShowFile, and MsgBox_FormClosing
        /// removes them again. Being static, it is shared by all instances.
        /// </summary>
        private static List<MessageDialog> MsgBoxList = new List<MessageDialog>();
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Button btn_YES;
        internal System.Windows.Forms.Button btn_NO;
        private System.Windows.Forms.Label info_title;
        private System.Windows.Forms.Button btn_closeall;
        private System.Windows.Forms.TextBox txt_filename;
        private System.Windows.Forms.Button btn_filename;
        private System.Windows.Forms.Button btn_copyall;
        private System.Windows.Forms.RichTextBox info_text;
        /// <summary>
        /// InitializeComponent must run first because the steps below override its designer values,
        /// such as the min/max buttons, texts and visibility.
        /// </summary>
        public MessageDialog(string title,String Info, MessageBoxButtons btnS, bool FileCopy = false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            this.Text = title;
            this.ShowMin = false;
            this.ShowMax = false;
            info_title.Text = title;
            this.info_text.Text = Info;
            this.aButtons = btnS;
           
            // The three mode checks are independent; only the branch matching aButtons changes the
            // labels and default result.
            bool is_YesNo = this.aButtons == MessageBoxButtons.YesNo;
            if (is_YesNo)
            {
                this.btn_YES.Text = StringTable.StringLookup.GetText2(14792);
                this.btn_NO.Text = StringTable.StringLookup.GetText2(14798);
                this.aDialogResult = DialogResult.No;
            }
            bool is_OK = this.aButtons == MessageBoxButtons.OK;
            if (is_OK)
            {
                this.btn_NO.Text = StringTable.StringLookup.GetText2(1774);
                this.btn_YES.Visible = false;
                this.aDialogResult = DialogResult.OK;
            }
            bool is_OKCancel = this.aButtons == MessageBoxButtons.OKCancel;
            if (is_OKCancel)
            {
                this.btn_YES.Text = StringTable.StringLookup.GetText2(1774);
                this.btn_NO.Text = StringTable.StringLookup.GetText2(3030);
                this.aDialogResult = DialogResult.Cancel;
            }
            // Checked before the Show method adds this box to the list, so close-all appears only
            // when another registered box is already open.
            bool is_another_open = MessageDialog.MsgBoxList.Count > 0;
            if (is_another_open)
            {
                this.btn_closeall.Visible = true;
            }
            // Applied last so it overrides the OK branch. With aButtons still OK, yes gives OK, no
            // gives Cancel, the filename button gives Ignore and copy-all gives Retry.
            if (FileCopy)
            {
                this.btn_NO.Text = StringTable.StringLookup.GetText2(3030);
                this.btn_YES.Text = StringTable.StringLookup.GetText2(34006);
                this.btn_filename.Text = StringTable.StringLookup.GetText2(34014);
                this.btn_YES.Visible = true;
                this.btn_NO.Visible = true;
                this.btn_filename.Visible = true;
                this.btn_copyall.Visible = true;
                this.aDialogResult = DialogResult.Cancel;
            }
            this.ResizeEnd += new EventHandler(MsgBox_ResizeEnd);
        }

        /// <summary>
        /// Mirrors a minimize of this box onto the form that contains it.
        /// </summary>
        private void MsgBox_ResizeEnd(object sender, EventArgs e)
        {
            bool is_minimized = this.ParentForm != null && this.WindowState == FormWindowState.Minimized;
            if (is_minimized)
            {
                this.ParentForm.WindowState = this.WindowState;
            }
        }

        private void MsgBox_Load(object sender, EventArgs e)
        {
            this.ResetFont(this);
            this.BringToFront();
            this.TopMost = true;
        }

        /// <summary>
        /// The first assignment is the fallback; the mode checks replace it with OK in the OK and
        /// OKCancel modes.
        /// </summary>
        private void btn_YES_Click(object sender, EventArgs e)
        {
            this.aDialogResult = DialogResult.Yes;
            if (this.aButtons == MessageBoxButtons.YesNo)
            {
                this.aDialogResult = DialogResult.Yes;
            }
            if (this.aButtons == MessageBoxButtons.OK)
            {
                this.aDialogResult = DialogResult.OK;
            }
            if (this.aButtons == MessageBoxButtons.OKCancel)
            {
                this.aDialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        /// Cancel stays the result in OK mode, since only YesNo maps this button to No.
        /// </summary>
        private void btn_NO_Click_1(object sender, EventArgs e)
        {
            this.aDialogResult = DialogResult.Cancel;
            bool is_YesNo = this.aButtons == MessageBoxButtons.YesNo;
            if (is_YesNo)
            {
                this.aDialogResult = DialogResult.No;
            }
            bool is_OKCancel = this.aButtons == MessageBoxButtons.OKCancel;
            if (is_OKCancel)
            {
                this.aDialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        private void btn_filename_Click(object sender, EventArgs e)
        {
            this.aDialogResult = DialogResult.Ignore;
            this.Close();
        }

        private void btn_copyall_Click(object sender, EventArgs e)
        {
            this.aDialogResult = DialogResult.Retry;
            this.Close();
        }

        private void btn_closeall_Click(object sender, EventArgs e)
        {
            // Walks from the end so the index stays inside the list even if closing a box removes
            // its entry at once. For example, with three boxes, indices 2, 1 and 0 are closed in
            // turn.
            for (int i = MessageDialog.MsgBoxList.Count; i > 0; i--)
            {
                MessageDialog box = MsgBoxList[i - 1];
                // A box may belong to another UI thread, so its Close is marshalled there with
                // Invoke.
                if (box.InvokeRequired)
                {
                    box.Invoke(new MethodInvoker(delegate ()
                    {
                        box.Close();
                    }));
                }
                else box.Close();
            }
        }

        /// <summary>
        /// Runs on every close path, including the title-bar close and close-all.
        /// </summary>
        private void MsgBox_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                // Remove on a box that is not in the list just returns false.
                MsgBoxList.Remove(this);
            }
            catch
            {
            }
            // The stored result is copied last so that ShowDialog returns it rather than what the
            // close path set.
            this.DialogResult = this.aDialogResult;
        }

        /// <summary>
        /// This box is not added to MsgBoxList, so close-all does not reach it.
        /// </summary>
        public static DialogResult ShowYesNo(string Title, String Info, Form FmParent = null)
        {
            using MessageDialog Box=new MessageDialog(Title,Info,MessageBoxButtons.YesNo);
            Box.BringToFront();
            Box.TopMost = true;
            DialogResult result = Box.ShowDialog(FmParent);
            return result;
        }
        /// <summary>
        /// When the parent belongs to another thread, the box is built and shown on that thread
        /// through Invoke.
        /// </summary>
        public static DialogResult ShowOk(string Title, String Info, Form FmParent = null)
        {
            DialogResult result = DialogResult.OK;
            if (FmParent != null && FmParent.InvokeRequired)
            {
                FmParent.Invoke(new MethodInvoker(delegate ()
                {
                    result = Show();
                }));
            }
            else result = Show();
            DialogResult Show()
            {
                using MessageDialog Box = new MessageDialog(Title, Info, MessageBoxButtons.OK);
                Box.TopMost = true;
                MsgBoxList.Add(Box);
              
                return Box.ShowDialog(FmParent);
            }
            return result;
        }
        public static DialogResult ShowOkCancel(string Title, String Info, Form FmParent = null)
        {
            using MessageDialog Box = new MessageDialog(Title, Info, MessageBoxButtons.OKCancel);
            Box.TopMost = true;
            MsgBoxList.Add(Box);
           
            DialogResult result = Box.ShowDialog(FmParent);
            return result;
        }

        /// <summary>
        /// Returns OK, Cancel, Ignore or Retry depending on the button pressed; closing without a
        /// button gives Cancel.
        /// </summary>
        public static DialogResult ShowFile(string Title, String Info, Form FmParent = null)
        {
            using MessageDialog Box = new MessageDialog(Title, Info, MessageBoxButtons.OK,true);
            Box.TopMost = true;
            MsgBoxList.Add(Box);
            DialogResult result = Box.ShowDialog(FmParent);
          
            return result;
        }

        /// <summary>
        /// Disposes the component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {

                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four bottom-right buttons are 78 pixels wide at x 247, 325, 403 and 481, so they sit
        /// edge to edge; close-all is anchored bottom-left. Each SetChildIndex call moves a control
        /// to index 0, which leaves btn_filename frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_NO = new System.Windows.Forms.Button();
            this.btn_YES = new System.Windows.Forms.Button();
            this.info_title = new System.Windows.Forms.Label();
            this.btn_closeall = new System.Windows.Forms.Button();
            this.txt_filename = new System.Windows.Forms.TextBox();
            this.btn_filename = new System.Windows.Forms.Button();
            this.btn_copyall = new System.Windows.Forms.Button();
            this.info_text = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // btn_NO
            // 
            this.btn_NO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_NO.BackColor = System.Drawing.Color.White;
            this.btn_NO.ForeColor = System.Drawing.Color.FromArgb(87, 189, 113);
            this.btn_NO.Location = new System.Drawing.Point(481, 322);
            this.btn_NO.Name = StringTable.StringLookup.GetText2(34022);
            this.btn_NO.Size = new System.Drawing.Size(78, 41);
            this.btn_NO.TabIndex = 27;
            this.btn_NO.Text = StringTable.StringLookup.GetText2(3030);
            this.btn_NO.UseVisualStyleBackColor = false;
            this.btn_NO.Click += new System.EventHandler(this.btn_NO_Click_1);
            // 
            // btn_YES
            // 
            this.btn_YES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_YES.BackColor = System.Drawing.Color.White;
            this.btn_YES.ForeColor = System.Drawing.Color.FromArgb(87, 189, 113);
            this.btn_YES.Location = new System.Drawing.Point(403, 322);
            this.btn_YES.Name = StringTable.StringLookup.GetText2(34056);
            this.btn_YES.Size = new System.Drawing.Size(78, 41);
            this.btn_YES.TabIndex = 27;
            this.btn_YES.Text = StringTable.StringLookup.GetText2(1774);
            this.btn_YES.UseVisualStyleBackColor = false;
            this.btn_YES.Click += new System.EventHandler(this.btn_YES_Click);
            // 
            // info_title
            // 
            this.info_title.AutoSize = true;
            this.info_title.BackColor = System.Drawing.Color.Transparent;
            this.info_title.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.info_title.ForeColor = System.Drawing.Color.White;
            this.info_title.Location = new System.Drawing.Point(12, 3);
            this.info_title.Name = StringTable.StringLookup.GetText2(31602);
            this.info_title.Size = new System.Drawing.Size(42, 22);
            this.info_title.TabIndex = 28;
            this.info_title.Text = StringTable.StringLookup.GetText2(616);
            // 
            // btn_closeall
            // 
            this.btn_closeall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_closeall.BackColor = System.Drawing.Color.White;
            this.btn_closeall.ForeColor = System.Drawing.Color.FromArgb(87, 189, 113);
            this.btn_closeall.Location = new System.Drawing.Point(1, 322);
            this.btn_closeall.Name = StringTable.StringLookup.GetText2(34084);
            this.btn_closeall.Size = new System.Drawing.Size(87, 41);
            this.btn_closeall.TabIndex = 30;
            this.btn_closeall.Text = StringTable.StringLookup.GetText2(34118);
            this.btn_closeall.UseVisualStyleBackColor = false;
            this.btn_closeall.Visible = false;
            this.btn_closeall.Click += new System.EventHandler(this.btn_closeall_Click);
            // 
            // txt_filename
            // 
            this.txt_filename.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.txt_filename.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_filename.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt_filename.ForeColor = System.Drawing.Color.White;
            this.txt_filename.Location = new System.Drawing.Point(283, 49);
            this.txt_filename.Multiline = true;
            this.txt_filename.Name = StringTable.StringLookup.GetText2(3038);
            this.txt_filename.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_filename.ShortcutsEnabled = false;
            this.txt_filename.Size = new System.Drawing.Size(52, 164);
            this.txt_filename.TabIndex = 32;
            this.txt_filename.Visible = false;
            // 
            // btn_filename
            // 
            this.btn_filename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_filename.BackColor = System.Drawing.Color.White;
            this.btn_filename.ForeColor = System.Drawing.Color.FromArgb(87, 189, 113);
            this.btn_filename.Location = new System.Drawing.Point(325, 322);
            this.btn_filename.Name = StringTable.StringLookup.GetText2(34130);
            this.btn_filename.Size = new System.Drawing.Size(78, 41);
            this.btn_filename.TabIndex = 33;
            this.btn_filename.Text = StringTable.StringLookup.GetText2(34014);
            this.btn_filename.UseVisualStyleBackColor = false;
            this.btn_filename.Visible = false;
            this.btn_filename.Click += new System.EventHandler(this.btn_filename_Click);
            // 
            // btn_copyall
            // 
            this.btn_copyall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_copyall.BackColor = System.Drawing.Color.White;
            this.btn_copyall.ForeColor = System.Drawing.Color.FromArgb(87, 189, 113);
            this.btn_copyall.Location = new System.Drawing.Point(247, 322);
            this.btn_copyall.Name = StringTable.StringLookup.GetText2(34160);
            this.btn_copyall.Size = new System.Drawing.Size(78, 41);
            this.btn_copyall.TabIndex = 30;
            this.btn_copyall.Text = StringTable.StringLookup.GetText2(34188);
            this.btn_copyall.UseVisualStyleBackColor = false;
            this.btn_copyall.Visible = false;
            this.btn_copyall.Click += new System.EventHandler(this.btn_copyall_Click);
            // 
            // info_text
            // 
            this.info_text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.info_text.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.info_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.info_text.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.info_text.ForeColor = System.Drawing.Color.White;
            this.info_text.Location = new System.Drawing.Point(7, 43);
            this.info_text.Name = StringTable.StringLookup.GetText2(14028);
            this.info_text.Size = new System.Drawing.Size(552, 273);
            this.info_text.TabIndex = 34;
            this.info_text.Text = "";
            // 
            // MessageDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(566, 365);
            this.Controls.Add(this.btn_filename);
            this.Controls.Add(this.txt_filename);
            this.Controls.Add(this.btn_copyall);
            this.Controls.Add(this.btn_closeall);
            this.Controls.Add(this.btn_YES);
            this.Controls.Add(this.btn_NO);
            this.Controls.Add(this.info_text);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Name = StringTable.StringLookup.GetText2(34198);
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.ShowTitleHeight = 37;
            this.Text = StringTable.StringLookup.GetText2(34214);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MsgBox_FormClosing);
            this.Load += new System.EventHandler(this.MsgBox_Load);
            this.Controls.SetChildIndex(this.info_text, 0);
            this.Controls.SetChildIndex(this.btn_NO, 0);
            this.Controls.SetChildIndex(this.btn_YES, 0);
            this.Controls.SetChildIndex(this.btn_closeall, 0);
            this.Controls.SetChildIndex(this.btn_copyall, 0);
            this.Controls.SetChildIndex(this.txt_filename, 0);
            this.Controls.SetChildIndex(this.btn_filename, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
