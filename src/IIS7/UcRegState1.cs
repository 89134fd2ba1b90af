using System.Drawing;
using System.Windows.Forms;

namespace iis7ServerManagementTools.iis7
{
    /// <summary>
    /// 注册状态: the main window's panel; it shows its Text (the account and its level, set by
    /// Form00_Main.SetRegState from AccountStore.GetRegStateValue / GetRegStateDetail).
    /// </summary>
    public class UcRegState1 : UserControl
    {
        private Label lblState;

        public UcRegState1()
        {
            InitializeComponent();
        }

        public override string Text
        {
            get { return this.lblState.Text; }
            set { this.lblState.Text = value; }
        }

        private void InitializeComponent()
        {
            this.lblState = new Label();
            this.SuspendLayout();
            this.lblState.Dock = DockStyle.Fill;
            this.lblState.ForeColor = Color.White;
            this.lblState.Name = "lblState";
            this.lblState.TextAlign = ContentAlignment.MiddleLeft;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblState);
            this.Name = "UcRegState1";
            this.Size = new Size(209, 51);
            this.ResumeLayout(false);
        }
    }
}
