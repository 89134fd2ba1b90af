/*
 * Wraps an IIS ServerManager behind a shared instance that is created lazily. The manager is
 * thrown away and rebuilt whenever this process's private memory grows past a threshold. Static
 * helpers read the IIS major version from the registry and cache it, check whether the W3SVC
 * service is running, and read or write registry values along a backslash-separated path under
 * HKLM\SOFTWARE. Both Instance and IisManager may call ReSet before returning, so the
 * ServerManager a caller gets can differ from one call to the next. StateChange raises
 * eventStateChage with the site name as the sender.
 */
using System;
using System.ServiceProcess;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;


using System.DirectoryServices;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using System.ComponentModel;
using System.Linq;


namespace IIS7
{
    public partial class IISHelper
    {
        /// <summary>
        /// Cached IIS major version: -9 means not yet read, -1 means the registry read failed, and
        /// any other value is the version that was read.
        /// </summary>
        private static int iisVersion = -9;
        /// <summary>
        /// Set by Instance on its first access, and reused on every access after that.
        /// </summary>
        public static IISHelper _iisHelper = null;
        /// <summary>
        /// StateChange invokes this with the site name as sender and a fresh HandledEventArgs.
        /// </summary>
        public HandledEventHandler eventStateChage;
        #region 成员变量和构造函数
        public const string PathRelativeHost = "WWWRoot"; //程序根目录
        public static string VirDirSchemaName;
        string serverName;
        /// <summary>
        /// 获取IIS的版本号
        /// </summary>
        public static int GetIISVersion()
        {
            string majorVersion;

            // The registry is read only once, because both success and failure store a value other
            // than -9. For example, a missing InetStp key makes OpenSubKey return null, so the
            // chained call throws and -1 is cached.
            bool notRead = iisVersion == -9;
            if (notRead)
            {
                try
                {
                    // 第一步
                    majorVersion = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\InetStp").GetValue("MajorVersion").ToString();
                    // 第二步
                    iisVersion = int.Parse(majorVersion);
                }
                catch
                {
                    iisVersion = -1;
                }
            }
            return iisVersion;
        }
        /// <summary>
        /// 是否有IIS
        /// </summary>
        public static bool HaveIIS
        {
            get
            {
                // Both -1 (read failed) and 0 count as no IIS.
                bool haveIIS = GetIISVersion() > 0;
                if (!haveIIS)
                {
                    return false;
                }
                else
                    return true;

            }
        }
        public static bool CheckIIS(Form fm)
        {
            int myIISVersion = GetIISVersion();
            // Only version 7 or higher passes. With 6 the old-version message is shown, and with
            // -1 or 0 the install message is shown; both return false.
            bool haveIntalIIS = myIISVersion > 6;
            if (haveIntalIIS)
            {
                return true;
            }
            bool notInstalled = myIISVersion <= 0;//0为没安装
            if (notInstalled)
            {
                MessageDialog.ShowOk("检查", "请先安装IIS服务器", fm);
            }
            bool isOldVersion = myIISVersion > 0 && myIISVersion < 7;

            if (isOldVersion)
            {
                MessageDialog.ShowOk("检查", "请安装IIS7.0以上服务器", fm);
            }
            return false;
        }
        /// <summary>
        /// 内存上限(MB)，取值200--2000
        /// </summary>
        private int ComputeMemoryLimit()
        {
            // The limit is computed once and cached; a value of zero or below means not yet
            // computed. Example: a result of 4000 from GetPhysicalMemoryMb gives 3200, clamped to
            // 2000; 100 gives 80, raised to 200.
            if (memoryThreshold <= 0)
            {
                memoryThreshold = (int)(GetPhysicalMemoryMb() * 0.8);
                memoryThreshold = memoryThreshold > 2000 ? 2000 : memoryThreshold;
                memoryThreshold = memoryThreshold < 200 ? 200 : memoryThreshold;
            }
            return memoryThreshold;
        }
        /// <summary>
        /// IIS服务器管理对象
        /// </summary>
        public ServerManager IisManager
        {
            get
            {
                // PrivateMemorySize64 is in bytes, and integer division turns it into whole MB.
                long memoryMb = Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024;
                // When usage is above the 200–2000 MB limit, ReSet disposes serverManager and
                // replaces it before it is returned.
                bool overLimit = memoryMb > ComputeMemoryLimit();
                if (overLimit)
                {
                    ReSet();
                }
                return serverManager;
            }
        }
        /// <summary>
        /// iis管理
        /// </summary>
        public static IISHelper Instance
        {
            get
            {
                if (_iisHelper == null)
                {
                    _iisHelper = new IISHelper();
                }
                // This fixed 800 MB check is separate from ComputeMemoryLimit. While memory stays
                // above it, every access to Instance resets the manager again.
                if (Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024 > 800L)
                {
                    _iisHelper.ReSet();
                }
                return _iisHelper;
            }
        }
        /// <summary>
        /// 状态变化的事件
        /// </summary>
        /// <param name="SiteName">网站名称</param>
        public void StateChange(string SiteName)
        {

            HandledEventArgs args = new HandledEventArgs();
            bool hasHandler;
            // The null check avoids invoking an event that has no subscribers.
            if (eventStateChage == null)
            {
                hasHandler = false;
            }
            else
            {
                hasHandler = true;
            }
            if (hasHandler)
            {
                eventStateChage(SiteName, args);
            }
        }




