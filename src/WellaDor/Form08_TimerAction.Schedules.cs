using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using IIS7;

namespace WellaDor
{
    public partial class Form08_TimerAction : FWin
    {
        #region 日志
        /// <summary>
        /// Writes the entry to the run log and shows it in the output box on the UI thread.
        /// </summary>
        public void AppendLog(string logtxt, bool AddTime = false)
        {
            Form08_TimerAction.AddLog(logtxt, AddTime);
            LogWriter writer = new LogWriter();
            writer.Owner = this;
            writer.Message = logtxt;
            // Once the window has closed there is nothing left to show the entry in.
            if (!isClosing)
            {
                this.BeginInvoke(new MethodInvoker(writer.RefreshLog));
            }
        }

        /// <summary>
        /// Without a form the entry goes straight to the run log, and a failure there is swallowed.
        /// </summary>
        public static void AddLog(Form08_TimerAction fm, string logtxt, bool AddTime = false)
        {
            if (fm != null)
            {
                fm.AppendLog(logtxt, AddTime);
            }
            else
            {
                try
                {
                    Form08_TimerAction.AddLog(logtxt, AddTime);
                }
                catch
                {
                }
            }
        }

        public static void AddLog(string logtxt, bool AddTime = false)
        {
            if (AddTime)
            {
                logtxt = DateTime.Now.ToString(StringTable.StringLookup.GetText2(3550)) + StringTable.StringLookup.GetText2(3592) + logtxt + StringTable.StringLookup.GetText2(3598);
            }
            AppGlobals.AppendFile(PathHelper.AppPaths.GetRunLogPath(), logtxt, null);
        }

        /// <summary>
        /// 执行CMD: the commands run one after another on a new thread, between the start and end
        /// log entries.
        /// </summary>
        public static void DoCmd(string cmd, string StartText, string EndText, Form08_TimerAction fm = null)
        {
            ResultLogger logger = new ResultLogger();
            logger.Owner = fm;
            logger.Content = cmd;
            logger.StartText = StartText;
            logger.EndText = EndText;
            Thread thread = new Thread(new ThreadStart(logger.ParseAndLog));
            thread.Start();
        }

        public void ShowStatus(string text)
        {
            AppendLog(text, true);
        }

        /// <summary>
        /// Called on the backup thread: shows the progress panel and refreshes it until the job
        /// reports success or failure, then hides it.
        /// </summary>
        public void CompleteProgress(WebDownUpProgress pgBar)
        {
            ProgressUpdater updater = new ProgressUpdater();
            updater.Owner = this;
            updater.Progress = pgBar;
            this.BeginInvoke(new MethodInvoker(updater.ShowPanel));
            while (true)
            {
                Thread.Sleep(100);
                if (pgBar.IsLost || pgBar.IsSuccess)
                    break;
                // Once the form is closing, posting to it is skipped.
                if (isClosing)
                    break;
                this.BeginInvoke(new MethodInvoker(updater.UpdateProgress));
            }
            if (!isClosing)
            {
                this.BeginInvoke(new MethodInvoker(updater.HidePanel));
            }
        }
        #endregion

        #region 任务日志
        //查看日志
        private void ShowRunLog(object sender, EventArgs e)
        {
            logTextBox.Text = AppGlobals.GetRunLog(datePicker.Value);
        }

        /// <summary>
        /// Changing the date reloads the run log for the newly picked day.
        /// </summary>
        private void OnDatePickerValueChanged(object sender, EventArgs e)
        {
            ShowRunLog(this, EventArgs.Empty);
        }

        //前一天
        private void OnPrevDayClick(object sender, EventArgs e)
        {
            datePicker.Value = datePicker.Value.AddDays(-1);
        }

        //后一天
        private void OnNextDayClick(object sender, EventArgs e)
        {
            // Next day only moves forward while the shown date is at least a full day behind now,
            // so the picker never goes past today.
            TimeSpan ts = DateTime.Now - datePicker.Value;
            if (ts.TotalDays >= 1)
                datePicker.Value = datePicker.Value.AddDays(1);
        }
        #endregion

        #region 定时设置
        /// <summary>
        /// Shared by the save buttons: the window's enabled flag and the action string go into the
        /// setting, the control adds its times and writes the setting to the settings store.
        /// </summary>
        private void SaveTimerSetting(UcDateSetting ctrl, CheckBox enabled, string action)
        {
            SetIsEnable(GetDateSetting(ctrl), GetCheckBoxChecked(enabled));
            ((DateTimeSetting)GetDateSetting(ctrl)).AddActionPar(action, true);
            SaveDateSetting(ctrl);
            IIS7.MessageDialog.ShowOk((string)ResolveSetting(5892), StringTable.StringLookup.GetText2(10000), this);
        }

        //IIS定时: the action text is the one the scheduler's IIS job matches (restart, start, stop).
        private void OnSaveIisScheduleClick(object sender, EventArgs e)
        {
            string action = (string)ResolveSetting(9638);
            if (radioIisStart.Checked)
                action = (string)ResolveSetting(37042);
            if (radioIisStop.Checked)
                action = (string)ResolveSetting(37056);
            SaveTimerSetting(dateSetting, dateEnabledCheckBox, action);
        }

