using System;
using System.Drawing;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form08_TimerAction : IIS7.FWin
    {
        /// <summary>
        /// Builds every control of the window, sets its layout and wires its handlers. It must run
        /// once, before the form is shown, because every field it assigns is dereferenced later
        /// without null checks.
        /// </summary>
        private void InitializeTimerActionForm()
        {
            // The container owns the timers, the tooltip and the context menu created with it
            // below, so they are disposed together with the form.
            components = new System.ComponentModel.Container();
            settingsTabControl = new TabControl();
            tabDate = new TabPage();
            optionsGroupBox = new GroupBox();
            importButton = new Button();
            optionButton = new Button();
            openButton = new Button();
            editButton = new Button();
            deleteButton = new Button();
            dateEnabledCheckBox = new CheckBox();
            saveIisScheduleButton = new Button();
            restartIisButton = new Button();
            dateSetting = new UcDateSetting();
            radioIisRestart = new RadioButton();
            radioIisStop = new RadioButton();
            radioIisStart = new RadioButton();
            tabTime = new TabPage();
            timeEnabledCheckBox = new CheckBox();
            saveTimeScheduleButton = new Button();
            runTimeNowButton = new Button();
            timeSetting = new UcDateSetting();
            radioFourthMode = new RadioButton();
            radioFifthMode = new RadioButton();
            radioSixthMode = new RadioButton();
            tabInterval = new TabPage();
            intervalEnabledCheckBox = new CheckBox();
            intervalActionButton = new Button();
            runIntervalNowButton = new Button();
            intervalSetting = new UcDateSetting();
            radioDefaultMode = new RadioButton();
            radioSecondMode = new RadioButton();
            radioThirdMode = new RadioButton();
            tabSites = new TabPage();
            pathTextBox = new TextBox();
            actionEnabledCheckBox = new CheckBox();
            siteActionButton = new Button();
            clearSitesButton = new Button();
            backupSitesNowButton = new Button();
            actionSetting = new UcDateSetting();
            actionFlagCheckBox = new CheckBox();
            actionOptionCheckBox = new CheckBox();
            dateLabel = new Label();
            timeLabel = new Label();
            valueLabel = new Label();
            siteComboBox = new ComboBox();
            TargetListBox = new ListBox();
            // Passing the container ties the menu's lifetime to the form rather than to the list
            // box it is later attached to.
            gridContextMenu = new ContextMenuStrip(components);
            deleteMenuItem = new ToolStripMenuItem();
            tabAction = new TabPage();
            processEnabledCheckBox = new CheckBox();
            saveProcessScheduleButton = new Button();
            processSetting = new UcDateSetting();
            runProcessNowButton = new Button();
            radioOtherMode = new RadioButton();
            tabProcess = new TabPage();
            PathTextBox = new TextBox();
            dirBackupLogCheckBox = new CheckBox();
            ArchiveCheckBox = new CheckBox();
            dirBackupEnabledCheckBox = new CheckBox();
            applyChangesButton = new Button();
            searchLabel = new Label();
            footerLabel = new Label();
            countLabel = new Label();
            addFolderButton = new Button();
            clearFoldersButton = new Button();
            runDirBackupButton = new Button();
            EntryListBox = new ListBox();
            DateSettingControl = new UcDateSetting();
            scheduleGroupBox = new GroupBox();
            nextDayButton = new Button();
            prevDayButton = new Button();
            datePicker = new DateTimePicker();
            statusLabel = new Label();
            clearDayLogButton = new Button();
            showLogButton = new Button();
            logTextBox = new RichTextBox();
            refreshTimer = new Timer(components);
            outputTextBox = new RichTextBox();
            progressPanel = new Panel();
            progressBar = new ProgressBar();
            infoLabel = new Label();
            toolTip = new ToolTip(components);
            lastCheckLabel = new Label();
            clockTimer = new Timer(components);
            deleteLogFilesButton = new Button();
            // Layout is suspended on every container that receives children, so the many size,
            // location and anchor changes below do not each trigger a relayout. Each suspend here
            // is matched by a resume at the end of the method; dropping one leaves that container
            // with layout switched off.
            SuspendControlLayout4(settingsTabControl);
            SuspendControlLayout4(tabDate);
            optionsGroupBox.SuspendLayout();
            tabTime.SuspendLayout();
            SuspendControlLayout4(tabInterval);
            SuspendControlLayout4(tabSites);
            SuspendControlLayout4(gridContextMenu);
            SuspendControlLayout4(tabAction);
            SuspendControlLayout4(tabProcess);
            scheduleGroupBox.SuspendLayout();
            SuspendControlLayout4(progressPanel);
            // The form itself is suspended last and resumed last, so child layout settles before
            // the form lays out its direct children.
            BeginLayoutSuspension(this);

            // Anchored left and right but not bottom, so the tabs widen with the form while their
            // height stays at 209.
            SetControlAnchor(settingsTabControl, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            settingsTabControl.Controls.Add(tabDate);
            settingsTabControl.Controls.Add(tabTime);
            settingsTabControl.Controls.Add(tabInterval);
            settingsTabControl.Controls.Add(tabSites);
            settingsTabControl.Controls.Add(tabAction);
            settingsTabControl.Controls.Add(tabProcess);
            // The vertical bands of the form are fixed. The tab control covers y 38 to 247, the
            // output box 253 to 350 and the schedule group 356 to 588, inside a 600-high client
            // area. Moving one band means shifting the ones below it.
            SetControlLocation(settingsTabControl, new Point(4, 38));
            SetControlName(settingsTabControl, ResolveSetting(10200));
            SetTabControlPadding(settingsTabControl, new Point(20, 6));
            // This is set after all six pages are added; before that the index would point past
            // the page list.
            settingsTabControl.SelectedIndex = 0;
            settingsTabControl.Size = new Size(990, 209);
            SetControlTabIndex(settingsTabControl, 30);

            // The same green is used for every tab page, the list boxes and each date setting
            // control, so the embedded controls blend into the page.
            SetControlBackColor(tabDate, CreateColorFromArgb(44, 173, 78));
            tabDate.Controls.Add(optionsGroupBox);
            tabDate.Controls.Add(dateEnabledCheckBox);
            tabDate.Controls.Add(saveIisScheduleButton);
            tabDate.Controls.Add(restartIisButton);
            tabDate.Controls.Add(dateSetting);
            tabDate.Controls.Add(radioIisRestart);
            tabDate.Controls.Add(radioIisStop);
            tabDate.Controls.Add(radioIisStart);
            // The tab control repositions its pages to its display area, so this location and size
            // mostly matter at design time. This is why this page can differ from the others (4,28
            // / 982x177) without visible effect.
            SetTabPageLocation(tabDate, new Point(4, 32));
            SetControlName(tabDate, ResolveSetting(8080));
            SetControlPadding(tabDate, new Padding(3));
            SetControlSize(tabDate, new Size(982, 173));
            SetTabPageTabIndex(tabDate, 0);
            tabDate.Text = (string)ResolveSetting(10238);

            optionsGroupBox.Controls.Add(importButton);
            optionsGroupBox.Controls.Add(optionButton);
            optionsGroupBox.Controls.Add(openButton);
            optionsGroupBox.Controls.Add(editButton);
            optionsGroupBox.Controls.Add(deleteButton);
            SetControlLocation(optionsGroupBox, new Point(632, 9));
            SetControlName(optionsGroupBox, ResolveSetting(10256));
            SetControlSize(optionsGroupBox, new Size(216, 154));
            optionsGroupBox.TabIndex = 25;
            optionsGroupBox.TabStop = false;
            SetControlText(optionsGroupBox, ResolveSetting(4740));
            // The whole group starts hidden, so its five buttons cannot be clicked or reached by
            // Tab until something makes the group visible.
            SetControlVisible(optionsGroupBox, false);

            SetControlLocation(importButton, new Point(22, 124));
            SetControlName(importButton, StringTable.StringLookup.GetText2(10290));
            // Several controls share a TabIndex (0 here and 23 elsewhere). Ties are resolved by
            // the order in the parent's Controls collection, so reordering the Add calls changes
            // keyboard order.
            importButton.Size = new Size(108, 27);
            SetControlTabIndex(importButton, 1);
            importButton.Text = StringTable.StringLookup.GetText2(10314);
            SetUseVisualStyleBackColor(importButton, true);
            AddControlClickHandler(importButton, new EventHandler(OnImportClick));

            SetControlLocation(optionButton, new Point(125, 42));
            SetControlName(optionButton, ResolveSetting(10326));
            SetControlSize(optionButton, new Size(86, 32));
            optionButton.TabIndex = 0;
            SetControlText(optionButton, ResolveSetting(10352));
            optionButton.UseVisualStyleBackColor = true;
            AddControlClickHandler(optionButton, new EventHandler(OnOptionClick));

            SetControlLocation(openButton, new Point(125, 80));
            SetControlName(openButton, ResolveSetting(10364));
            SetControlSize(openButton, new Size(86, 32));
            SetControlTabIndex(openButton, 0);
            SetControlText(openButton, ResolveSetting(10390));
            SetUseVisualStyleBackColor(openButton, true);
            AddControlClickHandler(openButton, new EventHandler(OnOpenClick));

            editButton.Location = new Point(22, 80);
            SetControlName(editButton, ResolveSetting(10402));
            SetControlSize(editButton, new Size(86, 32));
            editButton.TabIndex = 0;
            SetControlText(editButton, ResolveSetting(10428));
            SetUseVisualStyleBackColor(editButton, true);
            editButton.Click += new EventHandler(OnEditClick);

            SetControlLocation(deleteButton, new Point(22, 42));
            SetControlName(deleteButton, ResolveSetting(10440));
            SetControlSize(deleteButton, new Size(86, 32));
            SetControlTabIndex(deleteButton, 0);
            SetControlText(deleteButton, ResolveSetting(10466));
            SetUseVisualStyleBackColor(deleteButton, true);
            AddControlClickHandler(deleteButton, new EventHandler(OnDeleteClick));

            // With AutoSize on, the Size given below is only a starting value; the control resizes
            // itself to fit its text and font.
            SetControlAutoSize(dateEnabledCheckBox, true);
            SetControlForeColor(dateEnabledCheckBox, Color.Yellow);
            SetControlLocation(dateEnabledCheckBox, new Point(6, 23));
            dateEnabledCheckBox.Name = (string)ResolveSetting(10478);
            SetControlSize(dateEnabledCheckBox, new Size(123, 20));
            dateEnabledCheckBox.TabIndex = 24;
            SetControlText(dateEnabledCheckBox, ResolveSetting(10514));
            SetUseVisualStyleBackColor(dateEnabledCheckBox, true);

            // Every action button repeats this block. It sets a flat style, a light green fill, a
            // darker hover colour and a zero-width border.
            SetControlBackColor(saveIisScheduleButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(saveIisScheduleButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(saveIisScheduleButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(saveIisScheduleButton), GetGreenColor());
            // FlatAppearance settings only take effect while FlatStyle is Flat, so this line is
            // what makes the lines above visible.
            saveIisScheduleButton.FlatStyle = FlatStyle.Flat;
            SetControlFont(saveIisScheduleButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(saveIisScheduleButton, GetWhiteColor6());
            SetControlLocation(saveIisScheduleButton, new Point(441, 133));
            SetControlMargin(saveIisScheduleButton, new Padding(4));
            SetControlName(saveIisScheduleButton, StringTable.StringLookup.GetText2(10530));
            SetControlSize(saveIisScheduleButton, new Size(80, 33));
            SetControlTabIndex(saveIisScheduleButton, 23);
            SetControlText(saveIisScheduleButton, StringTable.StringLookup.GetText2(4728));
            // False, so the BackColor set above is painted instead of the system visual style.
            SetUseVisualStyleBackColor(saveIisScheduleButton, false);
            AddControlClickHandler(saveIisScheduleButton, new EventHandler(OnSaveIisScheduleClick));

            SetControlBackColor(restartIisButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(restartIisButton), CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(restartIisButton)).BorderSize = 0;
            ((FlatButtonAppearance)GetFlatAppearance(restartIisButton)).MouseOverBackColor = GetGreenColor();
            SetButtonFlatStyle(restartIisButton, FlatStyle.Flat);
            restartIisButton.Font = new Font(StringTable.StringLookup.GetText2(188), 11f);
            SetControlForeColor(restartIisButton, Color.White);
            SetControlLocation(restartIisButton, new Point(2, 133));
            SetControlMargin(restartIisButton, new Padding(4));
            SetControlName(restartIisButton, ResolveSetting(10560));
            restartIisButton.Size = new Size(80, 33);
            restartIisButton.TabIndex = 23;
            restartIisButton.Text = (string)ResolveSetting(8324);
            SetUseVisualStyleBackColor(restartIisButton, false);
            AddControlClickHandler(restartIisButton, new EventHandler(OnRestartIisClick));

            // The background equals the tab page colour so the embedded control does not show as a
            // separate box.
            SetControlBackColor(dateSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(dateSetting, new Font((string)ResolveSetting(54), 12f));
            dateSetting.ForeColor = GetWhiteColor6();
            SetControlLocation(dateSetting, new Point(135, 11));
            SetControlName(dateSetting, StringTable.StringLookup.GetText2(10588));
            dateSetting.Size = new Size(285, 120);
            SetControlTabIndex(dateSetting, 14);
            SetDateSettingName(dateSetting, ResolveSetting(4260));

            SetControlAutoSize(radioIisRestart, true);
            // Radio buttons are mutually exclusive per parent container. Each tab page therefore
            // holds its own hidden group with one pre-checked choice, and code reading these
            // buttons gets that default even though the user cannot see or change it.
            SetRadioChecked(radioIisRestart, true);
            SetControlForeColor(radioIisRestart, GetWhiteColor6());
            SetControlLocation(radioIisRestart, new Point(863, 23));
            SetControlMargin(radioIisRestart, new Padding(2));
            SetControlName(radioIisRestart, ResolveSetting(7666));
            SetControlSize(radioIisRestart, new Size(114, 20));
            SetControlTabIndex(radioIisRestart, 9);
            SetRadioTabStop(radioIisRestart, true);
            radioIisRestart.Text = (string)ResolveSetting(10626);
            SetUseVisualStyleBackColor(radioIisRestart, true);
            // Hidden radio buttons still keep and report their Checked state.
            SetControlVisible(radioIisRestart, false);

            SetControlAutoSize(radioIisStop, true);
            SetControlForeColor(radioIisStop, GetWhiteColor6());
            SetControlLocation(radioIisStop, new Point(895, 86));
            radioIisStop.Margin = new Padding(2);
            SetControlName(radioIisStop, ResolveSetting(7704));
            SetControlSize(radioIisStop, new Size(82, 20));
            SetControlTabIndex(radioIisStop, 12);
            SetControlText(radioIisStop, StringTable.StringLookup.GetText2(7742));
            radioIisStop.UseVisualStyleBackColor = true;
            SetControlVisible(radioIisStop, false);

            SetControlAutoSize(radioIisStart, true);
            SetControlForeColor(radioIisStart, GetWhiteColor6());
            radioIisStart.Location = new Point(895, 124);
            radioIisStart.Margin = new Padding(2);
            SetControlName(radioIisStart, ResolveSetting(7756));
            SetControlSize(radioIisStart, new Size(82, 20));
            SetControlTabIndex(radioIisStart, 11);
            SetControlText(radioIisStart, ResolveSetting(7794));
            radioIisStart.UseVisualStyleBackColor = true;
            SetControlVisible(radioIisStart, false);

            // This page sets a white ForeColor that its children inherit unless they set their
            // own, as the yellow check box below does.
            SetControlBackColor(tabTime, CreateColorFromArgb(44, 173, 78));
            tabTime.Controls.Add(timeEnabledCheckBox);
            tabTime.Controls.Add(saveTimeScheduleButton);
            tabTime.Controls.Add(runTimeNowButton);
            tabTime.Controls.Add(timeSetting);
            tabTime.Controls.Add(radioFourthMode);
            tabTime.Controls.Add(radioFifthMode);
            tabTime.Controls.Add(radioSixthMode);
            SetControlForeColor(tabTime, GetWhiteColor6());
            tabTime.Location = new Point(4, 28);
            tabTime.Name = (string)ResolveSetting(8336);
            SetControlPadding(tabTime, new Padding(3));
            SetControlSize(tabTime, new Size(982, 177));
            tabTime.TabIndex = 1;
            tabTime.Text = (string)ResolveSetting(10644);

            SetControlAutoSize(timeEnabledCheckBox, true);
            timeEnabledCheckBox.ForeColor = GetYellowColor();
            SetControlLocation(timeEnabledCheckBox, new Point(7, 19));
            SetControlName(timeEnabledCheckBox, ResolveSetting(10666));
            timeEnabledCheckBox.Size = new Size(123, 20);
            timeEnabledCheckBox.TabIndex = 26;
            SetControlText(timeEnabledCheckBox, ResolveSetting(10514));
            timeEnabledCheckBox.UseVisualStyleBackColor = true;

            SetControlBackColor(saveTimeScheduleButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(saveTimeScheduleButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(saveTimeScheduleButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(saveTimeScheduleButton), GetGreenColor());
            SetButtonFlatStyle(saveTimeScheduleButton, FlatStyle.Flat);
            saveTimeScheduleButton.Font = new Font((string)ResolveSetting(188), 11f);
            SetControlForeColor(saveTimeScheduleButton, GetWhiteColor6());
            SetControlLocation(saveTimeScheduleButton, new Point(439, 130));
            SetControlMargin(saveTimeScheduleButton, new Padding(4));
            SetControlName(saveTimeScheduleButton, ResolveSetting(10706));
            SetControlSize(saveTimeScheduleButton, new Size(80, 33));
            SetControlTabIndex(saveTimeScheduleButton, 25);
            SetControlText(saveTimeScheduleButton, ResolveSetting(4728));
            SetUseVisualStyleBackColor(saveTimeScheduleButton, false);
            saveTimeScheduleButton.Click += new EventHandler(OnSaveTimeScheduleClick);

            SetControlBackColor(runTimeNowButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(runTimeNowButton), CreateColorFromArgb(0, 192, 0));
            runTimeNowButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(runTimeNowButton), Color.Green);
            SetButtonFlatStyle(runTimeNowButton, FlatStyle.Flat);
            SetControlFont(runTimeNowButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(runTimeNowButton, GetWhiteColor6());
            SetControlLocation(runTimeNowButton, new Point(2, 133));
            SetControlMargin(runTimeNowButton, new Padding(4));
            runTimeNowButton.Name = (string)ResolveSetting(10742);
            runTimeNowButton.Size = new Size(80, 33);
            SetControlTabIndex(runTimeNowButton, 23);
            SetControlText(runTimeNowButton, StringTable.StringLookup.GetText2(8324));
            SetUseVisualStyleBackColor(runTimeNowButton, false);

            SetControlBackColor(timeSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(timeSetting, new Font((string)ResolveSetting(54), 12f));
            SetControlForeColor(timeSetting, GetWhiteColor6());
            SetControlLocation(timeSetting, new Point(136, 11));
            SetControlName(timeSetting, ResolveSetting(10774));
            SetControlSize(timeSetting, new Size(285, 123));
            SetControlTabIndex(timeSetting, 16);
            SetDateSettingName(timeSetting, ResolveSetting(10816));

            SetControlAutoSize(radioFourthMode, true);
            SetRadioChecked(radioFourthMode, true);
            radioFourthMode.Location = new Point(831, 25);
            SetControlMargin(radioFourthMode, new Padding(2));
            SetControlName(radioFourthMode, ResolveSetting(7900));
            SetControlSize(radioFourthMode, new Size(130, 20));
            SetControlTabIndex(radioFourthMode, 10);
            SetRadioTabStop(radioFourthMode, true);
            SetControlText(radioFourthMode, ResolveSetting(10830));
            SetUseVisualStyleBackColor(radioFourthMode, true);
            SetControlVisible(radioFourthMode, false);

            radioFifthMode.AutoSize = true;
            radioFifthMode.Location = new Point(863, 129);
            SetControlMargin(radioFifthMode, new Padding(2));
            radioFifthMode.Name = StringTable.StringLookup.GetText2(7960);
            SetControlSize(radioFifthMode, new Size(98, 20));
            SetControlTabIndex(radioFifthMode, 13);
            SetControlText(radioFifthMode, ResolveSetting(8002));
            SetUseVisualStyleBackColor(radioFifthMode, true);
            SetControlVisible(radioFifthMode, false);

            SetControlAutoSize(radioSixthMode, true);
            radioSixthMode.Location = new Point(863, 91);
            radioSixthMode.Margin = new Padding(2);
            SetControlName(radioSixthMode, ResolveSetting(8020));
            SetControlSize(radioSixthMode, new Size(98, 20));
            SetControlTabIndex(radioSixthMode, 14);
            SetControlText(radioSixthMode, ResolveSetting(8062));
            SetUseVisualStyleBackColor(radioSixthMode, true);
            SetControlVisible(radioSixthMode, false);

            SetControlBackColor(tabInterval, CreateColorFromArgb(44, 173, 78));
            tabInterval.Controls.Add(intervalEnabledCheckBox);
            tabInterval.Controls.Add(intervalActionButton);
            tabInterval.Controls.Add(runIntervalNowButton);
            tabInterval.Controls.Add(intervalSetting);
            tabInterval.Controls.Add(radioDefaultMode);
            tabInterval.Controls.Add(radioSecondMode);
            tabInterval.Controls.Add(radioThirdMode);
            SetControlForeColor(tabInterval, GetWhiteColor6());
            tabInterval.Location = new Point(4, 28);
            SetControlName(tabInterval, ResolveSetting(8988));
            tabInterval.Size = new Size(982, 177);
            tabInterval.TabIndex = 2;
            SetControlText(tabInterval, ResolveSetting(10852));

            SetControlAutoSize(intervalEnabledCheckBox, true);
            SetControlForeColor(intervalEnabledCheckBox, GetYellowColor());
            intervalEnabledCheckBox.Location = new Point(8, 17);
            SetControlName(intervalEnabledCheckBox, ResolveSetting(10868));
            SetControlSize(intervalEnabledCheckBox, new Size(123, 20));
            SetControlTabIndex(intervalEnabledCheckBox, 38);
            SetControlText(intervalEnabledCheckBox, ResolveSetting(10514));
            SetUseVisualStyleBackColor(intervalEnabledCheckBox, true);

            SetControlBackColor(intervalActionButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(intervalActionButton), CreateColorFromArgb(0, 192, 0));
            intervalActionButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(intervalActionButton), GetGreenColor());
            SetButtonFlatStyle(intervalActionButton, FlatStyle.Flat);
            SetControlFont(intervalActionButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(intervalActionButton, GetWhiteColor6());
            intervalActionButton.Location = new Point(445, 132);
            SetControlMargin(intervalActionButton, new Padding(4));
            SetControlName(intervalActionButton, ResolveSetting(10910));
            SetControlSize(intervalActionButton, new Size(80, 33));
            SetControlTabIndex(intervalActionButton, 37);
            intervalActionButton.Text = StringTable.StringLookup.GetText2(4728);
            intervalActionButton.UseVisualStyleBackColor = false;
            intervalActionButton.Click += new EventHandler(OnSaveIntervalScheduleClick);

            SetControlBackColor(runIntervalNowButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(runIntervalNowButton), CreateColorFromArgb(0, 192, 0));
            runIntervalNowButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(runIntervalNowButton), GetGreenColor());
            SetButtonFlatStyle(runIntervalNowButton, FlatStyle.Flat);
            runIntervalNowButton.Font = new Font((string)ResolveSetting(188), 11f);
            runIntervalNowButton.ForeColor = GetWhiteColor6();
            SetControlLocation(runIntervalNowButton, new Point(4, 133));
            SetControlMargin(runIntervalNowButton, new Padding(4));
            SetControlName(runIntervalNowButton, ResolveSetting(10942));
            SetControlSize(runIntervalNowButton, new Size(80, 33));
            runIntervalNowButton.TabIndex = 36;
            SetControlText(runIntervalNowButton, ResolveSetting(8324));
            runIntervalNowButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(runIntervalNowButton, new EventHandler(OnRunIntervalNowClick));

            SetControlBackColor(intervalSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(intervalSetting, new Font((string)ResolveSetting(54), 12f));
            SetControlForeColor(intervalSetting, GetWhiteColor6());
            SetControlLocation(intervalSetting, new Point(137, 11));
            SetControlName(intervalSetting, StringTable.StringLookup.GetText2(10984));
            SetControlSize(intervalSetting, new Size(285, 123));
            SetControlTabIndex(intervalSetting, 35);
            SetDateSettingName(intervalSetting, ResolveSetting(36898));

            SetControlAutoSize(radioDefaultMode, true);
            radioDefaultMode.Location = new Point(810, 91);
            SetControlMargin(radioDefaultMode, new Padding(2));
            radioDefaultMode.Name = (string)ResolveSetting(11048);
            SetControlSize(radioDefaultMode, new Size(90, 20));
            SetControlTabIndex(radioDefaultMode, 31);
            SetControlText(radioDefaultMode, ResolveSetting(9092));
            SetUseVisualStyleBackColor(radioDefaultMode, true);
            SetControlVisible(radioDefaultMode, false);

            SetControlAutoSize(radioSecondMode, true);
            SetControlLocation(radioSecondMode, new Point(810, 130));
            SetControlMargin(radioSecondMode, new Padding(2));
            SetControlName(radioSecondMode, StringTable.StringLookup.GetText2(11086));
            SetControlSize(radioSecondMode, new Size(170, 20));
            SetControlTabIndex(radioSecondMode, 33);
            SetControlText(radioSecondMode, ResolveSetting(11128));
            SetUseVisualStyleBackColor(radioSecondMode, true);
            radioSecondMode.Visible = false;

            SetControlAutoSize(radioThirdMode, true);
            // This one, not the first radio added, is the default for this page's hidden group.
            radioThirdMode.Checked = true;
            radioThirdMode.Location = new Point(797, 20);
            SetControlMargin(radioThirdMode, new Padding(2));
            radioThirdMode.Name = (string)ResolveSetting(11150);
            SetControlSize(radioThirdMode, new Size(154, 20));
            SetControlTabIndex(radioThirdMode, 32);
            SetRadioTabStop(radioThirdMode, true);
            radioThirdMode.Text = (string)ResolveSetting(11186);
            SetUseVisualStyleBackColor(radioThirdMode, true);
            SetControlVisible(radioThirdMode, false);

            // This page carries the site picker, the target list and their add, remove and browse
            // controls.
            tabSites.BackColor = Color.FromArgb(44, 173, 78);
            tabSites.Controls.Add(pathTextBox);
            tabSites.Controls.Add(actionEnabledCheckBox);
            tabSites.Controls.Add(siteActionButton);
            tabSites.Controls.Add(clearSitesButton);
            tabSites.Controls.Add(backupSitesNowButton);
            tabSites.Controls.Add(actionSetting);
            tabSites.Controls.Add(actionFlagCheckBox);
            tabSites.Controls.Add(actionOptionCheckBox);
            tabSites.Controls.Add(dateLabel);
            tabSites.Controls.Add(timeLabel);
            tabSites.Controls.Add(valueLabel);
            tabSites.Controls.Add(siteComboBox);
            tabSites.Controls.Add(TargetListBox);
            SetTabPageLocation(tabSites, new Point(4, 28));
            SetControlName(tabSites, ResolveSetting(9072));
            SetControlSize(tabSites, new Size(982, 177));
            SetTabPageTabIndex(tabSites, 6);
            SetControlText(tabSites, StringTable.StringLookup.GetText2(11206));

            SetControlLocation(pathTextBox, new Point(606, 71));
            SetControlName(pathTextBox, ResolveSetting(11222));
            SetControlSize(pathTextBox, new Size(295, 26));
            pathTextBox.TabIndex = 48;

            SetControlAutoSize(actionEnabledCheckBox, true);
            SetControlForeColor(actionEnabledCheckBox, Color.Yellow);
            SetControlLocation(actionEnabledCheckBox, new Point(606, 123));
            SetControlName(actionEnabledCheckBox, ResolveSetting(11266));
            actionEnabledCheckBox.Size = new Size(123, 20);
            SetControlTabIndex(actionEnabledCheckBox, 55);
            SetControlText(actionEnabledCheckBox, ResolveSetting(10514));
            SetUseVisualStyleBackColor(actionEnabledCheckBox, true);

            SetControlBackColor(siteActionButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(siteActionButton), CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(siteActionButton)).BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(siteActionButton), GetGreenColor());
            SetButtonFlatStyle(siteActionButton, FlatStyle.Flat);
            siteActionButton.Font = new Font((string)ResolveSetting(188), 11f);
            SetControlForeColor(siteActionButton, GetWhiteColor6());
            SetControlLocation(siteActionButton, new Point(848, 123));
            SetControlMargin(siteActionButton, new Padding(4));
            SetControlName(siteActionButton, ResolveSetting(11308));
            SetControlSize(siteActionButton, new Size(80, 33));
            SetControlTabIndex(siteActionButton, 54);
            SetControlText(siteActionButton, StringTable.StringLookup.GetText2(4728));
            SetUseVisualStyleBackColor(siteActionButton, false);
            AddControlClickHandler(siteActionButton, new EventHandler(OnSaveWebBackupClick));

            SetControlBackColor(clearSitesButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(clearSitesButton.FlatAppearance, CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(clearSitesButton), 0);
            SetFlatButtonMouseOverColor(clearSitesButton.FlatAppearance, GetGreenColor());
            SetButtonFlatStyle(clearSitesButton, FlatStyle.Flat);
            SetControlFont(clearSitesButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(clearSitesButton, GetWhiteColor6());
            clearSitesButton.Location = new Point(8, 130);
            clearSitesButton.Margin = new Padding(4);
            SetControlName(clearSitesButton, ResolveSetting(11338));
            SetControlSize(clearSitesButton, new Size(80, 33));
            SetControlTabIndex(clearSitesButton, 52);
            clearSitesButton.Text = (string)ResolveSetting(4334);
            clearSitesButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(clearSitesButton, new EventHandler(OnClearSitesClick));

            SetControlBackColor(backupSitesNowButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(backupSitesNowButton), Color.FromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(backupSitesNowButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(backupSitesNowButton), Color.Green);
            backupSitesNowButton.FlatStyle = FlatStyle.Flat;
            SetControlFont(backupSitesNowButton, new Font((string)ResolveSetting(188), 11f));
            backupSitesNowButton.ForeColor = Color.White;
            backupSitesNowButton.Location = new Point(212, 130);
            SetControlMargin(backupSitesNowButton, new Padding(4));
            SetControlName(backupSitesNowButton, ResolveSetting(11376));
            SetControlSize(backupSitesNowButton, new Size(80, 33));
            SetControlTabIndex(backupSitesNowButton, 53);
            SetControlText(backupSitesNowButton, ResolveSetting(8324));
            SetUseVisualStyleBackColor(backupSitesNowButton, false);
            AddControlClickHandler(backupSitesNowButton, new EventHandler(OnBackupNowClick));

            SetControlBackColor(actionSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(actionSetting, new Font((string)ResolveSetting(54), 12f));
            SetControlForeColor(actionSetting, GetWhiteColor6());
            actionSetting.Location = new Point(304, 8);
            actionSetting.Name = (string)ResolveSetting(11410);
            actionSetting.Size = new Size(285, 123);
            SetControlTabIndex(actionSetting, 51);
            SetDateSettingName(actionSetting, ResolveSetting(11460));

            SetControlAutoSize(actionFlagCheckBox, true);
            SetControlForeColor(actionFlagCheckBox, GetWhiteColor6());
            SetControlLocation(actionFlagCheckBox, new Point(848, 12));
            SetControlName(actionFlagCheckBox, ResolveSetting(11476));
            actionFlagCheckBox.Size = new Size(91, 20);
            SetControlTabIndex(actionFlagCheckBox, 49);
            actionFlagCheckBox.Text = (string)ResolveSetting(11522);
            SetUseVisualStyleBackColor(actionFlagCheckBox, true);

            SetControlAutoSize(actionOptionCheckBox, true);
            actionOptionCheckBox.ForeColor = GetWhiteColor6();
            SetControlLocation(actionOptionCheckBox, new Point(604, 11));
            SetControlName(actionOptionCheckBox, ResolveSetting(11534));
            actionOptionCheckBox.Size = new Size(99, 20);
            SetControlTabIndex(actionOptionCheckBox, 50);
            SetControlText(actionOptionCheckBox, StringTable.StringLookup.GetText2(11574));
            actionOptionCheckBox.UseVisualStyleBackColor = true;

            SetControlAutoSize(dateLabel, true);
            SetControlForeColor(dateLabel, Color.White);
            SetControlLocation(dateLabel, new Point(907, 81));
            SetControlName(dateLabel, ResolveSetting(11590));
            SetControlSize(dateLabel, new Size(32, 16));
            SetControlTabIndex(dateLabel, 45);
            SetControlText(dateLabel, ResolveSetting(1944));
            // A clickable label used as a link; it takes no focus, so it is reachable only by
            // mouse.
            AddControlClickHandler(dateLabel, new EventHandler(OnPickBackupFolderClick));

            SetControlAutoSize(timeLabel, true);
            timeLabel.ForeColor = Color.White;
            SetControlLocation(timeLabel, new Point(603, 52));
            SetControlName(timeLabel, ResolveSetting(4572));
            timeLabel.Size = new Size(120, 16);
            timeLabel.TabIndex = 46;
            timeLabel.Text = StringTable.StringLookup.GetText2(11622);

            SetControlAutoSize(valueLabel, true);
            valueLabel.Location = new Point(5, 11);
            SetControlName(valueLabel, ResolveSetting(2052));
            SetControlSize(valueLabel, new Size(88, 16));
            SetControlTabIndex(valueLabel, 47);
            SetControlText(valueLabel, StringTable.StringLookup.GetText2(4364));

            // Formatting is enabled so items are displayed through the list control's formatting
            // rules rather than plain ToString.
            SetListControlFormattingEnabled(siteComboBox, true);
            SetControlLocation(siteComboBox, new Point(99, 8));
            siteComboBox.Name = (string)ResolveSetting(4270);
            SetControlSize(siteComboBox, new Size(193, 24));
            siteComboBox.TabIndex = 44;
            // Selection changes in the site picker drive the handler below, including changes made
            // from code, not just by the user.
            AddComboBoxSelectionHandler(siteComboBox, new EventHandler(OnSiteSelected));

            SetControlBackColor(TargetListBox, Color.FromArgb(44, 173, 78));
            // Right-clicking the target list opens the menu whose only item is the delete entry
            // configured below.
            TargetListBox.ContextMenuStrip = gridContextMenu;
            SetControlForeColor(TargetListBox, GetWhiteColor6());
            SetListControlFormattingEnabled(TargetListBox, true);
            TargetListBox.ItemHeight = 16;
            SetControlLocation(TargetListBox, new Point(5, 38));
            SetControlName(TargetListBox, ResolveSetting(4378));
            SetControlSize(TargetListBox, new Size(287, 84));
            SetControlTabIndex(TargetListBox, 43);
            // The tooltip component is created with the container, so this hint lives as long as
            // the form.
            SetControlToolTip(toolTip, TargetListBox, ResolveSetting(11640));
            // The list handles both key down and key up; a key handled in one still raises the
            // other, so the two handlers must not both act on the same key.
            AddControlKeyDownHandler(TargetListBox, new KeyEventHandler(OnTargetListKeyDown));
            AddControlKeyUpHandler(TargetListBox, new KeyEventHandler(OnTargetListKeyUp));

            // The menu holds a single item; adding items here also requires growing the menu size
            // below or letting it autosize.
            AddToolStripItems(GetToolStripItems(gridContextMenu), new ToolStripItem[] { deleteMenuItem });
            SetControlName(gridContextMenu, ResolveSetting(4408));
            gridContextMenu.Size = new Size(101, 26);

            SetToolStripItemName(deleteMenuItem, ResolveSetting(11676));
            SetToolStripItemSize(deleteMenuItem, new Size(100, 22));
            SetToolStripItemText(deleteMenuItem, ResolveSetting(4490));
            AddToolStripItemClickHandler(deleteMenuItem, new EventHandler(OnRemoveClick));

            tabAction.BackColor = CreateColorFromArgb(44, 173, 78);
            tabAction.Controls.Add(processEnabledCheckBox);
            tabAction.Controls.Add(saveProcessScheduleButton);
            tabAction.Controls.Add(processSetting);
            tabAction.Controls.Add(runProcessNowButton);
            tabAction.Controls.Add(radioOtherMode);
            SetControlForeColor(tabAction, GetWhiteColor6());
            tabAction.Location = new Point(4, 28);
            tabAction.Name = (string)ResolveSetting(11718);
            tabAction.Size = new Size(982, 177);
            tabAction.TabIndex = 4;
            SetControlText(tabAction, ResolveSetting(11738));

            SetControlAutoSize(processEnabledCheckBox, true);
            SetControlForeColor(processEnabledCheckBox, Color.Yellow);
            SetControlLocation(processEnabledCheckBox, new Point(7, 22));
            SetControlName(processEnabledCheckBox, ResolveSetting(11754));
            processEnabledCheckBox.Size = new Size(123, 20);
            SetControlTabIndex(processEnabledCheckBox, 57);
            SetControlText(processEnabledCheckBox, ResolveSetting(10514));
            processEnabledCheckBox.UseVisualStyleBackColor = true;

            saveProcessScheduleButton.BackColor = Color.FromArgb(99, 199, 129);
            SetFlatButtonBorderColor(saveProcessScheduleButton.FlatAppearance, CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(saveProcessScheduleButton)).BorderSize = 0;
            ((FlatButtonAppearance)GetFlatAppearance(saveProcessScheduleButton)).MouseOverBackColor = GetGreenColor();
            SetButtonFlatStyle(saveProcessScheduleButton, FlatStyle.Flat);
            SetControlFont(saveProcessScheduleButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(saveProcessScheduleButton, Color.White);
            SetControlLocation(saveProcessScheduleButton, new Point(441, 133));
            SetControlMargin(saveProcessScheduleButton, new Padding(4));
            SetControlName(saveProcessScheduleButton, StringTable.StringLookup.GetText2(11790));
            SetControlSize(saveProcessScheduleButton, new Size(80, 33));
            saveProcessScheduleButton.TabIndex = 56;
            saveProcessScheduleButton.Text = (string)ResolveSetting(4728);
            SetUseVisualStyleBackColor(saveProcessScheduleButton, false);
            AddControlClickHandler(saveProcessScheduleButton, new EventHandler(OnSaveProcessScheduleClick));

            SetControlBackColor(processSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(processSetting, new Font((string)ResolveSetting(54), 12f));
            processSetting.ForeColor = Color.White;
            SetControlLocation(processSetting, new Point(136, 11));
            processSetting.Name = StringTable.StringLookup.GetText2(11830);
            SetControlSize(processSetting, new Size(285, 123));
            SetControlTabIndex(processSetting, 55);
            SetDateSettingName(processSetting, ResolveSetting(11876));

            SetControlBackColor(runProcessNowButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(runProcessNowButton), CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(runProcessNowButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(runProcessNowButton), GetGreenColor());
            SetButtonFlatStyle(runProcessNowButton, FlatStyle.Flat);
            runProcessNowButton.Font = new Font((string)ResolveSetting(188), 11f);
            SetControlForeColor(runProcessNowButton, Color.White);
            SetControlLocation(runProcessNowButton, new Point(7, 133));
            runProcessNowButton.Margin = new Padding(4);
            SetControlName(runProcessNowButton, ResolveSetting(11894));
            runProcessNowButton.Size = new Size(80, 33);
            SetControlTabIndex(runProcessNowButton, 54);
            runProcessNowButton.Text = (string)ResolveSetting(8324);
            SetUseVisualStyleBackColor(runProcessNowButton, false);
            AddControlClickHandler(runProcessNowButton, new EventHandler(OnRunProcessNowClick));

            radioOtherMode.AutoSize = true;
            SetRadioChecked(radioOtherMode, true);
            radioOtherMode.Location = new Point(843, 22);
            SetControlMargin(radioOtherMode, new Padding(2));
            SetControlName(radioOtherMode, StringTable.StringLookup.GetText2(11928));
            SetControlSize(radioOtherMode, new Size(122, 20));
            SetControlTabIndex(radioOtherMode, 32);
            SetRadioTabStop(radioOtherMode, true);
            SetControlText(radioOtherMode, ResolveSetting(11738));
            SetUseVisualStyleBackColor(radioOtherMode, true);
            radioOtherMode.Visible = false;

            // This page carries the entry list, a path box with a browse label, and the check
            // boxes and buttons that act on the entries.
            tabProcess.BackColor = Color.FromArgb(44, 173, 78);
            tabProcess.Controls.Add(PathTextBox);
            tabProcess.Controls.Add(dirBackupLogCheckBox);
            tabProcess.Controls.Add(ArchiveCheckBox);
            tabProcess.Controls.Add(dirBackupEnabledCheckBox);
            tabProcess.Controls.Add(applyChangesButton);
            tabProcess.Controls.Add(searchLabel);
            tabProcess.Controls.Add(footerLabel);
            tabProcess.Controls.Add(countLabel);
            tabProcess.Controls.Add(addFolderButton);
            tabProcess.Controls.Add(clearFoldersButton);
            tabProcess.Controls.Add(runDirBackupButton);
            tabProcess.Controls.Add(EntryListBox);
            tabProcess.Controls.Add(DateSettingControl);
            SetTabPageLocation(tabProcess, new Point(4, 28));
            SetControlName(tabProcess, ResolveSetting(11956));
            SetControlSize(tabProcess, new Size(982, 177));
            SetTabPageTabIndex(tabProcess, 7);
            tabProcess.Text = (string)ResolveSetting(11976);

            SetControlLocation(PathTextBox, new Point(302, 80));
            PathTextBox.Name = (string)ResolveSetting(11992);
            SetControlSize(PathTextBox, new Size(274, 26));
            SetControlTabIndex(PathTextBox, 50);

            SetControlAutoSize(dirBackupLogCheckBox, true);
            dirBackupLogCheckBox.ForeColor = GetWhiteColor6();
            SetControlLocation(dirBackupLogCheckBox, new Point(485, 18));
            SetControlName(dirBackupLogCheckBox, StringTable.StringLookup.GetText2(12026));
            SetControlSize(dirBackupLogCheckBox, new Size(91, 20));
            SetControlTabIndex(dirBackupLogCheckBox, 63);
            dirBackupLogCheckBox.Text = (string)ResolveSetting(11522);
            SetUseVisualStyleBackColor(dirBackupLogCheckBox, true);

            ArchiveCheckBox.AutoSize = true;
            SetControlForeColor(ArchiveCheckBox, GetWhiteColor6());
            ArchiveCheckBox.Location = new Point(295, 18);
            SetControlName(ArchiveCheckBox, ResolveSetting(12060));
            SetControlSize(ArchiveCheckBox, new Size(99, 20));
            SetControlTabIndex(ArchiveCheckBox, 64);
            SetControlText(ArchiveCheckBox, ResolveSetting(11574));
            ArchiveCheckBox.UseVisualStyleBackColor = true;

            SetControlAutoSize(dirBackupEnabledCheckBox, true);
            SetControlForeColor(dirBackupEnabledCheckBox, GetYellowColor());
            SetControlLocation(dirBackupEnabledCheckBox, new Point(298, 129));
            SetControlName(dirBackupEnabledCheckBox, ResolveSetting(12094));
            SetControlSize(dirBackupEnabledCheckBox, new Size(123, 20));
            dirBackupEnabledCheckBox.TabIndex = 62;
            SetControlText(dirBackupEnabledCheckBox, ResolveSetting(10514));
            dirBackupEnabledCheckBox.UseVisualStyleBackColor = true;

            SetControlBackColor(applyChangesButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(applyChangesButton), CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(applyChangesButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(applyChangesButton), GetGreenColor());
            applyChangesButton.FlatStyle = FlatStyle.Flat;
            SetControlFont(applyChangesButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(applyChangesButton, GetWhiteColor6());
            SetControlLocation(applyChangesButton, new Point(496, 122));
            SetControlMargin(applyChangesButton, new Padding(4));
            SetControlName(applyChangesButton, StringTable.StringLookup.GetText2(12128));
            SetControlSize(applyChangesButton, new Size(80, 33));
            SetControlTabIndex(applyChangesButton, 61);
            SetControlText(applyChangesButton, ResolveSetting(4728));
            SetUseVisualStyleBackColor(applyChangesButton, false);
            applyChangesButton.Click += new EventHandler(OnSaveClick);

            searchLabel.AutoSize = true;
            SetControlForeColor(searchLabel, GetWhiteColor6());
            searchLabel.Location = new Point(544, 61);
            SetControlName(searchLabel, ResolveSetting(12160));
            searchLabel.Size = new Size(32, 16);
            SetControlTabIndex(searchLabel, 51);
            SetControlText(searchLabel, StringTable.StringLookup.GetText2(1944));
            AddControlClickHandler(searchLabel, new EventHandler(OnBrowseClick));

            footerLabel.AutoSize = true;
            SetControlForeColor(footerLabel, GetWhiteColor6());
            SetControlLocation(footerLabel, new Point(597, 9));
            footerLabel.Name = (string)ResolveSetting(4074);
            SetControlSize(footerLabel, new Size(128, 16));
            SetControlTabIndex(footerLabel, 49);
            SetControlText(footerLabel, ResolveSetting(12200));

            SetControlAutoSize(countLabel, true);
            SetControlForeColor(countLabel, GetWhiteColor6());
            countLabel.Location = new Point(299, 61);
            SetControlName(countLabel, ResolveSetting(4118));
            SetControlSize(countLabel, new Size(120, 16));
            countLabel.TabIndex = 49;
            SetControlText(countLabel, ResolveSetting(11622));

            SetControlBackColor(addFolderButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(addFolderButton.FlatAppearance, CreateColorFromArgb(0, 192, 0));
            addFolderButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(addFolderButton.FlatAppearance, GetGreenColor());
            SetButtonFlatStyle(addFolderButton, FlatStyle.Flat);
            SetControlFont(addFolderButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(addFolderButton, GetWhiteColor6());
            SetControlLocation(addFolderButton, new Point(898, 4));
            SetControlMargin(addFolderButton, new Padding(4));
            addFolderButton.Name = (string)ResolveSetting(12220);
            SetControlSize(addFolderButton, new Size(80, 28));
            SetControlTabIndex(addFolderButton, 59);
            SetControlText(addFolderButton, ResolveSetting(12250));
            addFolderButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(addFolderButton, new EventHandler(OnAddClick));

            SetControlBackColor(clearFoldersButton, CreateColorFromArgb(99, 199, 129));
            clearFoldersButton.FlatAppearance.BorderColor = CreateColorFromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(clearFoldersButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(clearFoldersButton), GetGreenColor());
            SetButtonFlatStyle(clearFoldersButton, FlatStyle.Flat);
            SetControlFont(clearFoldersButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(clearFoldersButton, GetWhiteColor6());
            SetControlLocation(clearFoldersButton, new Point(899, 122));
            SetControlMargin(clearFoldersButton, new Padding(4));
            SetControlName(clearFoldersButton, ResolveSetting(12262));
            SetControlSize(clearFoldersButton, new Size(79, 33));
            SetControlTabIndex(clearFoldersButton, 59);
            SetControlText(clearFoldersButton, ResolveSetting(4334));
            SetUseVisualStyleBackColor(clearFoldersButton, false);
            AddControlClickHandler(clearFoldersButton, new EventHandler(OnClearClick));

            SetControlBackColor(runDirBackupButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(runDirBackupButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(runDirBackupButton.FlatAppearance, 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(runDirBackupButton), GetGreenColor());
            SetButtonFlatStyle(runDirBackupButton, FlatStyle.Flat);
            runDirBackupButton.Font = new Font((string)ResolveSetting(188), 11f);
            runDirBackupButton.ForeColor = GetWhiteColor6();
            SetControlLocation(runDirBackupButton, new Point(597, 121));
            SetControlMargin(runDirBackupButton, new Padding(4));
            runDirBackupButton.Name = (string)ResolveSetting(12304);
            SetControlSize(runDirBackupButton, new Size(80, 33));
            SetControlTabIndex(runDirBackupButton, 60);
            SetControlText(runDirBackupButton, ResolveSetting(8324));
            runDirBackupButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(runDirBackupButton, new EventHandler(OnRunClick));

            // Anchored left and right so the entry list widens with the form. Its left edge stays
            // at 597, so only the right side stretches.
            SetControlAnchor(EntryListBox, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            SetControlBackColor(EntryListBox, CreateColorFromArgb(44, 173, 78));
            EntryListBox.ForeColor = GetWhiteColor6();
            EntryListBox.FormattingEnabled = true;
            SetListBoxItemHeight(EntryListBox, 16);
            SetControlLocation(EntryListBox, new Point(597, 36));
            SetControlName(EntryListBox, ResolveSetting(12342));
            SetControlSize(EntryListBox, new Size(381, 84));
            SetControlTabIndex(EntryListBox, 57);
            AddControlKeyUpHandler(EntryListBox, new KeyEventHandler(OnEntryListKeyUp));

            SetControlBackColor(DateSettingControl, Color.FromArgb(44, 173, 78));
            SetControlFont(DateSettingControl, new Font(StringTable.StringLookup.GetText2(54), 12f));
            DateSettingControl.ForeColor = GetWhiteColor6();
            SetControlLocation(DateSettingControl, new Point(0, 18));
            SetControlName(DateSettingControl, ResolveSetting(12380));
            SetControlSize(DateSettingControl, new Size(285, 137));
            SetControlTabIndex(DateSettingControl, 56);
            SetDateSettingName(DateSettingControl, ResolveSetting(10030));

            // Anchored on all four sides, so this group absorbs any change in window height as
            // well as width.
            scheduleGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            scheduleGroupBox.Controls.Add(nextDayButton);
            scheduleGroupBox.Controls.Add(prevDayButton);
            scheduleGroupBox.Controls.Add(datePicker);
            scheduleGroupBox.Controls.Add(statusLabel);
            scheduleGroupBox.Controls.Add(deleteLogFilesButton);
            scheduleGroupBox.Controls.Add(clearDayLogButton);
            scheduleGroupBox.Controls.Add(showLogButton);
            scheduleGroupBox.Controls.Add(logTextBox);
            SetControlForeColor(scheduleGroupBox, GetWhiteColor6());
            SetControlLocation(scheduleGroupBox, new Point(4, 356));
            SetControlName(scheduleGroupBox, ResolveSetting(3706));
            SetControlSize(scheduleGroupBox, new Size(990, 232));
            SetControlTabIndex(scheduleGroupBox, 29);
            // A group box only frames its children; it takes no focus itself.
            scheduleGroupBox.TabStop = false;
            scheduleGroupBox.Text = (string)ResolveSetting(3728);

            SetControlBackColor(nextDayButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(nextDayButton), Color.FromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(nextDayButton), 0);
            SetFlatButtonMouseOverColor(nextDayButton.FlatAppearance, GetGreenColor());
            SetButtonFlatStyle(nextDayButton, FlatStyle.Flat);
            SetControlFont(nextDayButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(nextDayButton, GetWhiteColor6());
            SetControlLocation(nextDayButton, new Point(310, 25));
            SetControlMargin(nextDayButton, new Padding(4));
            SetControlName(nextDayButton, ResolveSetting(3760));
            // This narrow 20-pixel button sits next to the same-size previous-day button; the two
            // share TabIndex 24, so collection order decides which gets focus first.
            SetControlSize(nextDayButton, new Size(20, 26));
            SetControlTabIndex(nextDayButton, 24);
            SetControlText(nextDayButton, StringTable.StringLookup.GetText2(3786));
            SetUseVisualStyleBackColor(nextDayButton, false);
            nextDayButton.Click += new EventHandler(OnNextDayClick);

            prevDayButton.BackColor = CreateColorFromArgb(99, 199, 129);
            ((FlatButtonAppearance)GetFlatAppearance(prevDayButton)).BorderColor = CreateColorFromArgb(0, 192, 0);
            ((FlatButtonAppearance)GetFlatAppearance(prevDayButton)).BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(prevDayButton), GetGreenColor());
            SetButtonFlatStyle(prevDayButton, FlatStyle.Flat);
            SetControlFont(prevDayButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(prevDayButton, GetWhiteColor6());
            SetControlLocation(prevDayButton, new Point(287, 25));
            SetControlMargin(prevDayButton, new Padding(4));
            SetControlName(prevDayButton, ResolveSetting(3792));
            SetControlSize(prevDayButton, new Size(20, 26));
            prevDayButton.TabIndex = 24;
            prevDayButton.Text = (string)ResolveSetting(3814);
            prevDayButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(prevDayButton, new EventHandler(OnPrevDayClick));

            // The custom format string is used only because the format is switched to Custom on
            // the next line; with any other format it is ignored.
            SetDateTimePickerCustomFormat(datePicker, ResolveSetting(3820));
            SetDateTimePickerFormat(datePicker, DateTimePickerFormat.Custom);
            SetControlLocation(datePicker, new Point(80, 25));
            SetControlName(datePicker, ResolveSetting(3844));
            SetControlSize(datePicker, new Size(200, 26));
            datePicker.TabIndex = 3;
            // Fires on every value change, whether the user picks a date or code assigns Value.
            AddDateTimePickerValueChangedHandler(datePicker, new EventHandler(OnDatePickerValueChanged));

            statusLabel.AutoSize = true;
            SetControlFont(statusLabel, new Font((string)ResolveSetting(54), 12f));
            SetControlForeColor(statusLabel, GetWhiteColor6());
            SetControlLocation(statusLabel, new Point(18, 32));
            SetControlName(statusLabel, ResolveSetting(1954));
            SetControlSize(statusLabel, new Size(56, 16));
            SetControlTabIndex(statusLabel, 2);
            SetControlText(statusLabel, ResolveSetting(3884));

            // Anchored top and right so this button and the delete button stay against the group's
            // right edge when the window widens.
            SetControlAnchor(clearDayLogButton, AnchorStyles.Top | AnchorStyles.Right);
            SetControlBackColor(clearDayLogButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(clearDayLogButton), CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(clearDayLogButton.FlatAppearance, 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(clearDayLogButton), GetGreenColor());
            SetButtonFlatStyle(clearDayLogButton, FlatStyle.Flat);
            SetControlFont(clearDayLogButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(clearDayLogButton, Color.White);
            clearDayLogButton.Location = new Point(899, 27);
            SetControlMargin(clearDayLogButton, new Padding(4));
            SetControlName(clearDayLogButton, ResolveSetting(12426));
            SetControlSize(clearDayLogButton, new Size(82, 26));
            SetControlTabIndex(clearDayLogButton, 23);
            SetControlText(clearDayLogButton, ResolveSetting(12452));
            SetUseVisualStyleBackColor(clearDayLogButton, false);
            AddControlClickHandler(clearDayLogButton, new EventHandler(ConfirmAndClearDayLog));

            SetControlBackColor(showLogButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(showLogButton), CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(showLogButton)).BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(showLogButton), GetGreenColor());
            showLogButton.FlatStyle = FlatStyle.Flat;
            showLogButton.Font = new Font(StringTable.StringLookup.GetText2(188), 11f);
            SetControlForeColor(showLogButton, GetWhiteColor6());
            showLogButton.Location = new Point(338, 24);
            showLogButton.Margin = new Padding(4);
            showLogButton.Name = StringTable.StringLookup.GetText2(3894);
            SetControlSize(showLogButton, new Size(58, 26));
            showLogButton.TabIndex = 23;
            showLogButton.Text = StringTable.StringLookup.GetText2(3932);
            SetUseVisualStyleBackColor(showLogButton, false);
            AddControlClickHandler(showLogButton, new EventHandler(ShowRunLog));

            // Fills the schedule group on all sides and so grows with it; read-only because it
            // only shows results.
            SetControlAnchor(logTextBox, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            SetControlLocation(logTextBox, new Point(6, 57));
            logTextBox.Name = (string)ResolveSetting(3940);
            SetTextBoxReadOnly(logTextBox, true);
            SetControlSize(logTextBox, new Size(978, 169));
            logTextBox.TabIndex = 0;
            // Starts empty; text is appended at run time.
            SetControlText(logTextBox, "");

            // Enabled here with no interval set, so it ticks at the Windows Forms default of 100
            // ms from the moment the form's message loop runs. Ticks arrive on the UI thread, so
            // RefreshSites must stay short or it will stall the window.
            refreshTimer.Enabled = true;
            AddTimerTickHandler(refreshTimer, new EventHandler(RefreshSites));

            // Occupies the band between the tabs and the schedule group and stretches with the
            // window.
            SetControlAnchor(outputTextBox, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            SetControlLocation(outputTextBox, new Point(4, 253));
            outputTextBox.Name = (string)ResolveSetting(12464);
            SetTextBoxReadOnly(outputTextBox, true);
            SetControlSize(outputTextBox, new Size(990, 97));
            SetControlTabIndex(outputTextBox, 0);
            SetControlText(outputTextBox, "");

            // The progress panel sits at y 253, on top of the output box, and starts hidden. When
            // shown it covers the top 55 pixels of that box.
            SetControlAnchor(progressPanel, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            SetControlBackColor(progressPanel, GetWhiteColor6());
            progressPanel.Controls.Add(progressBar);
            progressPanel.Controls.Add(infoLabel);
            SetControlLocation(progressPanel, new Point(6, 253));
            progressPanel.Name = StringTable.StringLookup.GetText2(7402);
            SetControlSize(progressPanel, new Size(988, 55));
            SetControlTabIndex(progressPanel, 31);
            SetControlVisible(progressPanel, false);

            SetControlLocation(progressBar, new Point(4, 29));
            SetControlName(progressBar, ResolveSetting(2024));
            SetControlSize(progressBar, new Size(983, 23));
            SetControlTabIndex(progressBar, 1);

            infoLabel.AutoSize = true;
            SetControlLocation(infoLabel, new Point(15, 9));
            SetControlName(infoLabel, ResolveSetting(7428));
            SetControlSize(infoLabel, new Size(32, 16));
            SetControlTabIndex(infoLabel, 0);
            SetControlText(infoLabel, ResolveSetting(7454));

            SetControlAutoSize(lastCheckLabel, true);
            SetControlFont(lastCheckLabel, new Font((string)ResolveSetting(54), 12f));
            SetControlForeColor(lastCheckLabel, GetWhiteColor6());
            SetControlLocation(lastCheckLabel, new Point(386, 11));
            SetControlName(lastCheckLabel, ResolveSetting(12504));
            SetControlSize(lastCheckLabel, new Size(104, 16));
            SetControlTabIndex(lastCheckLabel, 32);
            SetControlText(lastCheckLabel, ResolveSetting(12528));

            // The interval is one second, but the timer is not enabled here, so the clock only
            // ticks once other code turns it on.
            SetTimerInterval(clockTimer, 1000);
            AddTimerTickHandler(clockTimer, new EventHandler(CheckCurrDate));

            SetControlAnchor(deleteLogFilesButton, AnchorStyles.Top | AnchorStyles.Right);
            SetControlBackColor(deleteLogFilesButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(deleteLogFilesButton), CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(deleteLogFilesButton), 0);
            ((FlatButtonAppearance)GetFlatAppearance(deleteLogFilesButton)).MouseOverBackColor = Color.Green;
            SetButtonFlatStyle(deleteLogFilesButton, FlatStyle.Flat);
            SetControlFont(deleteLogFilesButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(deleteLogFilesButton, GetWhiteColor6());
            SetControlLocation(deleteLogFilesButton, new Point(796, 27));
            SetControlMargin(deleteLogFilesButton, new Padding(4));
            SetControlName(deleteLogFilesButton, ResolveSetting(12556));
            SetControlSize(deleteLogFilesButton, new Size(82, 26));
            SetControlTabIndex(deleteLogFilesButton, 23);
            SetControlText(deleteLogFilesButton, ResolveSetting(12590));
            deleteLogFilesButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(deleteLogFilesButton, new EventHandler(DeleteLogFiles));

            // Scaling is off, so all pixel coordinates above are used as-is regardless of system
            // DPI or font size. Text can clip on high-DPI screens, but the fixed bands never
            // shift.
            this.AutoScaleMode = AutoScaleMode.None;
            // This is the client size the vertical bands were laid out for: 600 high, with the
            // schedule group ending at 588.
            SetFormClientSize(this, new Size(1000, 600));
            this.Controls.Add(lastCheckLabel);
            this.Controls.Add(progressPanel);
            this.Controls.Add(scheduleGroupBox);
            this.Controls.Add(settingsTabControl);
            this.Controls.Add(outputTextBox);
            SetControlFont(this, new Font(StringTable.StringLookup.GetText2(54), 12f));
            SetControlNameText(this, ResolveSetting(12602));
            ShowBorderLine = true;
            ShowClose = true;
            ShowMax = true;
            ShowMiddleLine = true;
            ShowMin = true;
            ShowTitle = true;
            SetControlText(this, ResolveSetting(12642));
            // Each SetChildIndex(…, 0) moves the control to the front, so the last call ends on
            // top. The final front-to-back order is lastCheckLabel, progressPanel,
            // scheduleGroupBox, settingsTabControl, outputTextBox. This ordering is what lets the
            // progress panel draw over the output box it overlaps.
            SetControlChildIndex(this.Controls, outputTextBox, 0);
            this.Controls.SetChildIndex(settingsTabControl, 0);
            SetControlChildIndex(this.Controls, scheduleGroupBox, 0);
            this.Controls.SetChildIndex(progressPanel, 0);
            SetControlChildIndex(this.Controls, lastCheckLabel, 0);
            // Each container is resumed without an immediate layout (false), then given one
            // explicit PerformLayout. This yields a single layout pass per container instead of
            // one per queued change.
            ResumeControlLayout3(settingsTabControl, false);
            tabDate.ResumeLayout(false);
            PerformControlLayout(tabDate);
            ResumeControlLayout3(optionsGroupBox, false);
            ResumeControlLayout3(tabTime, false);
            tabTime.PerformLayout();
            tabInterval.ResumeLayout(false);
            PerformControlLayout(tabInterval);
            ResumeControlLayout3(tabSites, false);
            PerformControlLayout(tabSites);
            ResumeControlLayout3(gridContextMenu, false);
            ResumeControlLayout3(tabAction, false);
            tabAction.PerformLayout();
            ResumeControlLayout3(tabProcess, false);
            PerformControlLayout(tabProcess);
            ResumeControlLayout3(scheduleGroupBox, false);
            scheduleGroupBox.PerformLayout();
            progressPanel.ResumeLayout(false);
            PerformControlLayout(progressPanel);
            // The form is resumed last, after all children have settled, and then laid out once
            // more so anchored children pick up their final sizes.
            this.ResumeLayout(false);
            ReperformControlLayout(this);
        }
    }
}
