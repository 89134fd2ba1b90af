using System;
using System.DirectoryServices;
using System.ServiceProcess;
using Microsoft.Web.Administration;
using System.Windows.Forms;

namespace IIS7
{
    /// <summary>
    /// IIS7部署程序的原理：采用Microsoft.Web.Administration.dll及其封装的类库，实现对IIS的操作
    /// Microsoft.Web.Administration.dll 微软开发的类库，专门用来对IIS进行管理。
    /// 及IIS7.0的API
    /// </summary>
    public partial class IISHelper
    {
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        /// <summary>
        /// 停止与启动指定的网站
        /// </summary>
        /// <param name="siteName">网站名称</param>
        /// <param name="Run">停止为false,启动为true</param>
        /// <returns>成功为true失败为false</returns>
        public bool RunStop(string siteName, bool Run, ref string Rt)
        {
            // Windows reports major version 5 for XP and Server 2003, so those take the IIS6
            // branch; Vista, Windows 7 and later report 6 or higher and use the Site API.
            if (System.Environment.OSVersion.Version.Major < 6)
                return RunStop_V6(siteName, Run, ref Rt);
            else
                return RunStop_V7(siteName, Run, ref Rt);
        }

        //IIS6的启动停止方法
        private bool RunStop_V6(string siteName, bool Run, ref string Rt)
        {
            return false;
        }

