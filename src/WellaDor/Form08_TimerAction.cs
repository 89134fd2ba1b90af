/*
 * Drives a settings window for scheduled jobs. On load it copies the state of six schedule-setting
 * controls into checkboxes, radio buttons and lists, then hooks each control's evtSettingLoaded so
 * the same loader runs again whenever that control reports a reloaded setting. It also listens to
 * the shared IIS7.ClsData.DB.evDbChange event to log database changes, and unhooks that listener
 * when the window closes. The restart button stops and then starts a service with a short delay
 * between. RunScheduledActions issues one command for each checked service radio button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using IIS7;

namespace WellaDor
{
    public partial class Form08_TimerAction : FWin
    {

        #region 变量定义
        private bool isRefreshing = false;
        private bool isClosing = false;
        /// <summary>
        /// Built once per instance at field initialisation: the startup path joined directly to a
        /// resolved setting value, with no separator added here.
        /// </summary>
        private string titleText = string.Concat(GetStartupPath(), ResolveSetting(3490));
        private bool isInitialized = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 控件
        private RichTextBox logTextBox;
        private Label statusLabel;
        private DateTimePicker datePicker;
        private RadioButton radioDefaultMode;
        private RadioButton radioSecondMode;
        private RadioButton radioThirdMode;
        private RadioButton radioFourthMode;
        private RadioButton radioFifthMode;
        private RadioButton radioSixthMode;
        private RadioButton radioIisRestart;
        private RadioButton radioIisStart;
        private RadioButton radioIisStop;
        private GroupBox scheduleGroupBox;
        private TabControl settingsTabControl;
        private TabPage tabDate;
        private TabPage tabTime;
        private TabPage tabInterval;
        private UcDateSetting dateSetting;
        private UcDateSetting timeSetting;
        private UcDateSetting intervalSetting;
        private TabPage tabAction;
        private Button restartIisButton;
        private Button runTimeNowButton;
        private Button runIntervalNowButton;
        private Timer refreshTimer;
        private RichTextBox outputTextBox;
        private Button saveIisScheduleButton;
        private CheckBox dateEnabledCheckBox;
        private CheckBox timeEnabledCheckBox;
        private Button saveTimeScheduleButton;
        private CheckBox intervalEnabledCheckBox;
        private Button optionButton;
        private Button showLogButton;
        private GroupBox optionsGroupBox;
        private Button openButton;
        private Button editButton;
        private Button deleteButton;
        private Button intervalActionButton;
        private Button siteActionButton;
        private Button prevDayButton;
        private Button importButton;
        private Panel progressPanel;
        private Label infoLabel;
        private ProgressBar progressBar;
        private ToolTip toolTip;
        private TabPage tabSites;
        private CheckBox actionEnabledCheckBox;
        private Button nextDayButton;
        private TextBox pathTextBox;
        private Button clearSitesButton;
        private Button backupSitesNowButton;
        private UcDateSetting actionSetting;
        private CheckBox actionFlagCheckBox;
        private CheckBox actionOptionCheckBox;
        private Label dateLabel;
        private Label timeLabel;
        private Label valueLabel;
        private ComboBox siteComboBox;
        private ListBox TargetListBox;
        private RadioButton radioOtherMode;
        private Button runProcessNowButton;
        private CheckBox processEnabledCheckBox;
        private Button saveProcessScheduleButton;
        private UcDateSetting processSetting;
        private TabPage tabProcess;
        private Button clearFoldersButton;
        private Button runDirBackupButton;
        private ListBox EntryListBox;
        private UcDateSetting DateSettingControl;
        private TextBox PathTextBox;
        private Label searchLabel;
        private Label countLabel;
        private CheckBox dirBackupEnabledCheckBox;
        private Button applyChangesButton;
        private CheckBox dirBackupLogCheckBox;
        private CheckBox ArchiveCheckBox;
        private Button addFolderButton;
        private Label footerLabel;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem deleteMenuItem;
        private Button clearDayLogButton;
        private Label lastCheckLabel;
        private Timer clockTimer;
        private Button deleteLogFilesButton;
        #endregion

        public Form08_TimerAction()
        {
            // Controls must exist before Load fires, because every loader reads the control fields
            // this call creates.
            InitializeTimerActionForm();
            this.Load += new EventHandler(OnFormLoad);
            this.FormClosed += new FormClosedEventHandler(OnFormClosed);
        }

        #region 事件

        void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler is removed here because evDbChange lives on a shared static object.
            // While hooked, that object keeps a reference to this form and would keep calling
            // OnDbChanged after the window is gone.
            isClosing = true;
            IIS7.ClsData.DB.evDbChange -= new EventHandler(OnDbChanged);
        }

        void OnFormLoad(object sender, EventArgs e)
        {
            ResetFont(this);
            // Each loader is called once directly so the controls show the current settings before
            // any evtSettingLoaded event has fired. The sender and e values are passed through
            // unchanged.
            LoadTimeSettings(sender, e);
            LoadIntervalSettings(sender, e);
            LoadActionSettings(sender, e);
            LoadProcessSettings(sender, e);
            LoadSettings(sender, e);
            LoadDateSettings(sender, e);
            try
            {
                dateSetting.evtSettingLoaded += new EventHandler(LoadDateSettings);
                timeSetting.evtSettingLoaded += new EventHandler(LoadTimeSettings);
                intervalSetting.evtSettingLoaded += new EventHandler(LoadIntervalSettings);
                actionSetting.evtSettingLoaded += new EventHandler(LoadActionSettings);
                processSetting.evtSettingLoaded += new EventHandler(LoadProcessSettings);
                DateSettingControl.evtSettingLoaded += new EventHandler(LoadSettings);
                // Removing a delegate that is not subscribed does nothing, so removing first and
                // then adding it back below leaves exactly one subscription, even if Load runs
                // more than once. The subscription itself sits outside the try, so an exception
                // while hooking the setting controls cannot skip it.
                IIS7.ClsData.DB.evDbChange -= new EventHandler(OnDbChanged);
            }
            catch { }
            IIS7.ClsData.DB.evDbChange += new EventHandler(OnDbChanged);
            // Stamps the load time using the same resolved format string that CheckCurrDate uses,
            // so both writes to this label look alike.
            lastCheckLabel.Text = DateTime.Now.ToString((string)ResolveSetting(9314));
            clockTimer.Enabled = true;
        }

        void CheckCurrDate(object sender, EventArgs e)
        {
            // Shows the shared CurCheckTime value rather than DateTime.Now, so the label reflects
            // the last check recorded on the service object.
            lastCheckLabel.Text = clsIISWebService.CurCheckTime.ToString((string)ResolveSetting(9314));
        }

        void LoadProcessSettings(object sender, EventArgs e)
        {
            processEnabledCheckBox.Checked = processSetting.Setting.IsEnable;
        }

        void LoadActionSettings(object sender, EventArgs e)
        {
            string[] SiteNames;
            actionEnabledCheckBox.Checked = actionSetting.Setting.IsEnable;
            // Action parameters are read by position: 1 and 2 as booleans, 3 as a path string and
            // 4 as a delimited list of names.
            actionOptionCheckBox.Checked = actionSetting.Setting.GetActionParBool(1);
            actionFlagCheckBox.Checked = actionSetting.Setting.GetActionParBool(2);
            pathTextBox.Text = actionSetting.Setting.GetActionParString(3);
            TargetListBox.Items.Clear();
            // The resolved separator is used as a regular-expression pattern, not as a literal
            // string. Regex.Split on an empty parameter returns an array with one empty string, so
            // the list then shows a single blank entry.
            SiteNames = System.Text.RegularExpressions.Regex.Split(actionSetting.Setting.GetActionParString(4), (string)ResolveSetting(9342));
            TargetListBox.Items.AddRange(SiteNames);
        }

        void LoadIntervalSettings(object sender, EventArgs e)
        {
            intervalEnabledCheckBox.Checked = intervalSetting.Setting.IsEnable;
            // The first matching prefix wins, so a string that starts with the first resolved
            // prefix selects the third mode even if it also starts with the second. Anything
            // matching neither prefix falls back to the second mode.
            if (((string)GetActionString(intervalSetting.Setting)).StartsWith((string)ResolveSetting(9348)))
            {
                radioThirdMode.Checked = true;
            }
            else if (((string)GetActionString(intervalSetting.Setting)).StartsWith((string)ResolveSetting(9372)))
            {
                radioDefaultMode.Checked = true;
            }
            else
            {
                radioSecondMode.Checked = true;
            }
        }

        void LoadDateSettings(object sender, EventArgs e)
        {
            dateEnabledCheckBox.Checked = dateSetting.Setting.IsEnable;
            // The radio choice is reset to restart every time, whatever the stored setting holds.
            // Only the enabled flag comes from the setting.
            radioIisRestart.Checked = true;
        }

        void LoadTimeSettings(object sender, EventArgs e)
        {
            timeEnabledCheckBox.Checked = timeSetting.Setting.IsEnable;
            // As in LoadDateSettings, the mode radio is set to a fixed choice and not read from
            // the setting.
            radioFourthMode.Checked = true;
        }

        void OnDbChanged(object sender, EventArgs e)
        {
            // Passes true as the third argument of AddLog each time the database reports a change.
            AddLog(this, StringTable.StringLookup.GetText2(9398), true);
        }

        void RefreshSites(object sender, EventArgs e)
        {
            string[] SiteNames;
            isRefreshing = true;
            refreshTimer.Enabled = false;
            isRefreshing = false;
            // The helper's site list is converted to an array so it can go to AddRange in a single
            // call.
            SiteNames = (string[])ListToArray(((IIS7.IISHelper)GetIisHelper()).GetSitesString());
            // A fixed resolved entry is added ahead of the site names, so it appears before them
            // in the drop-down. Existing items are not cleared first.
            siteComboBox.Items.Add(ResolveSetting(3542));
            siteComboBox.Items.AddRange(SiteNames);
            datePicker.Value = DateTime.Now;
            // Pumps pending window messages so the refilled list and the date picker repaint
            // before this handler returns.
            Application.DoEvents();
        }
        #endregion

        #region 将数据存入服务器
        void OnRestartIisClick(object sender, EventArgs e)
        {
            StopIisService(ResolveSetting(6526));
            // A pause between the stop and start calls so the start request is not issued straight
            // after the stop.
            Delay(100L);
            string result = (string)StartIisService(ResolveSetting(6526));
            // An empty string from StartIisService means success; any other text is appended to
            // the failure message shown to the user.
            if (result != "")
            {
                MessageDialog.ShowOk((string)ResolveSetting(9416), string.Concat(ResolveSetting(9428), result), this);
            }
            else
            {
                MessageDialog.ShowOk((string)ResolveSetting(1440), StringTable.StringLookup.GetText2(9456), this);
            }
        }

        void RunScheduledActions()
        {
            // The three checks are independent if statements, so each checked button runs its own
            // DoCmd call in this order: restart, start, stop.
            if (radioIisRestart.Checked)
            {
                DoCmd((string)ResolveSetting(6672), (string)ResolveSetting(6740), (string)ResolveSetting(6760), this);
            }
            if (radioIisStart.Checked)
            {
                DoCmd(StringTable.StringLookup.GetText2(6772), (string)ResolveSetting(6804), StringTable.StringLookup.GetText2(6824), this);
            }
            if (radioIisStop.Checked)
            {
                DoCmd((string)ResolveSetting(6836), (string)ResolveSetting(6870), (string)ResolveSetting(6890), this);
            }
        }
        #endregion
    }
}
