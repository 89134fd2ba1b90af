/*
 * Static helpers for Form08_TimerAction that each take their arguments as object, cast them to the
 * real type, and make one call into WinForms, the base class library or the program's own types
 * such as DateTimeSetting, UcDateSetting, clsIISWebService and AppGlobals. Reference results come
 * back as object, so callers cast again; bool, int, Color and Keys results come back typed. The
 * helpers keep no state of their own. The only call order that matters is what the wrapped APIs
 * need, such as pairing layout suspension with resumption, or taking a ListBox's item collection
 * before using the collection helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using IIS7;

namespace WellaDor
{
    public partial class Form08_TimerAction : FWin
    {
        /// <summary>
        /// Every helper below casts its object arguments. A wrong type throws InvalidCastException.
        /// </summary>
        internal static object ResolveSetting(int e)
        {
            // Hands the integer key to StringTable.StringLookup.GetText2 and returns its result
            // boxed as object, so the caller must cast it.
            return StringTable.StringLookup.GetText2(e);
        }

        internal static object GetStartupPath()
        {
            // Application.StartupPath is the folder of the executable that started the process,
            // without the executable's file name.
            return Application.StartupPath;
        }

        internal static object GetIisHelper()
        {
            // Reads IISHelper.Instance again on every call rather than caching it here.
            return IISHelper.Instance;
        }

        /// <summary>
        /// ToArray copies the list into a new array, so later changes to the list do not show in
        /// the array.
        /// </summary>
        internal static object ListToArray(object e) => ((List<string>)e).ToArray();

        internal static int ParseInt(object e)
        {
            // int.Parse uses the current culture and allows surrounding whitespace, so " 42 "
            // gives 42. Text that is not a number throws FormatException, a value outside the
            // Int32 range throws OverflowException, and null throws ArgumentNullException.
            return int.Parse((string)e);
        }

        internal static object GetActionString(object e) => ((DateTimeSetting)e).ActionString;

        internal static object GetDateSetting(object e) => ((UcDateSetting)e).Setting;

        internal static void SaveDateSetting(object e) => ((UcDateSetting)e).Save();

        internal static void SetDateSettingName(object e, object f) => ((UcDateSetting)e).SettingName = (string)f;

        internal static object GetActionStringParam(object e, int f) => ((DateTimeSetting)e).GetActionParString(f);

        internal static bool GetActionBoolParam(object e, int f) => ((DateTimeSetting)e).GetActionParBool(f);

        internal static bool GetIsEnable(object e) => ((DateTimeSetting)e).IsEnable;

        internal static void SetIsEnable(object e, object f) => ((DateTimeSetting)e).IsEnable = (bool)f;

        /// <summary>
        /// GetActionSettingString and LoadFromString both go through DateTimeSetting, so whether
        /// one reads back what the other writes depends on that class.
        /// </summary>
        internal static object GetActionSettingString(object e) => ((DateTimeSetting)e).ToString();

        internal static void LoadFromString(object e, object f) => ((DateTimeSetting)e).FromString((string)f);

        internal static object SplitByRegex(object e, object f)
        {
            // The second argument is the regular expression. Empty pieces between adjacent matches
            // are kept, so splitting "a;b,,c" on "[;,]" gives "a", "b", "", "c". An invalid
            // pattern throws ArgumentException.
            return Regex.Split((string)e, (string)f);
        }

        internal static void StopIisService(object e)
        {
            // Any result of clsIISWebService.ServicStop is dropped here. StartIisService below
            // passes its result back boxed.
            clsIISWebService.ServicStop((string)e);
        }

        internal static object StartIisService(object e)
        {
            return clsIISWebService.ServicRun((string)e);
        }

        internal static void Delay(long e)
        {
            // Passes the long through unchanged to AppGlobals.DealyTime.
            AppGlobals.DealyTime(e);
        }

        internal static object GetLogRoot()
        {
            // Takes the folder part of today's run-log path, so "C:\logs\run.log" gives "C:\logs".
            // DateTime.Now is read on each call, so the folder can change from one day to the next
            // if the path depends on the date. Path.GetDirectoryName gives null for a root path.
            return Path.GetDirectoryName(AppGlobals.GetRunLogPath(DateTime.Now));
        }

        internal static object GetRunLogFullPath(DateTime e)
        {
            return AppGlobals.GetRunLogPath(e);
        }

        internal static void WriteTextFile(object e, object f)
        {
            // Creates or overwrites the whole file. The folder must already exist, or a
            // DirectoryNotFoundException is thrown; DirectoryExists and CreateDirectoryPath below
            // cover that check.
            File.WriteAllText((string)e, (string)f);
        }

        internal static bool DirectoryExists(object e)
        {
            // Directory.Exists gives false instead of throwing for null, empty or invalid paths,
            // and when access is denied.
            return Directory.Exists((string)e);
        }

        internal static void CreateDirectoryPath(object e)
        {
            // Creates every missing folder along the path and does nothing if the folder already
            // exists.
            Directory.CreateDirectory((string)e);
        }

        /// <summary>
        /// A thread can be started only once; a second Start throws ThreadStateException.
        /// </summary>
        internal static void StartThread(object e) => ((Thread)e).Start();

        internal static object GetExceptionMessage(object e) => ((Exception)e).Message;

        internal static object ConcatStrings(object e, object f)
        {
            // string.Concat treats null as empty, so (null, "x") gives "x".
            return string.Concat((string)e, (string)f);
        }

        internal static object ConcatStringArray(object e)
        {
            // Null elements count as empty strings, but a null array throws ArgumentNullException.
            return string.Concat((string[])e);
        }

        /// <summary>
        /// Trim on a null string throws NullReferenceException; the cast itself lets null through.
        /// </summary>
        internal static object TrimString(object e) => ((string)e).Trim();

        internal static bool IsStringEqual(object e, object f)
        {
            // Both casts are needed so that == compares string contents, ordinally and
            // case-sensitively, rather than object references. Two nulls compare equal.
            return (string)e == (string)f;
        }

        internal static bool IsStringNotEqual(object e, object f)
        {
            return (string)e != (string)f;
        }

        /// <summary>
        /// StartsWith(string) compares under the current culture. An empty prefix always gives
        /// true, and a null prefix throws ArgumentNullException.
        /// </summary>
        internal static bool StringStartsWith(object e, object f) => ((string)e).StartsWith((string)f);

        internal static object GetControlText(object e) => ((Control)e).Text;

        internal static void SetControlText(object e, object f) => ((Control)e).Text = (string)f;

        internal static bool GetCheckBoxChecked(object e) => ((CheckBox)e).Checked;

        internal static object GetSelectedFolderPath(object e) => ((FolderBrowserDialog)e).SelectedPath;

        /// <summary>
        /// Returns the ObjectCollection itself. The item helpers below take that collection, not
        /// the ListBox.
        /// </summary>
        internal static object GetListBoxItems(object e) => ((ListBox)e).Items;

        internal static void ClearListBoxItems(object e) => ((ListBox.ObjectCollection)e).Clear();

        internal static void AddListBoxItems(object e, object f) => ((ListBox.ObjectCollection)e).AddRange((object[])f);

        /// <summary>
        /// Returns the zero-based index at which the item was placed.
        /// </summary>
        internal static int AddListBoxItem(object e, object f) => ((ListBox.ObjectCollection)e).Add(f);

        /// <summary>
        /// Does nothing if the item is not in the collection.
        /// </summary>
        internal static void RemoveListBoxItem(object e, object f) => ((ListBox.ObjectCollection)e).Remove(f);

        internal static int GetListBoxCount(object e) => ((ListBox.ObjectCollection)e).Count;

        /// <summary>
        /// MoveEnumeratorNext must return true before GetEnumeratorCurrent gives a valid item.
        /// </summary>
        internal static object GetListBoxEnumerator(object e) => ((ListBox.ObjectCollection)e).GetEnumerator();

        /// <summary>
        /// -1 means nothing is selected. Setting -1 clears the selection, and an index past the
        /// last item throws ArgumentOutOfRangeException.
        /// </summary>
        internal static int GetSelectedIndex(object e) => ((ListBox)e).SelectedIndex;

        internal static void SetSelectedIndex(object e, int f) => ((ListBox)e).SelectedIndex = f;

        /// <summary>
        /// Null when no item is selected.
        /// </summary>
        internal static object GetSelectedListItem(object e) => ((ListBox)e).SelectedItem;

        internal static bool MoveEnumeratorNext(object e) => ((IEnumerator)e).MoveNext();

        internal static object GetEnumeratorCurrent(object e) => ((IEnumerator)e).Current;

        internal static void DisposeObject(object e) => ((IDisposable)e).Dispose();

        internal static Keys GetKeyCode(object e) => ((KeyEventArgs)e).KeyCode;

        /// <summary>
        /// SuspendLayout calls are counted, and layout only resumes once every one has been matched
        /// by a ResumeLayout call. This holds whichever of the two suspend helpers is used.
        /// </summary>
        internal static void SuspendControlLayout4(object e) => ((Control)e).SuspendLayout();

        internal static void BeginLayoutSuspension(object e) => ((Control)e).SuspendLayout();

        /// <summary>
        /// With true, any layout held back during suspension is carried out now; with false it
        /// waits for the next layout pass.
        /// </summary>
        internal static void ResumeControlLayout3(object e, bool f) => ((Control)e).ResumeLayout(f);

        internal static void PerformControlLayout(object e) => ((Control)e).PerformLayout();

        internal static void ReperformControlLayout(object e) => ((Control)e).PerformLayout();

        internal static void SetControlAnchor(object e, AnchorStyles f) => ((Control)e).Anchor = f;

        internal static void SetControlLocation(object e, Point f) => ((Control)e).Location = f;

        /// <summary>
        /// Accepts any Control, not only a tab page, and SetTabPageTabIndex below does the same.
        /// </summary>
        internal static void SetTabPageLocation(object e, Point f) => ((Control)e).Location = f;

        internal static void SetControlName(object e, object f) => ((Control)e).Name = (string)f;

        /// <summary>
        /// Sets Name, like SetControlName, and does not touch Text.
        /// </summary>
        internal static void SetControlNameText(object e, object f) => ((Control)e).Name = (string)f;

        internal static void SetControlSize(object e, Size f) => ((Control)e).Size = f;

        internal static void SetControlTabIndex(object e, int f) => ((Control)e).TabIndex = f;

        internal static void SetTabPageTabIndex(object e, int f) => ((Control)e).TabIndex = f;

        internal static void SetControlPadding(object e, Padding f) => ((Control)e).Padding = f;

        /// <summary>
        /// TabControl.Padding is a Point that sets the horizontal and vertical space around each
        /// tab caption. It is not the Padding struct that the other helpers use.
        /// </summary>
        internal static void SetTabControlPadding(object e, Point f) => ((TabControl)e).Padding = f;

        internal static void SetControlMargin(object e, Padding f) => ((Control)e).Margin = f;

        internal static void SetControlVisible(object e, bool f) => ((Control)e).Visible = f;

        internal static void SetControlAutoSize(object e, bool f) => ((Control)e).AutoSize = f;

        internal static void SetControlFont(object e, object f) => ((Control)e).Font = (Font)f;

        internal static void SetControlBackColor(object e, Color f) => ((Control)e).BackColor = f;

        internal static void SetControlForeColor(object e, Color f) => ((Control)e).ForeColor = f;

        /// <summary>
        /// Null or empty text removes the tooltip from the control.
        /// </summary>
        internal static void SetControlToolTip(object e, object f, object m) => ((ToolTip)e).SetToolTip((Control)f, (string)m);

        /// <summary>
        /// The first argument is a control collection. Index 0 puts the child in front, which also
        /// decides the order in which docked children are laid out.
        /// </summary>
        internal static void SetControlChildIndex(object e, object f, int m) => ((Control.ControlCollection)e).SetChildIndex((Control)f, m);

        internal static void SetFormClientSize(object e, Size f) => ((Form)e).ClientSize = f;

        internal static void SetUseVisualStyleBackColor(object e, bool f) => ((ButtonBase)e).UseVisualStyleBackColor = f;

        internal static void SetButtonFlatStyle(object e, FlatStyle f) => ((ButtonBase)e).FlatStyle = f;

        /// <summary>
        /// The FlatButtonAppearance returned here is what the three border and colour setters below
        /// take. Its settings only show when FlatStyle is Flat.
        /// </summary>
        internal static object GetFlatAppearance(object e) => ((ButtonBase)e).FlatAppearance;

        internal static void SetFlatButtonBorderColor(object e, Color f) => ((FlatButtonAppearance)e).BorderColor = f;

        /// <summary>
        /// A negative border size throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetFlatButtonBorderSize(object e, int f) => ((FlatButtonAppearance)e).BorderSize = f;

        internal static void SetFlatButtonMouseOverColor(object e, Color f) => ((FlatButtonAppearance)e).MouseOverBackColor = f;

        /// <summary>
        /// When AutoCheck is on, checking one radio button unchecks the others in the same
        /// container.
        /// </summary>
        internal static void SetRadioChecked(object e, bool f) => ((RadioButton)e).Checked = f;

        internal static void SetRadioTabStop(object e, bool f) => ((Control)e).TabStop = f;

        internal static void SetListControlFormattingEnabled(object e, bool f) => ((ListControl)e).FormattingEnabled = f;

        internal static void SetListBoxItemHeight(object e, int f) => ((ListBox)e).ItemHeight = f;

        internal static void SetTextBoxReadOnly(object e, bool f) => ((TextBoxBase)e).ReadOnly = f;

        /// <summary>
        /// CustomFormat is used only while Format is DateTimePickerFormat.Custom.
        /// </summary>
        internal static void SetDateTimePickerCustomFormat(object e, object f) => ((DateTimePicker)e).CustomFormat = (string)f;

        internal static void SetDateTimePickerFormat(object e, DateTimePickerFormat f) => ((DateTimePicker)e).Format = f;

        /// <summary>
        /// The interval is in milliseconds, and a value below 1 throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetTimerInterval(object e, int f) => ((System.Windows.Forms.Timer)e).Interval = f;

        internal static object GetToolStripItems(object e) => ((ToolStrip)e).Items;

        internal static void AddToolStripItems(object e, object f) => ((ToolStripItemCollection)e).AddRange((ToolStripItem[])f);

        internal static void SetToolStripItemName(object e, object f) => ((ToolStripItem)e).Name = (string)f;

        internal static void SetToolStripItemSize(object e, Size f) => ((ToolStripItem)e).Size = f;

        internal static void SetToolStripItemText(object e, object f) => ((ToolStripItem)e).Text = (string)f;

        /// <summary>
        /// Each += adds one more subscription, so calling a handler helper twice makes the handler
        /// run twice per event.
        /// </summary>
        internal static void AddToolStripItemClickHandler(object e, object f) => ((ToolStripItem)e).Click += (EventHandler)f;

        internal static void AddControlClickHandler(object e, object f) => ((Control)e).Click += (EventHandler)f;

        internal static void AddControlKeyDownHandler(object e, object f) => ((Control)e).KeyDown += (KeyEventHandler)f;

        internal static void AddControlKeyUpHandler(object e, object f) => ((Control)e).KeyUp += (KeyEventHandler)f;

        internal static void AddComboBoxSelectionHandler(object e, object f) => ((ComboBox)e).SelectedIndexChanged += (EventHandler)f;

        internal static void AddDateTimePickerValueChangedHandler(object e, object f) => ((DateTimePicker)e).ValueChanged += (EventHandler)f;

        internal static void AddTimerTickHandler(object e, object f) => ((System.Windows.Forms.Timer)e).Tick += (EventHandler)f;

        internal static Color CreateColorFromArgb(int e, int f, int m)
        {
            // Alpha is fixed at 255, so (0, 120, 215) gives an opaque colour. Each part must be
            // from 0 to 255, or an ArgumentException is thrown.
            return Color.FromArgb(e, f, m);
        }

        internal static Color GetWhiteColor6()
        {
            return Color.White;
        }

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static Color GetGreenColor()
        {
            // Color.Green is (0, 128, 0), not full-intensity green.
            return Color.Green;
        }
    }
}
