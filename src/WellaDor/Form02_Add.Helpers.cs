/*
 * Gathers static one-line helpers for the site-adding form. Each takes its arguments as object,
 * casts them to the WinForms, string, file-system or site type the call needs, and forwards to a
 * single property, event or method. A mismatched runtime type throws InvalidCastException at the
 * cast, so callers must pass exactly the expected types. Nested types carry state across calls:
 * one holds two limit notices and shared invoker slots, one drives the progress bar and status
 * label from a target and a current count, and one holds a site list, a position and a log for a
 * delete job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using IIS7;

namespace WellaDor
{
    public partial class Form02_Add : FWin
    {
        /// <summary>
        /// Looks up a string-table entry by integer key; the nested types repeat this same lookup,
        /// so user-facing texts are fetched by number rather than written as literals.
        /// </summary>
        internal static object GetResourceString5(int e)
        {
            return StringTable.StringLookup.GetText2(e);
        }

        /// <summary>
        /// The cast needs an EventHandler instance; a delegate of another type throws here rather
        /// than being subscribed.
        /// </summary>
        internal static void AddLoadHandler3(object e, object f) => ((Form)e).Load += (EventHandler)f;

        internal static void AddFormClosingHandler(object e, object f) => ((Form)e).FormClosing += (FormClosingEventHandler)f;

        /// <summary>
        /// string.Concat treats a null argument as empty, so ConcatStrings(null, "x") yields "x".
        /// </summary>
        internal static object ConcatStrings(object e, object f)
        {
            return string.Concat((string)e, (string)f);
        }

        internal static void SetControlText(object e, object f) => ((Control)e).Text = (string)f;

        internal static void SetTimerEnabled(object e, bool f) => ((System.Windows.Forms.Timer)e).Enabled = f;

        internal static int GetControlHeight(object e) => ((Control)e).Height;

        /// <summary>
        /// Reads the same Height property as GetControlHeight, so the two return identical values.
        /// </summary>
        internal static int GetControlHeightValue(object e) => ((Control)e).Height;

        internal static void SetControlTop(object e, int f) => ((Control)e).Top = f;

        /// <summary>
        /// Returned as object so it can be handed straight to AddComboBoxItem, which casts it back
        /// to ComboBox.ObjectCollection.
        /// </summary>
        internal static object GetComboBoxItems(object e) => ((ComboBox)e).Items;

        /// <summary>
        /// ObjectCollection.Add returns the index the new item received, e.g. 0 for the first item
        /// in an empty list.
        /// </summary>
        internal static int AddComboBoxItem(object e, object f) => ((ComboBox.ObjectCollection)e).Add(f);

        internal static void SetWindowShowMax(object e, bool value) => ((FWin)e).ShowMax = value;

        internal static void SetControlWidth(object e, int f) => ((Control)e).Width = f;

        internal static void BindSite(object e, object f) => ((Form02_Add)e).FillFields((clsSite)f);

        internal static void SetControlVisible(object e, bool f) => ((Control)e).Visible = f;

        /// <summary>
        /// ShowDialog blocks the caller until the form closes, and the returned DialogResult
        /// reports how it was closed.
        /// </summary>
        internal static DialogResult ShowDialogResult(object e) => ((Form)e).ShowDialog();

        internal static object GetSelectedFolderPath(object e) => ((FolderBrowserDialog)e).SelectedPath;

        internal static int GetSelectionStart(object e) => ((TextBoxBase)e).SelectionStart;

        /// <summary>
        /// Trim is an instance call, so a null string throws NullReferenceException instead of
        /// returning null.
        /// </summary>
        internal static object TrimText(object e) => ((string)e).Trim();

        /// <summary>
        /// With RemoveEmptyEntries, splitting "a,,b" on ',' gives ["a","b"]; with None it gives
        /// ["a","","b"].
        /// </summary>
        internal static object SplitTextWithOptions(object e, object f, StringSplitOptions m) => ((string)e).Split((char[])f, m);

        /// <summary>
        /// String.StartsWith(string) compares using the current culture, not ordinally.
        /// </summary>
        internal static bool TextStartsWith(object e, object f) => ((string)e).StartsWith((string)f);

        internal static bool IsSiteHeader(object e, object f) => ((clsSite)e).IsHeader((string)f);

        internal static void LoadSiteFromString(object e, object f) => ((clsSite)e).FromString((string)f);

        internal static object GetSiteName(object e) => ((clsSite)e).Name;

        internal static object GetSitePhysicalPath(object e) => ((clsSite)e).PhyPath;

        internal static object GetSiteRedirect301(object e) => ((clsSite)e).Redirect301;

        internal static bool IsSiteAspEnabled(object e) => ((clsSite)e).IsEnAsp();

        internal static void SetCheckBoxChecked(object e, bool f) => ((CheckBox)e).Checked = f;

        internal static bool IsSite32BitEnabled(object e) => ((clsSite)e).IsEn32Bit();

        internal static object ToCharArray5(object e) => ((string)e).ToCharArray();

        /// <summary>
        /// The implicit int-to-decimal conversion is exact, e.g. 80 becomes 80m, ready for
        /// SetNumericValue.
        /// </summary>
        internal static decimal ToDecimal(int e)
        {
            return e;
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
        /// Minimum..Maximum.
        /// </summary>
        internal static void SetNumericValue(object e, decimal f) => ((NumericUpDown)e).Value = f;

        /// <summary>
        /// String == compares contents ordinally; two nulls are equal, but null and "" are not.
        /// </summary>
        internal static bool AreStringsEqual(object e, object f)
        {
            return (string)e == (string)f;
        }

        internal static bool AreStringsDifferent(object e, object f)
        {
            return (string)e != (string)f;
        }

        internal static void SetSiteName(object e, object f) => ((clsSite)e).Name = (string)f;

        internal static object GetControlText(object e) => ((Control)e).Text;

        internal static object ConvertBindDomain(object e)
        {
            return clsSite.ConvertBindDomain((string)e);
        }

        internal static void SetSiteDomain(object e, object f) => ((clsSite)e).Domain = (string)f;

        internal static bool GetCheckBoxChecked(object e) => ((CheckBox)e).Checked;

        internal static void SetSiteEn32Bit(object e, object f) => ((clsSite)e).En32Bit = (string)f;

        /// <summary>
        /// Despite the helper's name, the string is written to the AspParentPath property.
        /// </summary>
        internal static void SetSiteEnAsp(object e, object f) => ((clsSite)e).AspParentPath = (string)f;

        internal static bool IsControlDisposed(object e) => ((Control)e).IsDisposed;

        /// <summary>
        /// Together with IsControlDisposed, lets a caller test a control before InvokeDelegate,
        /// since Control.Invoke on a disposed control throws.
        /// </summary>
        internal static bool IsControlDisposing(object e) => ((Control)e).Disposing;

        /// <summary>
        /// Control.Invoke runs the delegate on the control's UI thread, blocks until it finishes,
        /// and returns its result (null for a void delegate).
        /// </summary>
        internal static object InvokeDelegate(object e, object f) => ((Control)e).Invoke((Delegate)f);

        internal static bool IsSiteRight(object e) => ((clsSite)e).IsRight();

        internal static void CloseForm5(object e) => ((Form)e).Close();

        /// <summary>
        /// Clipboard.GetText must run on an STA thread and returns an empty string when the
        /// clipboard holds no text.
        /// </summary>
        internal static object GetClipboardText()
        {
            return Clipboard.GetText();
        }

        internal static bool FocusControl(object e) => ((Control)e).Focus();

        internal static void SendKeysText(object e)
        {
            // SendKeys treats characters such as +, ^, % and braces as key codes, so literal text
            // containing them must be escaped by the caller.
            SendKeys.Send((string)e);
        }

        internal static int GetSiteListCount(object e) => ((List<clsSite>)e).Count;

        internal static object ConcatFourStrings(object e, object f, object m, object o)
        {
            return string.Concat((string)e, (string)f, (string)m, (string)o);
        }

        internal static bool CheckIisInstalled(object e)
        {
            return IISHelper.CheckIIS((Form)e);
        }

        /// <summary>
        /// Resolves a relative path against the current working directory, e.g. "site" under C:\web
        /// becomes C:\web\site; empty or invalid input throws.
        /// </summary>
        internal static object GetFullPath(object e)
        {
            return Path.GetFullPath((string)e);
        }

        /// <summary>
        /// Directory.Exists returns false instead of throwing for null, empty or malformed paths
        /// and for paths the caller cannot access.
        /// </summary>
        internal static bool DirectoryExists(object e)
        {
            return Directory.Exists((string)e);
        }

        internal static object GetWebSettingInstance()
        {
            return WebSetting.Instance;
        }

        internal static bool GetCreateDirFlag(object e) => ((WebSetting)e).CreatDir;

        internal static int GetCurrentWebCount(object e) => ((Form00_Main)e).CurWebNumbers;

        internal static void ResetIis(object e) => ((Form00_Main)e).ResetIIS();

        internal static object AddSiteToMain(object e, object f) => ((Form00_Main)e).AddSite((clsSite)f);

        internal static object ToCharArrayFromText(object e) => ((string)e).ToCharArray();

        /// <summary>
        /// Without split options, empty entries between adjacent separators are kept.
        /// </summary>
        internal static object SplitText(object e, object f) => ((string)e).Split((char[])f);

        internal static object ConcatStringArray(object e)
        {
            return string.Concat((string[])e);
        }

        /// <summary>
        /// Replaces %NAME% tokens with environment values and leaves unknown names untouched, e.g.
        /// "%SystemDrive%\inetpub" becomes "C:\inetpub" when SystemDrive is C:.
        /// </summary>
        internal static object ExpandEnvironmentVariables(object e)
        {
            return Environment.ExpandEnvironmentVariables((string)e);
        }

        /// <summary>
        /// "C:\web\a" yields "C:\"; a relative path yields an empty string and null yields null.
        /// </summary>
        internal static object GetPathRoot(object e)
        {
            return Path.GetPathRoot((string)e);
        }

        /// <summary>
        /// String.Contains(string) is ordinal and case-sensitive.
        /// </summary>
        internal static bool TextContains(object e, object f) => ((string)e).Contains((string)f);

        internal static object GetExceptionMessage(object e) => ((Exception)e).Message;

        internal static bool IsLicenseValid()
        {
            return AppLimits.AccountStore.IsValid();
        }

        /// <summary>
        /// The filter must be "Description|pattern" pairs joined by '|'; a malformed string makes
        /// the setter throw ArgumentException.
        /// </summary>
        internal static void SetFileDialogFilter(object e, object f) => ((FileDialog)e).Filter = (string)f;

        internal static DialogResult ShowCommonDialog(object e) => ((CommonDialog)e).ShowDialog();

        /// <summary>
        /// ToLower uses the current culture, so results can differ between cultures for some
        /// letters.
        /// </summary>
        internal static object ToLowerText(object e) => ((string)e).ToLower();

        internal static bool TextEndsWith(object e, object f) => ((string)e).EndsWith((string)f);

        internal static object GetTableText(object e)
        {
            return clsSite.GetTableText((DataTable)e);
        }

        internal static object GetDialogFileName(object e) => ((FileDialog)e).FileName;

        internal static object GetFileContent(object e)
        {
            return AppGlobals.GetFile((string)e);
        }

        internal static object ReplaceText(object e, object f, object m) => ((string)e).Replace((string)f, (string)m);

        internal static DialogResult ShowMessageBox(object e, object f, MessageBoxButtons m)
        {
            return MessageBox.Show((string)e, (string)f, m);
        }

        /// <summary>
        /// AppendText adds no newline itself, so any line break must already be in the text passed.
        /// </summary>
        internal static void AppendTextLine(object e, object f) => ((TextBoxBase)e).AppendText((string)f);

        /// <summary>
        /// Reports which of Shift, Ctrl and Alt are held right now, independent of any key event
        /// arguments.
        /// </summary>
        internal static Keys GetModifierKeys()
        {
            return Control.ModifierKeys;
        }

        /// <summary>
        /// Setting Handled to true keeps the key from reaching the control's default processing.
        /// </summary>
        internal static void SetKeyEventHandled(object e, bool f) => ((KeyEventArgs)e).Handled = f;

        internal static void SelectAllText(object e) => ((TextBoxBase)e).SelectAll();

        internal static void DisposeObject4(object e) => ((IDisposable)e).Dispose();

        /// <summary>
        /// SuspendLayout calls nest; each must be matched by a ResumeLayout before layout logic
        /// runs again for that control.
        /// </summary>
        internal static void SuspendControlLayout3(object e) => ((Control)e).SuspendLayout();

        /// <summary>
        /// BeginInit and EndInit bracket property setup so the component defers work until every
        /// value is assigned.
        /// </summary>
        internal static void BeginInit3(object e) => ((ISupportInitialize)e).BeginInit();

        internal static void SuspendLayoutAgain(object e) => ((Control)e).SuspendLayout();

        internal static void SetContextMenuStrip(object e, object f) => ((Control)e).ContextMenuStrip = (ContextMenuStrip)f;

        internal static void SetControlFont(object e, object f) => ((Control)e).Font = (Font)f;

        internal static void SetControlName(object e, object f) => ((Control)e).Name = (string)f;

        internal static void SetControlSize(object e, Size f) => ((Control)e).Size = f;

        internal static void SetTabIndex5(object e, int f) => ((Control)e).TabIndex = f;

        internal static void AddKeyDownHandler(object e, object f) => ((Control)e).KeyDown += (KeyEventHandler)f;

        internal static void AddKeyUpHandler(object e, object f) => ((Control)e).KeyUp += (KeyEventHandler)f;

        internal static void SetToolStripImageSize(object e, Size f) => ((ToolStrip)e).ImageScalingSize = f;

        internal static object GetToolStripItems(object e) => ((ToolStrip)e).Items;

        internal static void SetToolStripItemName(object e, object f) => ((ToolStripItem)e).Name = (string)f;

        internal static void SetToolStripItemSize(object e, Size f) => ((ToolStripItem)e).Size = f;

        internal static void SetToolStripItemText(object e, object f) => ((ToolStripItem)e).Text = (string)f;

        internal static void AddToolStripItemClickHandler(object e, object f) => ((ToolStripItem)e).Click += (EventHandler)f;

        internal static void SetControlAnchor(object e, AnchorStyles f) => ((Control)e).Anchor = f;

        internal static void SetTextBorderStyle(object e, BorderStyle f) => ((TextBoxBase)e).BorderStyle = f;

        internal static void SetControlLocation(object e, Point f) => ((Control)e).Location = f;

        internal static void SetControlAutoSize(object e, bool f) => ((Control)e).AutoSize = f;

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetControlBackColor(object e, Color f) => ((Control)e).BackColor = f;

        internal static void SetControlForeColor(object e, Color f) => ((Control)e).ForeColor = f;

        internal static Color GetWhiteColor5()
        {
            return Color.White;
        }

        internal static void SetControlMargin(object e, Padding f) => ((Control)e).Margin = f;

        internal static void SetToolTipText(object e, object f, object m) => ((ToolTip)e).SetToolTip((Control)f, (string)m);

        internal static void SetUseVisualStyleBackColor(object e, bool f) => ((ButtonBase)e).UseVisualStyleBackColor = f;

        internal static void SetLabelTextAlign(object e, ContentAlignment f) => ((Label)e).TextAlign = f;

        internal static void AddClickHandler3(object e, object f) => ((Control)e).Click += (EventHandler)f;

        internal static void SetTextMultiline(object e, bool f) => ((TextBoxBase)e).Multiline = f;

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static object GetFlatAppearance(object e) => ((ButtonBase)e).FlatAppearance;

        internal static Color GetGreenColor()
        {
            return Color.Green;
        }

        internal static void SetMouseOverBackColor(object e, Color f) => ((FlatButtonAppearance)e).MouseOverBackColor = f;

        /// <summary>
        /// Builds an opaque colour from red, green and blue; each must lie in 0..255 or FromArgb
        /// throws ArgumentException.
        /// </summary>
        internal static Color GetColorFromArgb(int e, int f, int m)
        {
            return Color.FromArgb(e, f, m);
        }

        internal static object GetControlChildren(object e) => ((Control)e).Controls;

        internal static void AddChildControl(object e, object f) => ((Control.ControlCollection)e).Add((Control)f);

        internal static void SetAutoScaleMode4(object e, AutoScaleMode f) => ((ContainerControl)e).AutoScaleMode = f;

        internal static void SetFormClientSize(object e, Size f) => ((Form)e).ClientSize = f;

        internal static object GetFormChildren(object e) => ((Control)e).Controls;

        internal static void SetFormMargin2(object e, Padding f) => ((Form)e).Margin = f;

        internal static void SetControlNameText(object e, object f) => ((Control)e).Name = (string)f;

        /// <summary>
        /// SetChildIndex changes z-order and docking order; index 0 is the front-most child.
        /// </summary>
        internal static void SetChildIndex5(object e, object f, int m) => ((Control.ControlCollection)e).SetChildIndex((Control)f, m);

        internal static void ResumeControlLayout2(object e, bool f) => ((Control)e).ResumeLayout(f);

        internal static void EndInit3(object e) => ((ISupportInitialize)e).EndInit();

        internal static void ResumeLayoutWithFlag(object e, bool f) => ((Control)e).ResumeLayout(f);

        internal static void PerformLayout3(object e) => ((Control)e).PerformLayout();

        /// <summary>
        /// Default is the single instance the two notice methods are reached through, and the two
        /// invoker fields are static, so all users share them.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            /// <summary>
            /// Null until assigned; the same slot is seen through every reference to this class.
            /// </summary>
            public static MethodInvoker FirstInvoker;

            public static MethodInvoker SecondInvoker;

            public static readonly DelegateCache Default = new DelegateCache();

            internal void ShowFirstNotice()
            {
                // The template from the string table is filled with FirstLimit in place of {0},
                // and the result is shown with an OK-only dialog.
                MessageDialog.ShowOk((string)GetResourceText(306), (string)FormatText(GetResourceText(17998), AppLimits.AccountStore.FirstLimit), null);
            }

            internal void ShowSecondNotice()
            {
                MessageDialog.ShowOk((string)GetResourceText(306), (string)FormatText(GetResourceText(18088), AppLimits.AccountStore.SecondLimit), null);
            }

            internal static object GetResourceText(int e)
            {
                return StringTable.StringLookup.GetText2(e);
            }

            internal static object FormatText(object e, object f)
            {
                // Only one argument is supplied, so a template with {1} or higher throws
                // FormatException; "Max {0}" with 5 gives "Max 5".
                return string.Format((string)e, f);
            }
        }

        /// <summary>
        /// Carries one progress update to the form, so RunProgressLoop can be passed around as a
        /// parameterless callback.
        /// </summary>
        private sealed class ProgressState
        {
            /// <summary>
            /// The form whose progressBar, bottomPanel, statusLabel and loadStopwatch are updated;
            /// it must be set before RunProgressLoop runs.
            /// </summary>
            public Form02_Add Form;

            public int TargetValue;

            public int CurrentValue;

            public string StatusPrefix;

            internal void RunProgressLoop()
            {
                // A Maximum different from TargetValue marks a new run: the stopwatch restarts,
                // the panel shows, and Value is zeroed before Maximum changes so the new run
                // starts from empty.
                if (GetProgressMaximum(Form.progressBar) != TargetValue)
                {
                    RestartTimer(Form.loadStopwatch);
                    SetControlVisibleState(Form.bottomPanel, true);
                    SetProgressValue(Form.progressBar, 0);
                    SetProgressMaximum(Form.progressBar, TargetValue);
                }

                SetProgressValue(Form.progressBar, CurrentValue);

                // Finished is true when CurrentValue exceeds TargetValue or both are zero: target
                // 5 with current 6 finishes, 0 of 0 finishes, but 3 of 5 and 5 of 5 do not.
                bool finished;

                if (CurrentValue > TargetValue)
                {
                    finished = true;
                }
                else if (CurrentValue != TargetValue)
                {
                    finished = false;
                }
                else
                {
                    finished = TargetValue == 0;
                }

                // On finish the stopwatch restarts and the panel hides; otherwise the panel is
                // shown only if it is currently hidden.
                if (finished)
                {
                    RestartTimer(Form.loadStopwatch);
                    Form.bottomPanel.Visible = false;
                }
                else if (!IsControlVisible(Form.bottomPanel))
                {
                    Form.bottomPanel.Visible = true;
                }

                // With current 3, target 10 and 250 ms elapsed, the text is the prefix, "3", a
                // string-table text, "10", another text, "250" and a closing text; after a finish
                // the restarted stopwatch reads near zero.
                SetStatusText(Form.statusLabel, ConcatLines(new string[]
                {
                    StatusPrefix,
                    CurrentValue.ToString(),
                    (string)GetLabelText(13642),
                    TargetValue.ToString(),
                    (string)GetLabelText(37540),
                    GetElapsedMilliseconds(Form.loadStopwatch).ToString(),
                    (string)GetLabelText(37554)
                }));
            }

            internal static int GetProgressMaximum(object e) => ((ProgressBar)e).Maximum;

            internal static void RestartTimer(object e) => ((Stopwatch)e).Restart();

            internal static void SetControlVisibleState(object e, bool f) => ((Control)e).Visible = f;

            internal static void SetProgressValue(object e, int f) => ((ProgressBar)e).Value = f;

            internal static void SetProgressMaximum(object e, int f) => ((ProgressBar)e).Maximum = f;

            internal static bool IsControlVisible(object e) => ((Control)e).Visible;

            internal static object GetLabelText(int e)
            {
                return StringTable.StringLookup.GetText2(e);
            }

            /// <summary>
            /// ElapsedMilliseconds counts from the last Restart while the stopwatch keeps running.
            /// </summary>
            internal static long GetElapsedMilliseconds(object e) => ((Stopwatch)e).ElapsedMilliseconds;

            internal static object ConcatLines(object e)
            {
                return string.Concat((string[])e);
            }

            internal static void SetStatusText(object e, object f) => ((Control)e).Text = (string)f;
        }

        private sealed partial class DeleteSitesJob
        {
            /// <summary>
            /// The form this job belongs to; like the other fields it is public and set by whoever
            /// creates the job.
            /// </summary>
            public Form02_Add Owner;

            /// <summary>
            /// Sites, Index and Log have no initialisers, so Sites and Log start null and Index
            /// starts at 0 until the creator assigns them.
            /// </summary>
            public List<clsSite> Sites;

            public int Index;

            public string Log;
        }
    }
}