        /// <summary>
        /// win7启动或禁用网站
        /// </summary>
        /// <param name="siteName">网站名</param>
        /// <param name="Run">true:启动，false:禁用</param>
        /// <param name="Rt">执行结果</param>
        /// <returns>执行结果:true/false</returns>
        private bool RunStop_V7(string siteName, bool Run, ref string Rt)
        {
            bool result = false;

            try
            {
                // A null site leaves result false and Rt unchanged, so callers see false with no
                // message; Rt is written only when an exception is caught.
                Site site = GetSite(siteName);
                if (Run)
                {
                    if (site != null)
                    {
                        site.Start();
                        result = true;
                    }

                }
                else
                {
                    if (site != null)
                    {
                        site.Stop();
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message depends on the requested action: a failed start points at the site
                // settings, while a failed stop suggests the site or its pool is missing and
                // advises turning off this site's service.
                if (Run)
                    Rt = string.Format("启动网站[{0}]失败:{1}，请检查IIS中的网站设置。", siteName, ex.Message);
                else
                    Rt = string.Format("网站/应用程序池[{0}]在IIS不存在,或IIS版本过低无法支持自动控制，请更改网站设置,取消启用本网站服务。详见“使用帮助”-》“配置” Error:{1}", siteName, ex.Message);
            }

            return result;
        }

        #region 判断IIS7是否存在
        /// <summary>
        /// 判断IIS7是否存在
        /// </summary>
        /// <returns>存在为true,不存在为flase</returns>
        public bool IsIISExist()
        {
            return ExistService("W3SVC");
        }

        /// <summary>
        /// 判断服务是否存在
        /// </summary>
        public bool ExistService(string serviceName)
        {
            // Services are matched by exact, case-sensitive string equality on ServiceName; the
            // first match returns true, and an empty service list gives false.
            ServiceController[] services = ServiceController.GetServices();

            //遍历所有服务
            for (int i = 0; i < services.Length; i++)
            {
                ServiceController sc = services[i];

                if (sc.ServiceName == serviceName) //如果找到服务
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region 判断IIS是否运行
        /// <summary>
        /// 判断IIS是否运行
        /// </summary>
        /// <returns>运行为true,否则为false</returns>
        public bool IsIISRunning()
        {
            ServiceController[] services = ServiceController.GetServices();

            //遍历所有服务
            for (int i = 0; i < services.Length; i++)
            {
                ServiceController sc = services[i];
                // A W3SVC entry that is stopped or paused does not return; the loop goes on and
                // ends with false.
                if (sc.ServiceName == "W3SVC") //如果找到服务W3SVC
                {
                    if (sc.Status == ServiceControllerStatus.Running)//如果运行
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region 获取站点应用程序的VDir属性值
        public string GetVDirPropertyName()
        {
            string result = "";
            // Reads the metabase root virtual directory of site number 1 only, whatever ServerName
            // holds.
            DirectoryEntry dEntry = new DirectoryEntry("IIS://Localhost/W3SVC/1/ROOT");
            foreach (PropertyValueCollection pValue in dEntry.Properties)
            {
                // Each property becomes one "name=value" line ending in CRLF, so the result is a
                // plain-text dump with one property per line.
                result += pValue.PropertyName + "=" + pValue.Value.ToString() + "\r\n";
            }

            return result;
        }
        #endregion

        #region 创建站点应用程序
        private DirectoryEntry CreateVirtualDirectory(string siteName, string SitePort, string truepath)
        {
            try
            {
                // Creates the site node under the ADSI metabase root. Its key is the site number,
                // one past the highest number already there; siteName is its ServerComment.
                DirectoryEntry rootEntry = new DirectoryEntry("IIS://localhost/W3SVC");
                int siteNumber = 1;
                // Tracing with existing sites named "3" then "1": siteNumber goes 1 → 4, and "1"
                // is not ≥ 4, so it stays 4; in the other order it goes 1 → 2 → 4, so child order
                // does not matter. Nodes of other schema classes or with non-numeric names are
                // skipped.
                foreach (DirectoryEntry entry in rootEntry.Children)
                    if (entry.SchemaClassName == "IIsWebServer" && int.TryParse(entry.Name, out int number) && number >= siteNumber)
                        siteNumber = number + 1;
                DirectoryEntry siteEntry = rootEntry.Children.Add(siteNumber.ToString(), "IIsWebServer");
                PropertyValueCollection tempEntry;

                tempEntry = siteEntry.Properties["ServerComment"];
                tempEntry.Value = siteName;
                tempEntry = siteEntry.Properties["ServerBindings"];
                // Produces ":port:" (for example ":8080:"), that is, an empty IP part and an empty
                // host-header part around the port.
                tempEntry.Value = string.Format("{0}:{1}:{2}", "", SitePort, "");
                tempEntry = siteEntry.Properties["ServerAutoStart"];
                tempEntry.Value = true;

                // The child key "root" makes this the site's home virtual directory, whose Path is
                // the folder the site serves.
                DirectoryEntry newVDir = siteEntry.Children.Add("root", "IIsWebVirtualDir");

                tempEntry = newVDir.Properties["Path"];
                tempEntry.Value = truepath;

                #region
                // Each access flag is written as the first value of its property: read on, execute
                // and write off, default documents on, directory listing off.
                tempEntry = newVDir.Properties["AccessRead"];
                tempEntry[0] = true;
                tempEntry = newVDir.Properties["AccessExecute"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["AccessWrite"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["EnableDefaultDoc"];
                tempEntry[0] = true;
                tempEntry = newVDir.Properties["EnableDirBrowsing"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["DefaultDoc"];
                // The comma-separated list names the default documents, index.html then home.html.
                tempEntry[0] = "index.html,home.html";
                #endregion

                // The parent site node is committed before its child virtual directory, which
                // can only be written under an existing node; both writes are needed.
                siteEntry.CommitChanges();
                newVDir.CommitChanges();

                return newVDir;
            }
            catch (Exception e)
            {
                // On any failure the user sees a dialog and null is returned, so a caller must
                // check for null before passing the result on as a parent node.
                MessageDialog.ShowOk("错误", "创建虚拟主机失败" + e.Message.ToString(), null);
                return null;
            }

        }
        #endregion

        #region 创建虚拟应用程序
        private bool CreateVirtualApplication(string appName, string apppath, DirectoryEntry siteEntry)
        {
            try
            {
                // The application node is added under the given entry, so passing the root
                // directory from CreateVirtualDirectory places the application at /appName in that
                // site.
                DirectoryEntry newVDir = siteEntry.Children.Add(appName, "IIsWebVirtualDir");
                PropertyValueCollection tempEntry;

                // Calling the ADSI AppCreate method marks the new directory as an application; the
                // true argument is the in-process flag.
                newVDir.Invoke("AppCreate", true);

                tempEntry = newVDir.Properties["Path"];
                tempEntry.Value = apppath;

                // AppFriendlyName reuses appName, so the IIS display name matches the URL segment.
                tempEntry = newVDir.Properties["AppFriendlyName"];
                tempEntry[0] = appName;
                tempEntry = newVDir.Properties["AccessRead"];
                tempEntry[0] = true;
                tempEntry = newVDir.Properties["AccessExecute"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["AccessWrite"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["EnableDefaultDoc"];
                tempEntry[0] = true;
                tempEntry = newVDir.Properties["EnableDirBrowsing"];
                tempEntry[0] = false;
                tempEntry = newVDir.Properties["DefaultDoc"];
                tempEntry[0] = "index.html,home.html";

                // The child is committed first here because the parent entry passed in is expected
                // to exist already; its commit afterwards saves any pending changes on it.
                newVDir.CommitChanges();
                siteEntry.CommitChanges();
                return true;
            }
            catch (Exception e)
            {
                // Errors are reported with the application name and turned into a false result
                // rather than thrown.
                MessageDialog.ShowOk("错误", "创建应用程序失败：" + e.Message.ToString() + "\r\n名称：" + appName + "。", null);
                return false;
            }

        }
        #endregion
    }
}
