/*
 * Handles this window's remote desktop, log-date and IIS actions. The RDP port is read from a
 * registry value under LocalMachine, falling back to 3389. Applying a port writes it to two
 * registry keys and then passes a command built with the port to DoCmd. Each site and pool handler
 * creates its own IISHelper, acts on it, then logs the result and shows a message dialog. The
 * nested classes hold the state for callbacks that run on another thread or are posted to the form
 * with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Web.Administration;
using IIS7;

namespace WellaDor
{
    public partial class Form08_OhterAction : IIS7.FWin
    {
        #region 注册表
        /// <summary>
        /// Returns the stored port. It falls back to 3389, the standard RDP port, when the value is
        /// absent or when opening, reading or parsing throws, for example on non-numeric text.
        /// </summary>
        private int ReadRdpPort()
        {
            int result;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey((string)ResolveSetting(5356), true);
                object value = key.GetValue((string)ResolveSetting(5492));
                if (value == null)
                {
                    result = 3389;
                }
                else
                {
                    // The value goes through ToString and int.Parse, so a stored DWORD of 3390
                    // comes back as 3390.
                    result = ParseInt(value.ToString());
                }
            }
            catch
            {
                result = 3389;
            }
            return result;
        }

        /// <summary>
        /// Logs the new port, writes it under the same value name into two keys, then runs a
        /// command. Any exception is logged rather than rethrown, so keys written before the
        /// failure stay written.
        /// </summary>
        private void ApplyRdpPort(int value)
        {
            AppendLog(string.Concat(ResolveSetting(5326), value.ToString(), ResolveSetting(5350)), true);
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey((string)ResolveSetting(5356), true);
                key.SetValue((string)ResolveSetting(5492), value);
                RegistryKey secondKey = Registry.LocalMachine.OpenSubKey((string)ResolveSetting(5516), true);
                // The second key must already hold the value; otherwise ToString on null throws
                // and the catch logs it before any write to this key.
                string oldValue = secondKey.GetValue((string)ResolveSetting(5492)).ToString();
                secondKey.SetValue((string)ResolveSetting(5492), value);
                // The port appears twice in the command, so for 3390 both places read 3390.
                string command = string.Concat(StringTable.StringLookup.GetText2(5656), value.ToString(), (string)ResolveSetting(5764), value.ToString());
                DoCmd(command, "", (string)ResolveSetting(5784), this);
            }
            catch (Exception ex)
            {
                AppendLog(string.Concat(ResolveSetting(5866), ex.Message, ResolveSetting(3598)), false);
            }
        }
        #endregion

        /// <summary>
        /// Returns lookup text by id as object; callers cast it to string.
        /// </summary>
        internal static object ResolveSetting(int e)
        {
            return StringTable.StringLookup.GetText2(e);
        }

        /// <summary>
        /// Throws on non-numeric text, and when e is not a string the cast throws first.
        /// </summary>
        internal static int ParseInt(object e)
        {
            return int.Parse((string)e);
        }

        /// <summary>
        /// 运行一条命令, its output goes to the log.
        /// </summary>
        public void RunCommand(string cmd)
        {
            // The output returned by AppGlobals.DoCmd is logged without a timestamp.
            Form08_OhterAction.AddLog(this, IIS7.AppGlobals.DoCmd(cmd), false);
        }

        #region 日志日期
        private void OnNextDayClick(object sender, EventArgs e)
        {
            // Next day only moves forward while the shown date is at least a full day behind now.
            TimeSpan ts = DateTime.Now - this.logDatePicker.Value;
            if (ts.TotalDays >= 1)
                this.logDatePicker.Value = this.logDatePicker.Value.AddDays(1);
        }

        private void OnPrevDayClick(object sender, EventArgs e)
        {
            // There is no lower bound, so going back is always allowed.
            this.logDatePicker.Value = this.logDatePicker.Value.AddDays(-1);
        }
        #endregion

        #region 远程桌面
        private void OnRdpRestartClick(object sender, EventArgs e)
        {
            // The restart runs through the static DoRestartRdp, with this form receiving its log
            // output.
            Form08_OhterAction.DoRestartRdp(this);
        }

        private void OnRdpConnectClick(object sender, EventArgs e)
        {
            this.RunSelectedAction();
        }

        /// <summary>
        /// The port box's button writes the port to the registry and the firewall.
        /// </summary>
        private void OnApplyPortClick(object sender, EventArgs e)
        {
            // The decimal from the box is cast to int, so 3390 stays 3390.
            this.ApplyRdpPort((int)this.portNumericUpDown.Value);
        }
        #endregion

        #region 网站与应用程序池
        private void OnRefreshSitesClick(object sender, EventArgs e)
        {
            this.RefreshSiteLists();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.physicalPathTextBox.Text = dialog.SelectedPath;
            }
        }

        private void OnCreateSiteClick(object sender, EventArgs e)
        {
            clsSite s = new clsSite();
            s.Name = this.siteNameTextBox.Text.Trim();
            s.PhyPath = this.physicalPathTextBox.Text.Trim();
            // The check gets the name and the current site count before anything is created. On
            // refusal nothing is created or logged.
            if (Form02_Add.RefusesNewSite(s.Name, IisCatalog.Names.GetSiteNames().Count, this))
                return;
            // Rt receives the failure reason from IISHelper, which the failure dialog shows.
            string Rt = "";
            if (new IIS7.IISHelper().CreateSite(s, ref Rt))
            {
                Form08_OhterAction.AddLog(this, "创建网站" + s.Name, true);
                // Refreshing after success makes the site lists include the new site.
                this.RefreshSiteLists();
                IIS7.MessageDialog.ShowOk("成功", "创建网站成功", this);
            }
            else
            {
                IIS7.MessageDialog.ShowOk("失败", "创建网站失败,原因:" + Rt, this);
            }
        }

        private void OnDeleteSiteClick(object sender, EventArgs e)
        {
            // Whatever text the combo box holds is the name that gets deleted.
            string name = this.bindingSiteComboBox.Text;
            string Rt = "";
            if (new IIS7.IISHelper().DeleteSite(name, ref Rt))
            {
                Form08_OhterAction.AddLog(this, "删除网站" + name, true);
                this.RefreshSiteLists();
                IIS7.MessageDialog.ShowOk("成功", "删除网站成功", this);
            }
            else
            {
                IIS7.MessageDialog.ShowOk("失败", "删除网站失败,原因:" + Rt, this);
            }
        }

        /// <summary>
        /// Adds the binding made of the port and host boxes to the chosen site.
        /// </summary>
        private void OnBindingActionClick(object sender, EventArgs e)
        {
            IIS7.IISHelper iis = new IIS7.IISHelper();
            // Null means no site has that name, which is reported without changing anything.
            Site site = iis.GetSite(this.bindingSiteComboBox.Text);
            if (site == null)
            {
                IIS7.MessageDialog.ShowOk("失败", "网站不存在:" + this.bindingSiteComboBox.Text, this);
                return;
            }
            Microsoft.Web.Administration.Binding binding = site.Bindings.CreateElement();
            binding.Protocol = "http";
            // The binding is IP:port:host, with * meaning all addresses. Port 8080 and host a.test
            // give "*:8080:a.test", and an empty host matches any host name.
            binding.BindingInformation = "*:" + this.bindingPortTextBox.Text.Trim() + ":" + this.bindingHostTextBox.Text.Trim();
            site.Bindings.Add(binding);
            // Nothing reaches the IIS configuration until CommitChanges writes it.
            iis.IisManager.CommitChanges();
            IIS7.MessageDialog.ShowOk("成功", "绑定成功", this);
        }

        private void OnStartAppPoolClick(object sender, EventArgs e)
        {
            RunAppPools(true);
        }

        private void OnStopAppPoolClick(object sender, EventArgs e)
        {
            RunAppPools(false);
        }

        /// <summary>
        /// Starts or stops the application pools the radio buttons choose: all of them, only the
        /// stopped ones or only the running ones.
        /// </summary>
        private void RunAppPools(bool start)
        {
            IIS7.IISHelper iis = new IIS7.IISHelper();
            int count = 0;
            string err = "";
            foreach (ApplicationPool pool in iis.IisManager.ApplicationPools)
            {
                // Any state other than Stopped, such as Starting or Stopping, counts as running
                // for the filters.
                bool stopped = pool.State == ObjectState.Stopped;
                // With neither filter radio checked, every pool passes; that is the all-pools
                // choice.
                if (this.radioPoolStopped.Checked && !stopped)
                    continue;
                if (this.radioPoolRunning.Checked && stopped)
                    continue;
                try
                {
                    if (start)
                        pool.Start();
                    else
                        pool.Stop();
                    // Only pools whose Start or Stop did not throw are counted. With five pools
                    // and one failing, the text ends in 4 and the dialog adds that pool's error
                    // line.
                    count++;
                }
                catch (Exception ex)
                {
                    // One failing pool does not stop the loop; errors collect as one line per
                    // pool.
                    err = err + pool.Name + ":" + ex.Message + "\n";
                }
            }
            string text = (start ? "启动应用程序池:" : "停止应用程序池:") + count;
            Form08_OhterAction.AddLog(this, text, true);
            // The summary is logged with a time either way; the dialog title depends on whether
            // any error was collected.
            if (err == "")
                IIS7.MessageDialog.ShowOk("成功", text, this);
            else
                IIS7.MessageDialog.ShowOk("失败", text + "\n" + err, this);
        }

        /// <summary>
        /// The password boxes show their text while the mouse button is held down on them.
        /// </summary>
        private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
        {
            ((TextBox)sender).PasswordChar = '\0';
        }

        /// <summary>
        /// Masks the text again when the button is released, pairing with the mouse-down handler.
        /// </summary>
        private void OnTextBoxMouseUp(object sender, MouseEventArgs e)
        {
            ((TextBox)sender).PasswordChar = '*';
        }
        #endregion

        private sealed class SiteLoadState
        {
            /// <summary>
            /// One shared instance, whose LoadSites serves as the callback.
            /// </summary>
            public static readonly Form08_OhterAction.SiteLoadState SiteLoader = new Form08_OhterAction.SiteLoadState();

            internal void LoadSites()
            {
                // Works on the static Instance rather than a caller's form; BeginInvoke runs the
                // refresh on that form's UI thread.
                Form08_OhterAction fm = Form08_OhterAction.Instance;
                // A closing form is skipped so nothing is posted to a window that is going away.
                if (!fm.isClosing)
                    fm.BeginInvoke(new MethodInvoker(fm.RefreshSiteLists));
            }
        }

        private sealed class RestartContext
        {
            public Form08_OhterAction Form;

            /// <summary>
            /// Logs the start and runs the service repair. On an exception it writes the message to
            /// Form's log, if there is a Form, and returns without the success entry. Otherwise it
            /// writes the success line with the current time to the run log and to Form.
            /// </summary>
            internal void Run()
            {
                Form08_OhterAction.AddLog(StringTable.StringLookup.GetText2(36404), true);
                try
                {
                    clsIISWebService.ActRePairServicCopy(true);
                }
                catch (Exception ex)
                {
                    if (Form != null)
                        Form.AppendLog("异常代码：" + ex.Message);
                    return;
                }
                Form08_OhterAction.AddLog(">>服务重启 正常。\n" + DateTime.Now.ToString());
                if (Form != null)
                    Form.AppendLog(">>服务重启 正常。\n" + DateTime.Now.ToString());
            }
        }

        private sealed class CommandContext
        {
            /// <summary>
            /// Owner performs DoCmd; Form is where the output is logged, and Button is passed along
            /// with it.
            /// </summary>
            public Form08_OhterAction Owner;
            public string Command;
            public string StartText;
            public string EndText;
            public Form08_OhterAction Form;
            public Button Button;

            internal void Run()
            {
                Owner.DoCmd(Command, StartText, EndText, Form, Button);
            }
        }

        /// <summary>
        /// Its two methods serve as callbacks that enable or disable one button, for example around
        /// a running command.
        /// </summary>
        private sealed class ButtonContext
        {
            public Button Button;

            internal void EnableButton()
            {
                Button.Enabled = true;
            }

            internal void DisableButton()
            {
                Button.Enabled = false;
            }
        }

        private sealed class LogContext
        {
            public Form08_OhterAction Owner;
            public string Title;
            public string Text;

            /// <summary>
            /// Holds a title and text so the dialog, owned by Owner, can be shown from a later
            /// call.
            /// </summary>
            internal void Show()
            {
                IIS7.MessageDialog.ShowOk(Title, Text, Owner);
            }
        }
    }
}
