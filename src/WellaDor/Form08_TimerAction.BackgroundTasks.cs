/*
 * Deletes a list of files and then their parent directories while a form shows progress, and
 * separately runs a service repair with logging. RunDeleteTask sums the sizes of the Paths and
 * Arguments files into the shared Progress, sets Index to 1, deletes everything and then sets
 * IsSuccess. Meanwhile RefreshProgressUi polls every 10 ms, waits for Index to reach 1, then posts
 * UpdateStatusText to the form until Progress reports success or loss or the form closes. The
 * delegates that touch controls are posted with the owner's BeginInvoke, so they run on the form's
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form08_TimerAction : IIS7.FWin
    {
        #region 删除备份任务
        private sealed partial class CopyTaskState
        {
            internal void RunDeleteTask()
            {
                long siteFilesSize = 0L;
                long serviceFilesSize = 0L;

                Owner.BeginInvoke(new MethodInvoker(UpdateProgressBar));

                // Each parent directory is kept once, in the order first met, so the cleanup loop
                // tries each directory only once even when many files share it.
                List<string> directories = new List<string>();

                foreach (var path in Paths)
                {
                    FileInfo fileInfo = new FileInfo(path);
                    if (!directories.Contains(fileInfo.Directory.FullName))
                        directories.Add(fileInfo.Directory.FullName);
                    siteFilesSize += fileInfo.Length;
                }

                Owner.ShowStatus(string.Format(StringTable.StringLookup.GetText2(36502), new object[] { RootPath, Paths.Length, siteFilesSize, Command, Arguments.Length }));

                foreach (var path in Arguments)
                {
                    FileInfo fileInfo = new FileInfo(path);
                    if (!directories.Contains(fileInfo.Directory.FullName))
                        directories.Add(fileInfo.Directory.FullName);
                    serviceFilesSize += new FileInfo(path).Length;
                }

                Owner.ShowStatus(string.Format(StringTable.StringLookup.GetText2(36598), new object[] { RootPath, Paths.Length, siteFilesSize, Command, Arguments.Length, serviceFilesSize }));

                // The total covers both lists. For example, Paths files of 1000 and 3000 bytes
                // plus one Arguments file of 2048 bytes give Size 6048, which the bar shows as a
                // Maximum of 5 kilobytes.
                Progress.Size = siteFilesSize + serviceFilesSize;
                // Setting Index to 1 releases the wait in RefreshProgressUi, and it is done only
                // after Size holds the full total.
                Index = 1;

                List<string> allFiles = new List<string>();
                allFiles.AddRange(Paths);
                allFiles.AddRange(Arguments);

                foreach (var file in allFiles)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    // The size is read before the delete because Length cannot be read once the
                    // file is gone. It is added to DidSize whether or not the delete succeeds, so
                    // the bar still reaches the total.
                    long fileSize = fileInfo.Length;
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        IIS7.WebDownUpProgress progress = Progress;
                        // A failed delete does not stop the loop. The file name and message are
                        // appended to Progress.Err and the next file is tried.
                        progress.Err = progress.Err + StringTable.StringLookup.GetText2(36696) + file + StringTable.StringLookup.GetText2(36708) + ex.Message + StringTable.StringLookup.GetText2(36718);
                    }
                    Progress.AddDidSize(fileSize);
                }

                foreach (var directory in directories)
                {
                    if (Directory.Exists(directory))
                    {
                        try
                        {
                            // Without the recursive flag, Directory.Delete removes only an empty
                            // directory. A directory that still holds entries not in the lists
                            // throws, and that failure is recorded in Err, so those entries stay
                            // in place.
                            Directory.Delete(directory);
                        }
                        catch (Exception ex)
                        {
                            IIS7.WebDownUpProgress progress = Progress;
                            progress.Err = progress.Err + StringTable.StringLookup.GetText2(36728) + directory + StringTable.StringLookup.GetText2(36708) + ex.Message + StringTable.StringLookup.GetText2(36718);
                        }
                    }
                }

                // IsSuccess is set even when Err has entries, and it is what ends the polling loop
                // in RefreshProgressUi.
                Progress.IsSuccess = true;
                Owner.BeginInvoke(new MethodInvoker(EnableControl));
            }

            internal void UpdateProgressBar()
            {
                // Progress.Size is a long byte total; the bar counts kilobytes, so totals above
                // int.MaxValue bytes (about 2 GB) still give a right Maximum.
                if (Owner.progressBar.Maximum != (int)(Progress.Size / 1024))
                    Owner.progressBar.Maximum = (int)(Progress.Size / 1024);

                if (Progress.DidSize <= Progress.Size)
                {
                    try
                    {
                        // The empty catch ignores the exception the bar throws when Value falls
                        // outside its Minimum to Maximum range.
                        Owner.progressBar.Value = (int)(Progress.DidSize / 1024);
                    }
                    catch { }
                }

                Owner.progressBar.Maximum = (int)(Progress.Size / 1024);
                Owner.infoLabel.Text = string.Format(StringTable.StringLookup.GetText2(36740), new object[] { RootPath, Paths.Length, Command, Arguments.Length });
            }

            internal void EnableControl()
            {
                Owner.runIntervalNowButton.Enabled = true;
            }

            internal void RefreshProgressUi()
            {
                while (true)
                {
                    // Each pass waits 10 ms, so status updates are posted to the form at most
                    // about a hundred times a second.
                    Thread.Sleep(10);

                    // Index stays below 1 until RunDeleteTask has summed all file sizes, so no
                    // progress text is posted before Progress.Size is known; a closing form ends
                    // the wait even if the task failed before that.
                    if (Index < 1 && !Owner.isClosing)
                        continue;

                    if (Progress.IsLost || Progress.IsSuccess)
                        break;

                    if (Owner.isClosing)
                        break;

                    // The delegate is created once and reused on every pass instead of being
                    // allocated each tick.
                    if (ProgressUpdater == null)
                        ProgressUpdater = new MethodInvoker(UpdateStatusText);
                    Owner.BeginInvoke(ProgressUpdater);
                }

                // The completion dialog is posted only when the loop ended because of success or
                // loss, not because the form is closing.
                if (!Owner.isClosing)
                    Owner.BeginInvoke(new MethodInvoker(ShowCompletionMessage));
            }

            internal void UpdateStatusText()
            {
                // The bar counts kilobytes, so totals above 2 GB still fit its int range.
                if (Owner.progressBar.Maximum != (int)(Progress.Size / 1024))
                    Owner.progressBar.Maximum = (int)(Progress.Size / 1024);

                // The value is set only while DidSize has not passed Size. For example, 6048 of
                // 6048 bytes gives Value 5, equal to the Maximum.
                if (Progress.DidSize <= Progress.Size)
                    Owner.progressBar.Value = (int)(Progress.DidSize / 1024);

                Owner.progressBar.Maximum = (int)(Progress.Size / 1024);

                Owner.infoLabel.Text = StringTable.StringLookup.GetText2(36826) + Progress.DidSize.ToString()
                    + StringTable.StringLookup.GetText2(13642) + Progress.Size.ToString()
                    + StringTable.StringLookup.GetText2(36842) + Progress.SpeedString
                    + StringTable.StringLookup.GetText2(36856) + Progress.TotalMilliseconds.ToString()
                    + StringTable.StringLookup.GetText2(36872);

                Owner.runIntervalNowButton.Enabled = true;
            }

            internal void ShowCompletionMessage()
            {
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(5892), StringTable.StringLookup.GetText2(36880), Owner);
                Owner.progressPanel.Visible = false;
            }
        }
        #endregion

        #region 服务修复
        private sealed partial class Helpers
        {
            public Form08_TimerAction Owner;

            /// <summary>
            /// Logs the start through the static AddLog, then runs the repair. On an exception it
            /// writes the message to the owner's log and returns without logging completion. On
            /// success it logs the completion time to both logs.
            /// </summary>
            internal void RunRepair()
            {
                Form08_TimerAction.AddLog(StringTable.StringLookup.GetText2(36404), true);

                try
                {
                    clsIISWebService.ActRePairServicCopy(true);
                }
                catch (Exception ex)
                {
                    // Owner may be unset, so every write to the form's log is guarded.
                    if (Owner != null)
                        Owner.AppendLog(StringTable.StringLookup.GetText2(36430) + ex.Message, false);
                    return;
                }

                Form08_TimerAction.AddLog(StringTable.StringLookup.GetText2(36466) + DateTime.Now.ToString(), false);

                if (Owner != null)
                    Owner.AppendLog(StringTable.StringLookup.GetText2(36466) + DateTime.Now.ToString(), false);
            }
        }
        #endregion
    }
}