        #endregion

        #region 方法
        /// <summary>
        /// 获取当前的工作进程数
        /// </summary>
        public int WorkerProcesses
        {
            get
            {
                int result;
                // This reads the field directly rather than through IisManager, so no memory check
                // or reset happens here. If Close has run, the field is null.
                result = serverManager.WorkerProcesses.Count();
                return result;
            }
        }
        public void ReSet()
        {
            if (serverManager != null)
            {
                try
                {
                    serverManager.WorkerProcesses.Clear();
                    serverManager.Dispose();
                    GC.Collect();
                }
                catch
                {
                    serverManager = new ServerManager();
                }
            }
            serverManager = new ServerManager();
        }

        public void Close()
        {
            // The reference is dropped without calling Dispose, and serverManager stays null until
            // ReSet runs again.
            serverManager = null;
            GC.Collect();
        }
        /// <summary>
        /// 查询系统服务是否启动
        /// </summary>
        public static bool IsRunW3SVC()
        {
            // Any exception while building the controller or reading its status yields false, the
            // same as a stopped service.
            bool result;
            ServiceController sc;
            try
            {
                bool running;
                // 第一步
                sc = new ServiceController("W3SVC");
                // 第二步
                running = sc.Status == ServiceControllerStatus.Running;
                if (running)
                {
                    result = true;
                    return result;
                }
                result = false;
                return result;
            }
            catch
            {
            }
            result = false;
            return result;
        }
        /// <summary>
        /// 获取注册表值
        /// </summary>
        public static string GetRegValue(string parent, string name)
        {
            string regValue;
            RegistryKey registryKey;
            RegistryKey registrKEY;
            try
            {
                // 第二步
                registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                // The path is split on backslashes and empty segments are dropped, so "A\\B\\C"
                // gives ["A","B","C"]. The first segment is opened here and the rest in the loop.
                string[] strArr = parent.Split(new char[]
				{
					'\\'
				}, StringSplitOptions.RemoveEmptyEntries);
                registrKEY = registryKey.OpenSubKey(strArr[0], true);
                int i = 1;
                // The walk stops at the first missing segment; the null key left behind then makes
                // the result "".
                while (i < strArr.Length)
                {
                    bool isMissing = registrKEY == null;
                    if (isMissing)
                    {
                        break;
                    }
                    registrKEY = registrKEY.OpenSubKey(strArr[i], true);
                    i++;
                }
                bool isKeyMissing = registrKEY == null;
                if (isKeyMissing)
                {
                    regValue = "";
                }
                else
                {
                    // A missing value makes GetValue return null, so ToString throws and the catch
                    // returns "". An empty parent fails at strArr[0] and also returns "".
                    regValue = registrKEY.GetValue(name).ToString();
                }
            }
            catch
            {
                regValue = "";
            }
            return regValue;
        }

        /// <summary>
        /// Unlike GetRegValue, this has no try/catch, so registry errors such as access denied
        /// reach the caller.
        /// </summary>
        public static void SetRegValue(string parentName, string name, string tovalue)
        {
            RegistryKey registryKey = Registry.LocalMachine;
            registryKey = registryKey.OpenSubKey("SOFTWARE", true);
            string[] strArr = parentName.Split(new char[]
			{
				'\\'
			}, StringSplitOptions.RemoveEmptyEntries);
            // The path is walked segment by segment, and each segment that cannot be opened is
            // created under its parent.
            RegistryKey registrKEY = registryKey.OpenSubKey(strArr[0], true);
            bool isnotkey = registrKEY == null;
            if (isnotkey)
            {
                registrKEY = registryKey.CreateSubKey(strArr[0]);
            }
            for (int i = 1; i < strArr.Length; i++)
            {
                RegistryKey parentKey = registrKEY;
                registrKEY = parentKey.OpenSubKey(strArr[i], true);
                isnotkey = registrKEY == null;
                if (isnotkey)
                {
                    registrKEY = parentKey.CreateSubKey(strArr[i]);
                }
            }
            // CreateSubKey with the full path opens the key relative to SOFTWARE, creating it if
            // needed, and the value is stored as a string.
            RegistryKey regName = registryKey.CreateSubKey(parentName);
            regName.SetValue(name, tovalue);
        }

        /// <summary>
        /// Delegates to the overload that takes the site's name.
        /// </summary>
        public bool GetEnParent(Site ss)
        {
            return GetEnParent(ss.Name);

        }
        #endregion

    }
}
