/*
 * Reads and changes IIS configuration through Microsoft.Web.Administration: it rewrites host names
 * on http bindings, creates, deletes and checks application pools, lists site names and checks TCP
 * listeners on a port. It also picks a version-specific site creation routine based on the IIS
 * version. Each method opens its own short-lived ServerManager and disposes it before returning,
 * and those that change settings commit through it first. No state is kept between calls. Error
 * handling differs: CreateAppPool, GetSitesString and CreateSite catch failures, while the others
 * let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using ListBox = System.Windows.Forms.ListBox;
namespace IIS7
{
    /// <summary>
    /// IIS7创建类
    /// </summary>
    public partial class IISHelper
    {
        #region 域名
        /// <summary>
        /// 指定绑定域名
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="NewDomin"></param>
        /// <returns></returns>
        public bool SetDomain(string siteName, string NewDomin)
        {
            // Always returned as true: every path that completes sets or keeps true, and any
            // exception from the lookup, the binding loop or the commit propagates to the caller
            // instead of yielding false.
            bool blResult = true;

            // Changes are only made when the reported IIS version is above 6; otherwise the method
            // returns true without touching any binding.
            if (GetIISVersion() > 6)
            {
                using (Microsoft.Web.Administration.ServerManager iisManager = new Microsoft.Web.Administration.ServerManager())
                {
                    try
                    {
                        // The site is looked up by exact name through the Sites indexer.
                        Microsoft.Web.Administration.Site existingSite = iisManager.Sites[siteName] as Microsoft.Web.Administration.Site;
                        foreach (Microsoft.Web.Administration.Binding binding in existingSite.Bindings)
                        {
                            // Only http bindings are rewritten, so https and other protocols keep
                            // their host names.
                            bool blHttp = binding.Protocol == "http";
                            if (blHttp)
                            {
                                string[] arrInfo = binding.BindingInformation.Split(':');
                                // The host name is replaced only when the binding splits into
                                // exactly three parts; an IPv6 binding such as "[::1]:80:host"
                                // splits into more parts and is written back unchanged.
                                bool blbindFormat = arrInfo.Length == 3;
                                if (blbindFormat && arrInfo[2] != null)
                                {
                                    // Only the last part, the host name, is replaced with the
                                    // new value; the IP address and port stay as they were. For
                                    // example, "*:80:old.com" becomes "*:80:NewDomin".
                                    arrInfo[2] = NewDomin;
                                }
                                // Every http binding is rejoined and reassigned, including those
                                // left unedited, which sets the same text again.
                                binding.BindingInformation = string.Join(":", arrInfo);
                            }
                        }
                        // One commit after the loop saves all edited bindings together.
                        iisManager.CommitChanges();
                    }
                    finally
                    {
                        // This disposes the manager inside the using block, also when the lookup,
                        // the binding loop or the commit throws.
                        iisManager?.Dispose();
                    }
                    blResult = true;
                }
            }
            return blResult;
        }
        #endregion


        #region 应用程序池相关

        /// <summary>
        /// 创建应用程序池
        /// </summary>
        /// <param name="poolName">应用程序池名称</param>
        /// <param name="enable32BitOn64"></param>
        /// <param name="runtimeVersion"></param>
        /// <param name="autoStart"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool CreateAppPool(string poolName, bool enable32BitOn64 = true, string runtimeVersion = "v4.0", bool autoStart = true
                                  , Microsoft.Web.Administration.ManagedPipelineMode mode = Microsoft.Web.Administration.ManagedPipelineMode.Classic
            )
        {
            bool blOk = true;
            try
            {

                using (Microsoft.Web.Administration.ServerManager iis = new Microsoft.Web.Administration.ServerManager())
                {
                    // An existing pool with the same name is neither replaced nor updated; the
                    // method reports false instead.
                    bool blIsExist = iis.ApplicationPools[poolName] != null;
                    if (blIsExist)
                    {
                        blOk = false;
                    }
                    else
                    {
                        // The new pool is only saved when CommitChanges runs, so the settings are
                        // applied to it first. With the defaults it gets runtime v4.0, 32-bit apps
                        // enabled, auto start and the Classic pipeline.
                        Microsoft.Web.Administration.ApplicationPool appPool = iis.ApplicationPools.Add(poolName);
                        appPool.ManagedRuntimeVersion = runtimeVersion;
                        appPool.Enable32BitAppOnWin64 = enable32BitOn64;
                        appPool.ManagedPipelineMode = mode;
                        appPool.AutoStart = autoStart;
                        iis.CommitChanges();
                        blOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed commit, is reported only as false, without a
                // message.
                blOk = false;
            }
            return blOk;
        }
        /// <summary>
        /// 根据应用程序池的名称删除应用程序池
        /// </summary>
        /// <param name="poolName">应用程序池的名称</param>
        /// <returns>删除指定名称的应用程序池是否成功</returns>
        public bool DeleteAppPool(string poolName)
        {
            bool blIsSuccess = false;

            using (Microsoft.Web.Administration.ServerManager iis = new Microsoft.Web.Administration.ServerManager())
            {
                // The indexer lookup gives null when no pool has this name.
                Microsoft.Web.Administration.ApplicationPool appPool = iis.ApplicationPools[poolName];
                if (appPool != null)
                {
                    iis.ApplicationPools.Remove(appPool);
                }
                // The commit runs even when nothing was removed, so deleting a pool that does not
                // exist still returns true. Exceptions from the lookup or the commit reach the
                // caller.
                iis.CommitChanges();
                blIsSuccess = true;
            }
            return blIsSuccess;
        }
        /// <summary>
        /// 检查应用程序池是否已经存在
        /// </summary>
        /// <param name="poolName">应用程序池的名称</param>
        /// <returns>应用程序池是否存在</returns>
        public bool IsAppPoolExisted(string poolName)
        {
            bool IsExisted = false;

            using (Microsoft.Web.Administration.ServerManager iis = new Microsoft.Web.Administration.ServerManager())
            {
                // Existence is decided only by the name lookup; the pool's state, such as started
                // or stopped, is not checked.
                Microsoft.Web.Administration.ApplicationPool appPool = iis.ApplicationPools[poolName];
                if (appPool != null)
                {
                    IsExisted = true;
                }
            }

            return IsExisted;
        }
        #endregion
        #region 端口

        /// <summary>
        /// 检测系统端口是否已经被使用(IPV4 And IPV6)
        /// </summary>
        /// <param name="port">端口号</param>
        /// <returns></returns>
        public bool IsPortUsing(int port)
        {
            bool isuse = false;
            System.Net.NetworkInformation.IPGlobalProperties iproperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            System.Net.IPEndPoint[] listeners = iproperties.GetActiveTcpListeners();
            for (int i = 0; i < listeners.Length; i++)
            {
                if (listeners[i].Port == port)
                {
                    isuse = true;
                    break;
                }
            }
            return isuse;
        }

        #endregion
        #region 站点

        /// <summary>
        /// 获取站点字符串列表
        /// </summary>
        /// <returns>站点字符串列表</returns>
        public System.Collections.Generic.List<string> GetSitesString()
        {
            System.Collections.Generic.List<string> sites = new System.Collections.Generic.List<string>();

            try
            {

                // Names are added in the order the server manager enumerates sites. If an error
                // occurs partway, the names gathered so far are returned; if it occurs at once,
                // the list is empty.
                using (Microsoft.Web.Administration.ServerManager iisManager = new Microsoft.Web.Administration.ServerManager())
                    foreach (Microsoft.Web.Administration.Site site in iisManager.Sites)
                        sites.Add(site.Name);
            }
            catch
            {
                // ignored
            }
            return sites;
        }


        /// <summary>
        /// 创建站点
        /// </summary>
        /// <param name="s"></param>
        /// <param name="Rt"></param>
        /// <param name="Run"></param>
        /// <returns></returns>
        public bool CreateSite(clsSite s, ref string Rt, bool Run = false)
        {
            bool blResult = false;
            try
            {
                int vs = GetIISVersion();
                // A negative version is treated as unsupported, so Rt receives an explanatory
                // message and no creation routine runs.
                if (vs < 0) { Rt = "从VISTA 系统起支持！"; return false; }
                // Versions 0 to 6 go to the V6 routine and 7 and above go to the V7 routine, which
                // both report details through Rt.
                if (vs < 7)
                    blResult = CreateSite_V6(s, ref Rt);
                else
                    blResult = CreateSite_V7(s, ref Rt);
            }
            catch (Exception ex)
            {
                // Any exception from the version check or either routine ends up as its message in
                // Rt with a false result.
                Rt = ex.Message;
                blResult = false;
            }
            return blResult;
        }


        #endregion

    }

}
