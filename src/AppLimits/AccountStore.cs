using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using IIS7;

namespace AppLimits
{
    /// <summary>
    /// 账户与授权: 登录的账户、登录窗保存的账户、试用限制和注册状态.
    /// Not signed in is the trial, and its limits are the values below. Signing in goes to the
    /// maker's service (NetHelper.url_Login, a hidden address), so it fails and the trial stays.
    /// </summary>
    public static class AccountStore
    {
        public delegate void UiCallback();

        /// <summary>
        /// 保存的账户 (登录窗的下拉列表)
        /// </summary>
        public class SavedAccount
        {
            public string Password = "";
            public bool RememberPassword;
            // The highest value is listed first in the login window.
            public int SortOrder;
        }

        // 保存的账户, by user name
        public static Dictionary<string, SavedAccount> Accounts = new Dictionary<string, SavedAccount>();
        // 自动登录: the name and password below are signed in at start
        public static bool RememberPassword;
        public static string SavedUserName = "";
        public static string SavedPassword = "";

        // 当前账户; "" while not signed in
        public static string AdminName = "";
        public static string UserName = "";
        public static int AccountLevel;
        public static bool IsDisabled;
        public static bool NeedsNotice;

        // 试用限制: sites on the server (adding) and sites ticked for one delete
        public static bool LimitEnabled = true;
        public static int TrialSiteCount = 5;
        // site limit of an account level other than 6
        public static int MaxSiteCount = 5;
        // sites in one export or batch change
        public static bool IsNeedLimitOperNum = true;
        public static int ModLimitOper = 0;
        public static int MaxNumLimitOper = 3;

        public static int UserLevel => AccountLevel;
        public static int FirstLimit => TrialSiteCount;
        public static int SecondLimit => MaxSiteCount;

        /// <summary>
        /// Saved accounts and the auto sign-in flag live in the settings store's user-data node.
        /// </summary>
        class StoredData
        {
            public Dictionary<string, SavedAccount> Accounts = new Dictionary<string, SavedAccount>();
            public bool RememberPassword;
            public string SavedUserName = "";
            public string SavedPassword = "";
        }

        /// <summary>
        /// 启动: reads the saved accounts, then signs in automatically when that was ticked.
        /// </summary>
        public static void Initialize()
        {
            StoredData data = null;
            try
            {
                string txt = ClsData.DB.GetUSER_data();
                if (txt != "")
                    data = new JavaScriptSerializer().Deserialize<StoredData>(txt);
            }
            catch (Exception ex)
            {
                AppGlobals.AppendAppLog("AccountStore.Initialize " + ex.Message, true);
            }
            if (data == null)
                data = new StoredData();
            lock (Accounts)
            {
                Accounts.Clear();
                foreach (KeyValuePair<string, SavedAccount> pair in data.Accounts)
                    Accounts.Add(pair.Key, pair.Value);
            }
            RememberPassword = data.RememberPassword;
            SavedUserName = data.SavedUserName ?? "";
            SavedPassword = data.SavedPassword ?? "";
            if (RememberPassword && SavedUserName != "")
            {
                string message = "";
                if (!CheckLogin(SavedUserName, SavedPassword, ref message))
                    AppGlobals.AppendAppLog("AccountStore.Initialize " + message, true);
            }
        }

        /// <summary>
        /// 登录验证: posts to the maker's service. Its reply is the message; the format of a
        /// granted reply is not in this program, so no reply signs in and the trial stays.
        /// </summary>
        public static bool CheckLogin(string user, string password, ref string message)
        {
            var post = new Dictionary<string, string>();
            post.Add("UserName", user);
            post.Add("PassWord", password);
            message = NetHelper.HttpPost(NetHelper.url_Login, "Json=" + new JavaScriptSerializer().Serialize(post));
            return false;
        }

        public static bool IsValid()
        {
            return AdminName != "";
        }

        public static void SaveAccount(string user, string password, bool remember)
        {
            lock (Accounts)
            {
                SavedAccount account;
                if (!Accounts.TryGetValue(user, out account))
                {
                    account = new SavedAccount();
                    Accounts.Add(user, account);
                }
                account.Password = remember ? password : "";
                account.RememberPassword = remember;
                account.SortOrder = Accounts.Values.Max(a => a.SortOrder) + 1;
            }
        }

        public static void RemoveAccount(string user)
        {
            lock (Accounts)
            {
                Accounts.Remove(user);
            }
            SaveAccounts();
        }

        public static void SaveAccounts()
        {
            var data = new StoredData();
            lock (Accounts)
            {
                data.Accounts = new Dictionary<string, SavedAccount>(Accounts);
                data.RememberPassword = RememberPassword;
                data.SavedUserName = SavedUserName;
                data.SavedPassword = SavedPassword;
                ClsData.DB.SaveUSER_data(new JavaScriptSerializer().Serialize(data));
            }
        }

        public static string GetProductName()
        {
            return Application.ProductName;
        }

        public static string GetProductVersion()
        {
            return AppGlobals.VerSion;
        }

        // 代理商编号: none in this build
        public static string GetAgentCode()
        {
            return "";
        }

        public static object GetRegStateValue()
        {
            return UserName;
        }

        public static object GetRegStateDetail()
        {
            return AccountLevel.ToString();
        }
    }
}