        private void OnSaveTimeScheduleClick(object sender, EventArgs e)
        {
            SaveTimerSetting(timeSetting, timeEnabledCheckBox, (string)ResolveSetting(10816));
        }

        //间隔定时: the action text is the one LoadIntervalSettings reads back into the radios.
        private void OnSaveIntervalScheduleClick(object sender, EventArgs e)
        {
            string action = (string)ResolveSetting(36898);
            if (radioThirdMode.Checked)
                action = (string)ResolveSetting(9348);
            if (radioDefaultMode.Checked)
                action = (string)ResolveSetting(9372);
            SaveTimerSetting(intervalSetting, intervalEnabledCheckBox, action);
        }

        private void OnSaveProcessScheduleClick(object sender, EventArgs e)
        {
            SaveTimerSetting(processSetting, processEnabledCheckBox, (string)ResolveSetting(11876));
        }

        // The run-now buttons of the interval and action schedules: what these schedules run is
        // not in the source (the scheduler's handlers for them are empty as well).
        private void OnRunIntervalNowClick(object sender, EventArgs e)
        {
        }

        private void OnRunProcessNowClick(object sender, EventArgs e)
        {
        }

        // The buttons of the hidden options group: their jobs are not in the source.
        private void OnImportClick(object sender, EventArgs e)
        {
        }

        private void OnOptionClick(object sender, EventArgs e)
        {
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
        }

        private void OnEditClick(object sender, EventArgs e)
        {
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region 网站备份
        //选择站点: index 0 is the "all" entry added by RefreshSites.
        private void OnSiteSelected(object sender, EventArgs e)
        {
            if (siteComboBox.SelectedIndex < 0)
                return;
            // A lone blank entry (an empty saved list) is removed first.
            if (TargetListBox.Items.Count == 1 && TargetListBox.Items[0].ToString().Trim() == "")
                TargetListBox.Items.RemoveAt(0);
            if (siteComboBox.SelectedIndex == 0)
            {
                TargetListBox.Items.Clear();
                for (int i = 1; i < siteComboBox.Items.Count; i++)
                    TargetListBox.Items.Add(siteComboBox.Items[i]);
            }
            else
            {
                string cur = siteComboBox.Items[siteComboBox.SelectedIndex].ToString();
                if (!TargetListBox.Items.Contains(cur))
                    TargetListBox.Items.Add(cur);
            }
            // Clearing the selection lets the same site be picked again.
            siteComboBox.SelectedIndex = -1;
        }

        //清空站点
        private void OnClearSitesClick(object sender, EventArgs e)
        {
            TargetListBox.Items.Clear();
        }

        private void OnTargetListKeyUp(object sender, KeyEventArgs e)
        {
            if (GetKeyCode(e) == Keys.Delete)
                OnRemoveClick(sender, e);
        }

        //备份目录
        private void OnPickBackupFolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.Cancel)
                return;
            pathTextBox.Text = (string)GetSelectedFolderPath(fbd);
        }

        private string[] GetTargetSites()
        {
            List<string> sites = new List<string>();
            foreach (object item in TargetListBox.Items)
            {
                if (item.ToString().Trim() != "")
                    sites.Add(item.ToString());
            }
            return sites.ToArray();
        }

        /// <summary>
        /// Parameters: 0 the schedule name, 1 archive, 2 log, 3 target folder, 4 the sites joined
        /// by the 9342 separator (read back by LoadActionSettings and DoActionWebBackup).
        /// </summary>
        private void OnSaveWebBackupClick(object sender, EventArgs e)
        {
            DateTimeSetting setting = (DateTimeSetting)GetDateSetting(actionSetting);
            SetIsEnable(setting, GetCheckBoxChecked(actionEnabledCheckBox));
            setting.AddActionPar(ResolveSetting(11460), true);
            setting.AddActionPar(actionOptionCheckBox.Checked, false);
            setting.AddActionPar(actionFlagCheckBox.Checked, false);
            setting.AddActionPar(pathTextBox.Text, false);
            setting.AddActionPar(string.Join(StringTable.StringLookup.GetText2(9342), GetTargetSites()), false);
            SaveDateSetting(actionSetting);
            IIS7.MessageDialog.ShowOk((string)ResolveSetting(5892), StringTable.StringLookup.GetText2(10000), this);
        }

        //立即备份
        private void OnBackupNowClick(object sender, EventArgs e)
        {
            if (((string)TrimString(pathTextBox.Text)) == "")
            {
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(10052), (string)ResolveSetting(10060), this);
                return;
            }
            WebBackupRunner runner = new WebBackupRunner();
            runner.Owner = this;
            runner.Targets = GetTargetSites();
            runner.Progress = new IIS7.WebDownUpProgress();
            Thread thread = new Thread(new ThreadStart(runner.Run));
            StartThread(thread);
        }
        #endregion

        #region 删除备份任务
        private sealed partial class CopyTaskState
        {
            public Form08_TimerAction Owner;
            public IIS7.WebDownUpProgress Progress;
            public string RootPath;
            public string Command;
            public string[] Paths;
            public string[] Arguments;
            public int Index;
            public MethodInvoker ProgressUpdater;
        }
        #endregion
    }
}
