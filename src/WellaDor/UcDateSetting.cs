using System;
using System.Drawing;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
    /// <summary>
    /// 定时设置控件: edits one IIS7.DateTimeSetting (start time, interval and unit, weekdays). The
    /// enabled flag and the action string are set on Setting by the window that holds the control.
    /// </summary>
    public class UcDateSetting : UserControl
    {
        public DateTimeSetting Setting = new DateTimeSetting();

        /// <summary>
        /// Raised each time the setting has been read from the settings store.
        /// </summary>
        public event EventHandler evtSettingLoaded;

        private DateTimePicker startPicker;
        private NumericUpDown splitNumUpDown;
        private ComboBox splitUnitComboBox;
        private CheckBox[] dayCheckBoxes = new CheckBox[7];

        public UcDateSetting()
        {
            Label startLabel = new Label();
            startLabel.AutoSize = true;
            startLabel.Location = new Point(3, 8);
            startLabel.Text = "开始";
            startPicker = new DateTimePicker();
            startPicker.Format = DateTimePickerFormat.Custom;
            startPicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            startPicker.Location = new Point(50, 4);
            startPicker.Size = new Size(230, 26);

            Label splitLabel = new Label();
            splitLabel.AutoSize = true;
            splitLabel.Location = new Point(3, 42);
            splitLabel.Text = "每";
            splitNumUpDown = new NumericUpDown();
            splitNumUpDown.Maximum = 100000;
            splitNumUpDown.Location = new Point(50, 38);
            splitNumUpDown.Size = new Size(100, 26);
            splitUnitComboBox = new ComboBox();
            splitUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The unit texts are the ones DateTimeSetting.GetInterval recognises.
            foreach (int id in new int[] { 4068, 17092, 17086, 17080, 21880, 21886, 21892 })
                splitUnitComboBox.Items.Add(StringTable.StringLookup.GetText2(id));
            splitUnitComboBox.Location = new Point(160, 38);
            splitUnitComboBox.Size = new Size(120, 26);

            // EnableDays runs from Monday (0) to Sunday (6).
            string[] days = { "一", "二", "三", "四", "五", "六", "日" };
            for (int i = 0; i < 7; i++)
            {
                dayCheckBoxes[i] = new CheckBox();
                dayCheckBoxes[i].AutoSize = true;
                dayCheckBoxes[i].Location = new Point(3 + i * 40, 76);
                dayCheckBoxes[i].Text = days[i];
                this.Controls.Add(dayCheckBoxes[i]);
            }
            this.Controls.Add(startLabel);
            this.Controls.Add(startPicker);
            this.Controls.Add(splitLabel);
            this.Controls.Add(splitNumUpDown);
            this.Controls.Add(splitUnitComboBox);
            this.Load += new EventHandler(OnControlLoad);
        }

        /// <summary>
        /// 配置名: setting it reads the setting of that name from the settings store.
        /// </summary>
        public string SettingName
        {
            get { return Setting.Name; }
            set
            {
                Setting.Name = value;
                LoadSetting();
            }
        }

        private void OnControlLoad(object sender, EventArgs e)
        {
            LoadSetting();
        }

        private void LoadSetting()
        {
            Setting.Load();
            // A setting never saved has no start time, which the picker cannot show.
            startPicker.Value = Setting.StartTime < startPicker.MinDate ? DateTime.Now : Setting.StartTime;
            splitNumUpDown.Value = Setting.SplitNum;
            splitUnitComboBox.SelectedItem = Setting.SplitUnit;
            for (int i = 0; i < 7; i++)
                dayCheckBoxes[i].Checked = Setting.GetEnDay(i);
            if (evtSettingLoaded != null)
                evtSettingLoaded(this, EventArgs.Empty);
        }

        public void Save()
        {
            Setting.StartTime = startPicker.Value;
            Setting.SplitNum = (int)splitNumUpDown.Value;
            Setting.SplitUnit = splitUnitComboBox.Text;
            for (int i = 0; i < 7; i++)
                Setting.setEnDay(i, dayCheckBoxes[i].Checked);
            Setting.Save();
        }
    }
}
