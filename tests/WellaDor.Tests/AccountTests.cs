using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppLimits;
using IIS7;
using WellaDor;
using Xunit;

namespace WellaDor.Tests
{
    /// <summary>
    /// Sign-in, saved accounts, usage statistics and the options window. The accounts and the
    /// options live in the shared settings store (ClsData.DB / ClsBatchDb.Database, the file
    /// "conn/Setting.xml" next to the test assembly); each test restores what it changed.
    /// </summary>
    [Collection("Settings store")]
    public class AccountTests
    {
        /// <summary>
        /// Runs act while a timer closes every MessageDialog that opens (modal ones included) and
        /// returns their texts.
        /// </summary>
        static List<string> CloseDialogs(Action act, Func<List<string>, bool> until = null)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (MessageDialog box in Application.OpenForms.OfType<MessageDialog>().ToList())
                {
                    texts.Add(All(box).OfType<RichTextBox>().First().Text);
                    box.Close();
                }
            };
            timer.Start();
            act();
            var watch = Stopwatch.StartNew();
            while (until != null && !until(texts) && watch.Elapsed.TotalSeconds < 20)
                Application.DoEvents();
            timer.Stop();
            return texts;
        }

        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SignInIsRefusedWithTheServiceErrorAndTheTrialStays()
        {
            using (var form = new login())
            {
                form.Show();
                Find<ComboBox>(form, "S33644").Text = "someone";
                Find<TextBox>(form, "S33696").Text = "secret";
                Button btnLogin = Find<Button>(form, "S33890");
                List<string> texts = CloseDialogs(() => btnLogin.PerformClick(), t => t.Count > 0);

                // The service's address is hidden, so the post fails and its error is the message.
                Assert.StartsWith(StringTable.StringLookup.GetText2(35832), Assert.Single(texts));
                Assert.Equal(StringTable.StringLookup.GetText2(38456), form.Text);
                Assert.True(btnLogin.Enabled);
                Assert.False(AccountStore.IsValid());
                Assert.True(AccountStore.LimitEnabled);
            }
        }

        [Fact]
        public void RegisterLinkCopiesTheUserName()
        {
            using (var form = new login())
            {
                form.Show();
                Find<ComboBox>(form, "S33644").Text = "newuser";
                // The registration page's address is hidden, so only the copy can be seen here.
                Find<Button>(form, "S33918").PerformClick();
                Assert.Equal("newuser", Clipboard.GetText());
            }
        }

        [Fact]
        public void SavedAccountsAreListedRememberedAndOneIsRemoved()
        {
            string before = ClsData.DB.GetUSER_data();
            try
            {
                AccountStore.Accounts.Clear();
                AccountStore.SaveAccount("plain", "pw-plain", false);
                AccountStore.SaveAccount("older", "pw-older", true);
                AccountStore.SaveAccount("newer", "pw-newer", true);
                AccountStore.RememberPassword = true;
                AccountStore.SavedUserName = "newer";
                AccountStore.SavedPassword = "pw-newer";
                AccountStore.SaveAccounts();
                // The start reads them back from the settings store (and its auto sign-in fails).
                AccountStore.Accounts.Clear();
                AccountStore.Initialize();

                using (var form = new login())
                {
                    form.Show();
                    ComboBox cmbUser = Find<ComboBox>(form, "S33644");
                    Assert.Equal(new[] { "newer", "older", "plain" }, cmbUser.Items.Cast<object>().Select(i => i.ToString()));
                    Assert.Equal("newer", cmbUser.Text);
                    Assert.Equal("pw-newer", Find<TextBox>(form, "S33696").Text);
                    Assert.True(Find<CheckBox>(form, "S33788").Checked);

                    // Unticking "remember" removes the shown account from the store; picking an
                    // account saved without it, while it is ticked, removes nothing.
                    Find<CheckBox>(form, "S33732").Checked = false;
                    cmbUser.SelectedIndex = 1;
                    cmbUser.SelectedIndex = 2;
                    Assert.False(Find<CheckBox>(form, "S33732").Checked);
                }
                AccountStore.Initialize();
                Assert.Equal(new[] { "older", "plain" }, AccountStore.Accounts.Keys.OrderBy(k => k));
            }
            finally
            {
                ClsData.DB.SaveUSER_data(before);
                AccountStore.Initialize();
            }
        }

        [Fact]
        public void UsageStatisticsFailAtTheHiddenAddressAndAreLogged()
        {
            string log = Path.Combine(AppGlobals.AppPath, "log", "App_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            var watch = Stopwatch.StartNew();

            Send_Statistics.SendData("test", StatisticsType.OpenApply, AppGlobals.Product_ID, 0, false, false);

            Assert.True(watch.Elapsed.TotalSeconds < 30);
            string added;
            using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Position = start;
                added = new StreamReader(fs).ReadToEnd();
            }
            Assert.Contains("Send_Statistics.SendData", added);

            // The report's JSON is escaped with four hex digits to a character, as JSON needs.
            var escape = typeof(Send_Statistics).GetMethod("GetUnicode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Assert.Equal("a\\u0020\\u00e9", escape.Invoke(null, new object[] { "a \u00e9" }));
        }

    }
}
