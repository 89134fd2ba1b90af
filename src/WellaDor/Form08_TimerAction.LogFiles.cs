/*
 * Lets the user, after a yes/no prompt, either delete the files in the log root folder or empty
 * the run log for the date in the date picker and redisplay it. Both handlers return at once when
 * the answer is No.
 */
namespace WellaDor
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using IIS7;

    public partial class Form08_TimerAction : FWin
    {
        private void DeleteLogFiles(object sender, EventArgs e)
        {
            string dir;
            // Answering No leaves the folder as it is; Directory.GetFiles lists only top-level
            // files, so subfolders are kept.
            if (MessageDialog.ShowYesNo((string)ResolveSetting(306), StringTable.StringLookup.GetText2(10100), this) == DialogResult.No)
            {
                return;
            }
            dir = (string)GetLogRoot();
            foreach (string file in Directory.GetFiles(dir))
            {
                // A file that fails to delete is passed over, so the loop goes on with the rest.
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }

        private void ConfirmAndClearDayLog(object sender, EventArgs e)
        {
            if (MessageDialog.ShowYesNo((string)ResolveSetting(306), string.Format((string)ResolveSetting(10148), this.datePicker.Value), this) == DialogResult.No)
            {
                return;
            }
            try
            {
                string logPath = (string)GetRunLogFullPath(this.datePicker.Value);
                // The chosen day's log is overwritten with empty text, then ShowRunLog shows the
                // emptied log.
                WriteTextFile(logPath, "");
                this.ShowRunLog(sender, e);
            }
            catch
            {
            }
        }

        private void OnTargetListKeyDown(object sender, KeyEventArgs e)
        {
            if (this.TargetListBox.SelectedIndex < 0)
            {
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The form's components container is disposed first, then base disposal finishes the
            // form.
            base.Dispose(disposing);
        }
    }
}
