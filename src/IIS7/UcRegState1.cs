using System.Drawing;
using System.Windows.Forms;

namespace iis7ServerManagementTools.iis7
{
    /// <summary>
    /// 注册状态: the main window's panel with the account level and the account name
    /// (AccountStore.GetRegStateValue / GetRegStateDetail, through Form00_Main.SetRegState).
    /// </summary>
    public class UcRegState1 : UserControl
    {
        private Label lblValue;
        private Label lblDetail;

        public UcRegState1()
        {
            InitializeComponent();
        }

        public void SetState(object value, object detail)
        {
            this.lblValue.Text = value == null ? "" : value.ToString();
            this.lblDetail.Text = detail == null ? "" : detail.ToString();
        }

        private void InitializeComponent()
        {
            this.lblValue = new Label();
            this.lblDetail = new Label();
            this.SuspendLayout();
            this.lblValue.AutoSize = true;
            this.lblValue.ForeColor = Color.White;
            this.lblValue.Location = new Point(3, 5);
            this.lblValue.Name = "lblValue";
            this.lblDetail.AutoSize = true;
            this.lblDetail.ForeColor = Color.White;
            this.lblDetail.Location = new Point(3, 27);
            this.lblDetail.Name = "lblDetail";
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblDetail);
            this.Name = "UcRegState1";
            this.Size = new Size(209, 51);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
