/*
 * Holds small worker objects for the timer-action form, each carrying a reference to the owning
 * form plus the data for one job and exposing a parameterless method that does it. The two backup
 * runners hand a shared WebDownUpProgress to clsIISWebService and then call the form's
 * CompleteProgress. ProgressUpdater reads that same progress object to size the bar and fill the
 * info label. LogWriter and ResultLogger write to the output box, and ResultLogger also runs each
 * line of its Content as a command. Helpers wraps string lookup, exception text, concatenation and
 * the current time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography.X509Certificates;

using IIS7;

namespace WellaDor
{
	public partial class Form08_TimerAction : FWin
	{
        #region ★★★类：公用辅助函数
        private sealed partial class Helpers
        {
            /// <summary>
            /// Looks up the text for id in the string table and returns it typed as object, so
            /// callers must cast it.
            /// </summary>
            internal static object GetResourceString(int id)
            {
                return StringTable.StringLookup.GetText2(id);
            }

            /// <summary>
            /// A non-Exception argument throws InvalidCastException, and a null argument throws
            /// NullReferenceException when Message is read.
            /// </summary>
            internal static object GetExceptionMessage(object ex) => ((Exception)ex).Message;

            /// <summary>
            /// string.Concat treats null as empty, so a null argument yields the other string; a
            /// non-string argument fails the cast.
            /// </summary>
            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            internal static DateTime GetNow()
            {
                return DateTime.Now;
            }
        }
        #endregion

        #region ★★★类：网站备份任务
        /// <summary>
        /// All three fields must be set before Run is called.
        /// </summary>
        private sealed class WebBackupRunner
        {
            public Form08_TimerAction Owner;
            public string[] Targets;
            public WebDownUpProgress Progress;

            internal void Run()
            {
                if (clsIISWebService.IsRunBack)                                              //若无备份任务正在进行。
                {
                    // The two checkbox states and the path text are read from the form's controls
                    // at the moment of the call.
                    clsIISWebService.DoBackWeb(Owner.actionOptionCheckBox.Checked, Owner.actionFlagCheckBox.Checked, Targets, Owner.pathTextBox.Text, Progress);
                    // CompleteProgress is reached only inside this branch, so when IsRunBack is
                    // false nothing is reported.
                    Owner.CompleteProgress(Progress);
                }
            }
        }
        #endregion

        #region ★★★类：进度显示更新
        private sealed class ProgressUpdater
        {
            public Form08_TimerAction Owner;
            public WebDownUpProgress Progress;

            internal void ShowPanel()
            {
                Owner.progressPanel.Visible = true;
            }

            internal void UpdateProgress()
            {
                // Maximum is brought in line with Size before Value is set, so a larger total
                // doesn't reject the new Value. The bar counts kilobytes, so totals above 2 GB
                // still fit its int range.
                if (Owner.progressBar.Maximum != (int)(Progress.Size / 1024))
                {
                    Owner.progressBar.Maximum = (int)(Progress.Size / 1024);
                }

                // A DidSize past Size would exceed Maximum, so in that case the bar keeps its old
                // value. For example, Size 10240 and DidSize 5120 give Maximum 10 and Value 5.
                if (Progress.DidSize <= Progress.Size)
                {
                    Owner.progressBar.Value = (int)(Progress.DidSize / 1024);
                }

                Owner.progressBar.Maximum = (int)(Progress.Size / 1024);

                // The label is built in order: bytes done, text, total bytes, text, speed, text,
                // elapsed milliseconds, text.
                string[] parts = new string[8];
                parts[0] = Progress.DidSize.ToString();
                parts[1] = StringTable.StringLookup.GetText2(13642);
                parts[2] = Progress.Size.ToString();
                parts[3] = StringTable.StringLookup.GetText2(36842);
                parts[4] = Progress.SpeedString;
                parts[5] = StringTable.StringLookup.GetText2(36856);
                parts[6] = Progress.TotalMilliseconds.ToString();
                parts[7] = StringTable.StringLookup.GetText2(36872);
                Owner.infoLabel.Text = string.Concat(parts);
            }

            internal void HidePanel()
            {
                Owner.progressPanel.Visible = false;
            }
        }
        #endregion

        #region ★★★类：输出信息追加
        private sealed class LogWriter
        {
            public Form08_TimerAction Owner;
            public string Message;

            internal void RefreshLog()
            {
                // The separator goes only between messages, so the first message has no leading
                // separator.
                if (Owner.outputTextBox.Text != "")
                {
                    Owner.outputTextBox.AppendText(StringTable.StringLookup.GetText2(3598));
                }
                Owner.outputTextBox.AppendText(Message);
                // Moving the caret to the end before ScrollToCaret keeps the newest text in view.
                Owner.outputTextBox.Select(Owner.outputTextBox.TextLength, 0);
                Owner.outputTextBox.ScrollToCaret();
            }
        }
        #endregion

        #region ★★★类：命令执行与结果记录
        private sealed class ResultLogger
        {
            public string StartText;
            public Form08_TimerAction Owner;
            public string Content;
            public string EndText;

            /// <summary>
            /// An empty StartText skips the first log entry, and an empty EndText skips the
            /// finish-time entry; the commands run either way.
            /// </summary>
            internal void ParseAndLog()
            {
                if (StartText != "")
                {
                    Form08_TimerAction.AddLog(Owner, StartText, true);
                }

                // The log separator string is reused here: each of its characters splits the text,
                // and RemoveEmptyEntries keeps runs of separators from producing empty commands.
                string[] commands = Content.Split(StringTable.StringLookup.GetText2(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < commands.Length; i++)
                {
                    // Commands are passed to DoCmd in the order they appear in Content.
                    AppGlobals.DoCmd(commands[i]);
                }

                if (EndText != "")
                {
                    string[] parts = new string[5];
                    parts[0] = StringTable.StringLookup.GetText2(5098);
                    // The finish time uses a format pattern taken from the string table.
                    parts[1] = DateTime.Now.ToString(StringTable.StringLookup.GetText2(3550));
                    parts[2] = StringTable.StringLookup.GetText2(3592);
                    parts[3] = EndText;
                    parts[4] = StringTable.StringLookup.GetText2(5106);
                    Form08_TimerAction.AddLog(Owner, string.Concat(parts), false);
                }
            }
        }
        #endregion

        #region ★★★类：目录备份任务
        private sealed class DirBackupRunner
        {
            public DateTimeSetting Setting;
            public WebDownUpProgress Progress;
            public Form08_TimerAction Owner;

            internal void RunBackup()
            {
                // Unlike the web runner, CompleteProgress follows unconditionally, unless
                // DoActionDirBackup throws.
                clsIISWebService.DoActionDirBackup(Setting, Progress, true, default(DateTime));
                Owner.CompleteProgress(Progress);
            }
        }
        #endregion
    }
}
