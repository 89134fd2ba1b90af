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
            runButton = new Button();
            addButton = new Button();
            dateSetting = new UcDateSetting();
            radioDateMode = new RadioButton();
            radioProcessMode = new RadioButton();
            radioTimeMode = new RadioButton();
            tabTime = new TabPage();
            timeEnabledCheckBox = new CheckBox();
            closeButton = new Button();
            removeButton = new Button();
            timeSetting = new UcDateSetting();
            radioFourthMode = new RadioButton();
            radioFifthMode = new RadioButton();
            radioSixthMode = new RadioButton();
            tabInterval = new TabPage();
            intervalEnabledCheckBox = new CheckBox();
            intervalActionButton = new Button();
            saveButton = new Button();
            intervalSetting = new UcDateSetting();
            radioDefaultMode = new RadioButton();
            radioSecondMode = new RadioButton();
            radioThirdMode = new RadioButton();
            tabSites = new TabPage();
            pathTextBox = new TextBox();
            actionEnabledCheckBox = new CheckBox();
            siteActionButton = new Button();
            clearSitesButton = new Button();
            checkButton = new Button();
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
            moveDownButton = new Button();
            processSetting = new UcDateSetting();
            moveUpButton = new Button();
            radioOtherMode = new RadioButton();
            tabProcess = new TabPage();
            PathTextBox = new TextBox();
            EnabledCheckBox = new CheckBox();
            ArchiveCheckBox = new CheckBox();
            RepeatCheckBox = new CheckBox();
            applyChangesButton = new Button();
            searchLabel = new Label();
            footerLabel = new Label();
            countLabel = new Label();
            cancelButton = new Button();
            sortButton = new Button();
            filterButton = new Button();
            EntryListBox = new ListBox();
            DateSettingControl = new UcDateSetting();
            scheduleGroupBox = new GroupBox();
            scheduleExtraButton = new Button();
            prevDayButton = new Button();
            datePicker = new DateTimePicker();
            statusLabel = new Label();
            clearDayLogButton = new Button();
            resetButton = new Button();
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
            tabDate.Controls.Add(runButton);
            tabDate.Controls.Add(addButton);
            tabDate.Controls.Add(dateSetting);
            tabDate.Controls.Add(radioDateMode);
            tabDate.Controls.Add(radioProcessMode);
            tabDate.Controls.Add(radioTimeMode);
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
            SetControlBackColor(runButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(runButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(runButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(runButton), GetGreenColor());
            // FlatAppearance settings only take effect while FlatStyle is Flat, so this line is
            // what makes the lines above visible.
            runButton.FlatStyle = FlatStyle.Flat;
            SetControlFont(runButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(runButton, GetWhiteColor6());
            SetControlLocation(runButton, new Point(441, 133));
            SetControlMargin(runButton, new Padding(4));
            SetControlName(runButton, StringTable.StringLookup.GetText2(10530));
            SetControlSize(runButton, new Size(80, 33));
            SetControlTabIndex(runButton, 23);
            SetControlText(runButton, StringTable.StringLookup.GetText2(4728));
            // False, so the BackColor set above is painted instead of the system visual style.
            SetUseVisualStyleBackColor(runButton, false);
            AddControlClickHandler(runButton, new EventHandler(OnSaveIisScheduleClick));

            SetControlBackColor(addButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(addButton), CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(addButton)).BorderSize = 0;
            ((FlatButtonAppearance)GetFlatAppearance(addButton)).MouseOverBackColor = GetGreenColor();
            SetButtonFlatStyle(addButton, FlatStyle.Flat);
            addButton.Font = new Font(StringTable.StringLookup.GetText2(188), 11f);
            SetControlForeColor(addButton, Color.White);
            SetControlLocation(addButton, new Point(2, 133));
            SetControlMargin(addButton, new Padding(4));
            SetControlName(addButton, ResolveSetting(10560));
            addButton.Size = new Size(80, 33);
            addButton.TabIndex = 23;
            addButton.Text = (string)ResolveSetting(8324);
            SetUseVisualStyleBackColor(addButton, false);
            AddControlClickHandler(addButton, new EventHandler(OnRestartIisClick));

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

            SetControlAutoSize(radioDateMode, true);
            // Radio buttons are mutually exclusive per parent container. Each tab page therefore
            // holds its own hidden group with one pre-checked choice, and code reading these
            // buttons gets that default even though the user cannot see or change it.
            SetRadioChecked(radioDateMode, true);
            SetControlForeColor(radioDateMode, GetWhiteColor6());
            SetControlLocation(radioDateMode, new Point(863, 23));
            SetControlMargin(radioDateMode, new Padding(2));
            SetControlName(radioDateMode, ResolveSetting(7666));
            SetControlSize(radioDateMode, new Size(114, 20));
            SetControlTabIndex(radioDateMode, 9);
            SetRadioTabStop(radioDateMode, true);
            radioDateMode.Text = (string)ResolveSetting(10626);
            SetUseVisualStyleBackColor(radioDateMode, true);
            // Hidden radio buttons still keep and report their Checked state.
            SetControlVisible(radioDateMode, false);

            SetControlAutoSize(radioProcessMode, true);
            SetControlForeColor(radioProcessMode, GetWhiteColor6());
            SetControlLocation(radioProcessMode, new Point(895, 86));
            radioProcessMode.Margin = new Padding(2);
            SetControlName(radioProcessMode, ResolveSetting(7704));
            SetControlSize(radioProcessMode, new Size(82, 20));
            SetControlTabIndex(radioProcessMode, 12);
            SetControlText(radioProcessMode, StringTable.StringLookup.GetText2(7742));
            radioProcessMode.UseVisualStyleBackColor = true;
            SetControlVisible(radioProcessMode, false);

            SetControlAutoSize(radioTimeMode, true);
            SetControlForeColor(radioTimeMode, GetWhiteColor6());
            radioTimeMode.Location = new Point(895, 124);
            radioTimeMode.Margin = new Padding(2);
            SetControlName(radioTimeMode, ResolveSetting(7756));
            SetControlSize(radioTimeMode, new Size(82, 20));
            SetControlTabIndex(radioTimeMode, 11);
            SetControlText(radioTimeMode, ResolveSetting(7794));
            radioTimeMode.UseVisualStyleBackColor = true;
            SetControlVisible(radioTimeMode, false);

            // This page sets a white ForeColor that its children inherit unless they set their
            // own, as the yellow check box below does.
            SetControlBackColor(tabTime, CreateColorFromArgb(44, 173, 78));
            tabTime.Controls.Add(timeEnabledCheckBox);
            tabTime.Controls.Add(closeButton);
            tabTime.Controls.Add(removeButton);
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

            SetControlBackColor(closeButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(closeButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(closeButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(closeButton), GetGreenColor());
            SetButtonFlatStyle(closeButton, FlatStyle.Flat);
            closeButton.Font = new Font((string)ResolveSetting(188), 11f);
            SetControlForeColor(closeButton, GetWhiteColor6());
            SetControlLocation(closeButton, new Point(439, 130));
            SetControlMargin(closeButton, new Padding(4));
            SetControlName(closeButton, ResolveSetting(10706));
            SetControlSize(closeButton, new Size(80, 33));
            SetControlTabIndex(closeButton, 25);
            SetControlText(closeButton, ResolveSetting(4728));
            SetUseVisualStyleBackColor(closeButton, false);
            closeButton.Click += new EventHandler(OnSaveTimeScheduleClick);

            SetControlBackColor(removeButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(removeButton), CreateColorFromArgb(0, 192, 0));
            removeButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(removeButton), Color.Green);
            SetButtonFlatStyle(removeButton, FlatStyle.Flat);
            SetControlFont(removeButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(removeButton, GetWhiteColor6());
            SetControlLocation(removeButton, new Point(2, 133));
            SetControlMargin(removeButton, new Padding(4));
            removeButton.Name = (string)ResolveSetting(10742);
            removeButton.Size = new Size(80, 33);
            SetControlTabIndex(removeButton, 23);
            SetControlText(removeButton, StringTable.StringLookup.GetText2(8324));
            SetUseVisualStyleBackColor(removeButton, false);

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
            tabInterval.Controls.Add(saveButton);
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

            SetControlBackColor(saveButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(saveButton), CreateColorFromArgb(0, 192, 0));
            saveButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(saveButton), GetGreenColor());
            SetButtonFlatStyle(saveButton, FlatStyle.Flat);
            saveButton.Font = new Font((string)ResolveSetting(188), 11f);
            saveButton.ForeColor = GetWhiteColor6();
            SetControlLocation(saveButton, new Point(4, 133));
            SetControlMargin(saveButton, new Padding(4));
            SetControlName(saveButton, ResolveSetting(10942));
            SetControlSize(saveButton, new Size(80, 33));
            saveButton.TabIndex = 36;
            SetControlText(saveButton, ResolveSetting(8324));
            saveButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(saveButton, new EventHandler(OnRunIntervalNowClick));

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
            tabSites.Controls.Add(checkButton);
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

            SetControlBackColor(checkButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(checkButton), Color.FromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(checkButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(checkButton), Color.Green);
            checkButton.FlatStyle = FlatStyle.Flat;
            SetControlFont(checkButton, new Font((string)ResolveSetting(188), 11f));
            checkButton.ForeColor = Color.White;
            checkButton.Location = new Point(212, 130);
            SetControlMargin(checkButton, new Padding(4));
            SetControlName(checkButton, ResolveSetting(11376));
            SetControlSize(checkButton, new Size(80, 33));
            SetControlTabIndex(checkButton, 53);
            SetControlText(checkButton, ResolveSetting(8324));
            SetUseVisualStyleBackColor(checkButton, false);
            AddControlClickHandler(checkButton, new EventHandler(OnBackupNowClick));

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
            tabAction.Controls.Add(moveDownButton);
            tabAction.Controls.Add(processSetting);
            tabAction.Controls.Add(moveUpButton);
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

            moveDownButton.BackColor = Color.FromArgb(99, 199, 129);
            SetFlatButtonBorderColor(moveDownButton.FlatAppearance, CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(moveDownButton)).BorderSize = 0;
            ((FlatButtonAppearance)GetFlatAppearance(moveDownButton)).MouseOverBackColor = GetGreenColor();
            SetButtonFlatStyle(moveDownButton, FlatStyle.Flat);
            SetControlFont(moveDownButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(moveDownButton, Color.White);
            SetControlLocation(moveDownButton, new Point(441, 133));
            SetControlMargin(moveDownButton, new Padding(4));
            SetControlName(moveDownButton, StringTable.StringLookup.GetText2(11790));
            SetControlSize(moveDownButton, new Size(80, 33));
            moveDownButton.TabIndex = 56;
            moveDownButton.Text = (string)ResolveSetting(4728);
            SetUseVisualStyleBackColor(moveDownButton, false);
            AddControlClickHandler(moveDownButton, new EventHandler(OnSaveProcessScheduleClick));

            SetControlBackColor(processSetting, CreateColorFromArgb(44, 173, 78));
            SetControlFont(processSetting, new Font((string)ResolveSetting(54), 12f));
            processSetting.ForeColor = Color.White;
            SetControlLocation(processSetting, new Point(136, 11));
            processSetting.Name = StringTable.StringLookup.GetText2(11830);
            SetControlSize(processSetting, new Size(285, 123));
            SetControlTabIndex(processSetting, 55);
            SetDateSettingName(processSetting, ResolveSetting(11876));

            SetControlBackColor(moveUpButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(moveUpButton), CreateColorFromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(moveUpButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(moveUpButton), GetGreenColor());
            SetButtonFlatStyle(moveUpButton, FlatStyle.Flat);
            moveUpButton.Font = new Font((string)ResolveSetting(188), 11f);
            SetControlForeColor(moveUpButton, Color.White);
            SetControlLocation(moveUpButton, new Point(7, 133));
            moveUpButton.Margin = new Padding(4);
            SetControlName(moveUpButton, ResolveSetting(11894));
            moveUpButton.Size = new Size(80, 33);
            SetControlTabIndex(moveUpButton, 54);
            moveUpButton.Text = (string)ResolveSetting(8324);
            SetUseVisualStyleBackColor(moveUpButton, false);
            AddControlClickHandler(moveUpButton, new EventHandler(OnRunProcessNowClick));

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
            tabProcess.Controls.Add(EnabledCheckBox);
            tabProcess.Controls.Add(ArchiveCheckBox);
            tabProcess.Controls.Add(RepeatCheckBox);
            tabProcess.Controls.Add(applyChangesButton);
            tabProcess.Controls.Add(searchLabel);
            tabProcess.Controls.Add(footerLabel);
            tabProcess.Controls.Add(countLabel);
            tabProcess.Controls.Add(cancelButton);
            tabProcess.Controls.Add(sortButton);
            tabProcess.Controls.Add(filterButton);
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

            SetControlAutoSize(EnabledCheckBox, true);
            EnabledCheckBox.ForeColor = GetWhiteColor6();
            SetControlLocation(EnabledCheckBox, new Point(485, 18));
            SetControlName(EnabledCheckBox, StringTable.StringLookup.GetText2(12026));
            SetControlSize(EnabledCheckBox, new Size(91, 20));
            SetControlTabIndex(EnabledCheckBox, 63);
            EnabledCheckBox.Text = (string)ResolveSetting(11522);
            SetUseVisualStyleBackColor(EnabledCheckBox, true);

            ArchiveCheckBox.AutoSize = true;
            SetControlForeColor(ArchiveCheckBox, GetWhiteColor6());
            ArchiveCheckBox.Location = new Point(295, 18);
            SetControlName(ArchiveCheckBox, ResolveSetting(12060));
            SetControlSize(ArchiveCheckBox, new Size(99, 20));
            SetControlTabIndex(ArchiveCheckBox, 64);
            SetControlText(ArchiveCheckBox, ResolveSetting(11574));
            ArchiveCheckBox.UseVisualStyleBackColor = true;

            SetControlAutoSize(RepeatCheckBox, true);
            SetControlForeColor(RepeatCheckBox, GetYellowColor());
            SetControlLocation(RepeatCheckBox, new Point(298, 129));
            SetControlName(RepeatCheckBox, ResolveSetting(12094));
            SetControlSize(RepeatCheckBox, new Size(123, 20));
            RepeatCheckBox.TabIndex = 62;
            SetControlText(RepeatCheckBox, ResolveSetting(10514));
            RepeatCheckBox.UseVisualStyleBackColor = true;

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

            SetControlBackColor(cancelButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(cancelButton.FlatAppearance, CreateColorFromArgb(0, 192, 0));
            cancelButton.FlatAppearance.BorderSize = 0;
            SetFlatButtonMouseOverColor(cancelButton.FlatAppearance, GetGreenColor());
            SetButtonFlatStyle(cancelButton, FlatStyle.Flat);
            SetControlFont(cancelButton, new Font((string)ResolveSetting(188), 11f));
            SetControlForeColor(cancelButton, GetWhiteColor6());
            SetControlLocation(cancelButton, new Point(898, 4));
            SetControlMargin(cancelButton, new Padding(4));
            cancelButton.Name = (string)ResolveSetting(12220);
            SetControlSize(cancelButton, new Size(80, 28));
            SetControlTabIndex(cancelButton, 59);
            SetControlText(cancelButton, ResolveSetting(12250));
            cancelButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(cancelButton, new EventHandler(OnAddClick));

            SetControlBackColor(sortButton, CreateColorFromArgb(99, 199, 129));
            sortButton.FlatAppearance.BorderColor = CreateColorFromArgb(0, 192, 0);
            SetFlatButtonBorderSize(GetFlatAppearance(sortButton), 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(sortButton), GetGreenColor());
            SetButtonFlatStyle(sortButton, FlatStyle.Flat);
            SetControlFont(sortButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(sortButton, GetWhiteColor6());
            SetControlLocation(sortButton, new Point(899, 122));
            SetControlMargin(sortButton, new Padding(4));
            SetControlName(sortButton, ResolveSetting(12262));
            SetControlSize(sortButton, new Size(79, 33));
            SetControlTabIndex(sortButton, 59);
            SetControlText(sortButton, ResolveSetting(4334));
            SetUseVisualStyleBackColor(sortButton, false);
            AddControlClickHandler(sortButton, new EventHandler(OnClearClick));

            SetControlBackColor(filterButton, CreateColorFromArgb(99, 199, 129));
            ((FlatButtonAppearance)GetFlatAppearance(filterButton)).BorderColor = Color.FromArgb(0, 192, 0);
            SetFlatButtonBorderSize(filterButton.FlatAppearance, 0);
            SetFlatButtonMouseOverColor(GetFlatAppearance(filterButton), GetGreenColor());
            SetButtonFlatStyle(filterButton, FlatStyle.Flat);
            filterButton.Font = new Font((string)ResolveSetting(188), 11f);
            filterButton.ForeColor = GetWhiteColor6();
            SetControlLocation(filterButton, new Point(597, 121));
            SetControlMargin(filterButton, new Padding(4));
            filterButton.Name = (string)ResolveSetting(12304);
            SetControlSize(filterButton, new Size(80, 33));
            SetControlTabIndex(filterButton, 60);
            SetControlText(filterButton, ResolveSetting(8324));
            filterButton.UseVisualStyleBackColor = false;
            AddControlClickHandler(filterButton, new EventHandler(OnRunClick));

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
            scheduleGroupBox.Controls.Add(scheduleExtraButton);
            scheduleGroupBox.Controls.Add(prevDayButton);
            scheduleGroupBox.Controls.Add(datePicker);
            scheduleGroupBox.Controls.Add(statusLabel);
            scheduleGroupBox.Controls.Add(deleteLogFilesButton);
            scheduleGroupBox.Controls.Add(clearDayLogButton);
            scheduleGroupBox.Controls.Add(resetButton);
            scheduleGroupBox.Controls.Add(logTextBox);
            SetControlForeColor(scheduleGroupBox, GetWhiteColor6());
            SetControlLocation(scheduleGroupBox, new Point(4, 356));
            SetControlName(scheduleGroupBox, ResolveSetting(3706));
            SetControlSize(scheduleGroupBox, new Size(990, 232));
            SetControlTabIndex(scheduleGroupBox, 29);
            // A group box only frames its children; it takes no focus itself.
            scheduleGroupBox.TabStop = false;
            scheduleGroupBox.Text = (string)ResolveSetting(3728);

            SetControlBackColor(scheduleExtraButton, Color.FromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(scheduleExtraButton), Color.FromArgb(0, 192, 0));
            SetFlatButtonBorderSize(GetFlatAppearance(scheduleExtraButton), 0);
            SetFlatButtonMouseOverColor(scheduleExtraButton.FlatAppearance, GetGreenColor());
            SetButtonFlatStyle(scheduleExtraButton, FlatStyle.Flat);
            SetControlFont(scheduleExtraButton, new Font(StringTable.StringLookup.GetText2(188), 11f));
            SetControlForeColor(scheduleExtraButton, GetWhiteColor6());
            SetControlLocation(scheduleExtraButton, new Point(310, 25));
            SetControlMargin(scheduleExtraButton, new Padding(4));
            SetControlName(scheduleExtraButton, ResolveSetting(3760));
            // This narrow 20-pixel button sits next to the same-size previous-day button; the two
            // share TabIndex 24, so collection order decides which gets focus first.
            SetControlSize(scheduleExtraButton, new Size(20, 26));
            SetControlTabIndex(scheduleExtraButton, 24);
            SetControlText(scheduleExtraButton, StringTable.StringLookup.GetText2(3786));
            SetUseVisualStyleBackColor(scheduleExtraButton, false);
            scheduleExtraButton.Click += new EventHandler(OnNextDayClick);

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

            SetControlBackColor(resetButton, CreateColorFromArgb(99, 199, 129));
            SetFlatButtonBorderColor(GetFlatAppearance(resetButton), CreateColorFromArgb(0, 192, 0));
            ((FlatButtonAppearance)GetFlatAppearance(resetButton)).BorderSize = 0;
            SetFlatButtonMouseOverColor(GetFlatAppearance(resetButton), GetGreenColor());
            resetButton.FlatStyle = FlatStyle.Flat;
            resetButton.Font = new Font(StringTable.StringLookup.GetText2(188), 11f);
            SetControlForeColor(resetButton, GetWhiteColor6());
            resetButton.Location = new Point(338, 24);
            resetButton.Margin = new Padding(4);
            resetButton.Name = StringTable.StringLookup.GetText2(3894);
            SetControlSize(resetButton, new Size(58, 26));
            resetButton.TabIndex = 23;
            resetButton.Text = StringTable.StringLookup.GetText2(3932);
            SetUseVisualStyleBackColor(resetButton, false);
            AddControlClickHandler(resetButton, new EventHandler(ShowRunLog));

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
