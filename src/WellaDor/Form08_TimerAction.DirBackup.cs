/*
 * Edits one scheduled directory-backup action: a list of source folders, a target path, and
 * enabled, archive and log flags. LoadSettings fills the controls from the action parameters of
 * the setting held by DateSettingControl, and SaveSettings writes them back in the same positional
 * order. ValidatePath stops the target path from lying inside, or containing, any listed folder,
 * and clears the target box when it does. The Run button saves into the control's setting, loads a
 * separate DateTimeSetting from that setting's string, and runs DirBackupRunner on a new thread so
 * the form stays responsive.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
    public partial class Form08_TimerAction : IIS7.FWin
    {
        #region   事件方法
        private void LoadSettings(object sender, EventArgs e)
        {
            // Parameter 4 holds every source folder joined into one string, so it is split back
            // into single entries here before the list is refilled.
            string[] pars = (string[])SplitByRegex(((IIS7.DateTimeSetting)GetDateSetting(DateSettingControl)).GetActionParString(4), ResolveSetting(9342));
            PathTextBox.Text = (string)GetActionStringParam(GetDateSetting(DateSettingControl), 3);
            dirBackupEnabledCheckBox.Checked = GetIsEnable(GetDateSetting(DateSettingControl));
            // The list is cleared first so that reloading does not add the saved folders a second
            // time.
            ClearListBoxItems(EntryListBox.Items);
            AddListBoxItems(GetListBoxItems(EntryListBox), pars);
            dirBackupLogCheckBox.Checked = ((IIS7.DateTimeSetting)GetDateSetting(DateSettingControl)).GetActionParBool(2);
            ArchiveCheckBox.Checked = GetActionBoolParam(GetDateSetting(DateSettingControl), 1);
        }
        private void OnRunClick(object sender, EventArgs e)
        {
            DirBackupRunner runner = new DirBackupRunner();
            runner.Owner = this;
            string filePath = ((string)GetControlText(PathTextBox)).Trim();
            // An empty path stops the run before anything is created or saved.
            if (IsStringEqual(filePath, "")){
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(10052), (string)ResolveSetting(10060), this); 
                return;
            }
            if (!DirectoryExists(filePath))
            {
                try
                {
                    // A missing target folder is created up front; if that fails, the exception
                    // text is shown and no backup starts.
                    CreateDirectoryPath(filePath);
                }
                catch (Exception ex)
                {
                    IIS7.MessageDialog.ShowOk((string)ResolveSetting(10052), (string)ConcatStrings(ResolveSetting(10078), GetExceptionMessage(ex)), this);
                    return;
                }
            }
            // The control's setting is refreshed from the form first, so the string copied into
            // runner.Setting reflects what is on screen.
            SaveSettings();
            runner.Progress = new IIS7.WebDownUpProgress();
            runner.Setting = new IIS7.DateTimeSetting();
            // The runner gets its own DateTimeSetting loaded from a string, so the background
            // thread does not read the object the form keeps editing.
            LoadFromString(runner.Setting, GetActionSettingString(GetDateSetting(DateSettingControl)));
            Thread thread = new Thread(new ThreadStart(runner.RunBackup)); 
            StartThread(thread);
        }
        private void OnClearClick(object sender, EventArgs e)
        {
            ClearListBoxItems(GetListBoxItems(EntryListBox)); 
        }
        private void SaveDirBackupSetting()
        {
            SaveSettings();
            // SaveSettings only updates the setting in memory; SaveDateSetting then stores it
            // through the control.
            SaveDateSetting(DateSettingControl);
            IIS7.MessageDialog.ShowOk((string)ResolveSetting(5892), StringTable.StringLookup.GetText2(10000), this);
        }
        private void OnSaveClick(object sender, EventArgs e)
        {
            string filePath = PathTextBox.Text;
            // ValidatePath returns true only when it found an overlap, which it has already
            // reported and cleared. An empty path returns false, so it is still saved.
            if (!ValidatePath(filePath))
                SaveDirBackupSetting();
        }
        private void OnAddClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.Cancel)
                return;
            string path = (string)GetSelectedFolderPath(fbd);
            // A folder already in the list is rejected with a message instead of being listed
            // twice.
            if (((ListBox.ObjectCollection)GetListBoxItems(EntryListBox)).Contains(path))
            {
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), (string)ResolveSetting(9984), this);
                return;
            }
            IEnumerator enumerator = EntryListBox.Items.GetEnumerator();
            try
            {
                // Only the first blank entry is removed. The break also stops enumeration right
                // after the collection is changed.
                while (MoveEnumeratorNext(enumerator))
                {
                    string item = (string)GetEnumeratorCurrent(enumerator);
                    if (IsStringEqual(TrimString(item), ""))
                    {
                        RemoveListBoxItem(GetListBoxItems(EntryListBox), item);
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeObject(disposable);
            }
            // This checks the current target path, not the new folder, against the existing
            // entries; on overlap the target box is cleared and the new folder is not added.
            if (IsStringNotEqual(TrimString(GetControlText(PathTextBox)), ""))
            {
                if (ValidatePath((string)TrimString(GetControlText(PathTextBox))))
                    return;
            }
            AddListBoxItem(GetListBoxItems(EntryListBox), path);
        }
        private void OnBrowseClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.Cancel)
                return;
            string path = (string)GetSelectedFolderPath(fbd);
            PathTextBox.Text = path;
            if ((string)TrimString(PathTextBox.Text) == "")
                return;
            // Picking a folder that overlaps a listed folder shows a message, and ValidatePath
            // then blanks the box again.
            ValidatePath(path);
        }
        private void OnRemoveClick(object sender, EventArgs e)
        {
            int n = TargetListBox.SelectedIndex;
            if (n < 0)
                return;
            TargetListBox.Items.Remove(GetSelectedListItem(TargetListBox));
            // If the removed item was the last one, selection moves back one. With 3 items and n =
            // 2, the count becomes 2, so index 1 is selected. Removing the only item gives -1,
            // which clears the selection.
            bool wasLast = n > GetListBoxCount(GetListBoxItems(TargetListBox)) - 1;
            SetSelectedIndex(TargetListBox, n>=0&&wasLast?n-1:n);
           
        }
         
        #endregion
        //删除选择
        private void OnEntryListKeyUp(object sender, KeyEventArgs e)
        {
            int n= GetSelectedIndex(EntryListBox);
            if (n<0)
                return;
            if (GetKeyCode(e) != Keys.Delete)
                return;
            RemoveListBoxItem(EntryListBox.Items, GetSelectedListItem(EntryListBox));
            // The index is clamped to the new last item. An emptied list gives -1, which leaves
            // nothing selected.
            if (n > ((ListBox.ObjectCollection)GetListBoxItems(EntryListBox)).Count - 1)
                n = GetListBoxCount(GetListBoxItems(EntryListBox)) - 1;
            EntryListBox.SelectedIndex = n;
        }

        private bool ValidatePath(string path)
        {
            bool empty = IsStringEqual(path, "");
            if (empty)
                return false;
            // Blank entries are skipped. Each other entry is tested as a prefix in both
            // directions, so the target may be neither inside a listed folder nor above one.
            IEnumerator enumerator = (IEnumerator)GetListBoxEnumerator(GetListBoxItems(EntryListBox));
            try
            {
                while (enumerator.MoveNext())
                {
                    string item = (string)GetEnumeratorCurrent(enumerator);
                    if (IsStringEqual(TrimString(item), ""))
                        continue;
                    // This is a plain text prefix test: target "D:\Data\Out" matches entry
                    // "D:\Data", and so does "D:\Data2".
                    if (StringStartsWith(path, item))
                    {
                        IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(1022), (string)ConcatStringArray(new string[] { (string)ResolveSetting(9860), (string)GetControlText(PathTextBox), (string)ResolveSetting(9892), item, (string)ResolveSetting(9918) }), this);
                        SetControlText(PathTextBox, "");
                        return true;
                    }
                    // item.StartsWith(string) is case-sensitive, so "d:\data" is not a prefix of
                    // "D:\Data\Sub" in this check.
                    if (item.StartsWith(path))
                    {
                        IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(1022), string.Concat(new string[] { (string)ResolveSetting(9860), (string)GetControlText(PathTextBox), (string)ResolveSetting(9940), item, (string)ResolveSetting(9964) }), this);
                        PathTextBox.Text = "";
                        return true;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeObject(disposable);
            }
            return false;
        }

        private void SaveSettings()
        {
            string par = (string)ResolveSetting(10030);
            // The calls below fix parameter positions: the value from setting 10030 first, then
            // archive, log, path and the joined folder list. These match indices 1 to 4 that
            // LoadSettings reads back. Only the first call passes true.
            SetIsEnable(GetDateSetting(DateSettingControl), GetCheckBoxChecked(dirBackupEnabledCheckBox));
            ((IIS7.DateTimeSetting)GetDateSetting(DateSettingControl)).AddActionPar(par, true);
            DateSettingControl.Setting.AddActionPar(GetCheckBoxChecked(ArchiveCheckBox), false);
            DateSettingControl.Setting.AddActionPar(dirBackupLogCheckBox.Checked, false);
            ((IIS7.DateTimeSetting)GetDateSetting(DateSettingControl)).AddActionPar(GetControlText(PathTextBox), false);
            par = "";
            IEnumerator enumerator = ((ListBox.ObjectCollection)GetListBoxItems(EntryListBox)).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    object item = enumerator.Current;
                    if (IsStringEqual(item.ToString().Trim(), ""))
                        continue;
                    // The separator goes only between kept entries. For example, "C:\a", a blank
                    // entry and "D:\b" give "C:\a", the separator, then "D:\b". With no entries
                    // the parameter is an empty string.
                    if (IsStringNotEqual(par, ""))
                        par = (string)ConcatStrings(par, StringTable.StringLookup.GetText2(9342));
                    par = (string)ConcatStrings(par, item.ToString());
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    DisposeObject(disposable);
            }
            ((IIS7.DateTimeSetting)GetDateSetting(DateSettingControl)).AddActionPar(par, false);
        }

    }
 
}
