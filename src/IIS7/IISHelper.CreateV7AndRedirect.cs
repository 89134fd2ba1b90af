/*
 * Creates an IIS site through Microsoft.Web.Administration and reads back the HTTP redirect stored
 * in a site folder's web.config. CreateSite_V7 resolves the physical path and refuses a name
 * already in use. It then adds the site with its bindings and a same-named application pool and
 * commits. After that it reopens configuration through ReSet, sets the default-document flag,
 * calls Set301Redirect and commits again. Failures come back as return values, with the message in
 * Rt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Web.Administration;

namespace IIS7
{
    public partial class IISHelper
    {
        /// <summary>
        /// 创建网站（简易版）
        /// </summary>
        public bool CreateSite_V7(clsSite s, ref string Rt)
        {
            try
            {
                string redirectURL = "";
                //是否为相对目录
                bool isMissingOrRelative = !Directory.Exists(s.PhyPath) || !s.PhyPath.Contains(@":\");
                //映射目录
                if (isMissingOrRelative)
                {
                    // Missing or relative paths are placed under the Web folder of
                    // EntLink.SiteRootFolder. An absolute path that does not exist yet stays
                    // unchanged by the Path.Combine below, because a rooted second argument is
                    // returned as is: combining with D:\sites\a gives D:\sites\a.
                    string str_QMML = Path.Combine(EntLink.SiteRootFolder, @"Web");
                    if (!s.PhyPath.Contains(@":\"))
                    {
                        //如果目录不存在
                        if (!Directory.Exists(str_QMML))
                        {
                            Directory.CreateDirectory(str_QMML);
                        }
                        // The working directory must point at the Web folder before the
                        // CreateDirectory call below, so a relative path such as shop becomes
                        // Web\shop. This changes the working directory for the whole process.
                        Directory.SetCurrentDirectory(str_QMML);
                    }
                    if (WebSetting.Instance.CreatDir)
                    {
                        //创建物理目录
                        Directory.CreateDirectory(s.PhyPath);
                    }
                    s.PhyPath = Path.Combine(str_QMML, s.PhyPath);//组成完成目录
                }
                SiteCollection sites = IisManager.Sites;/*IIS网站列表*/
                //已存在网站
                if (sites[s.Name] != null)
                {
                    // A name already registered stops the method before IIS is changed.
                    Rt = StringTable.StringLookup.GetText2(14962) + s.Name + StringTable.StringLookup.GetText2(27252);
                    return false;
                }
                //================================{IIS startspace}================================//
                try
                {
                    //添加域名列表
                    List<string> mSiteHostList = s.DomainList();
                    bool noHosts = (mSiteHostList.Count == 0);
                    if (noHosts)
                    {
                        // sites.Add needs one binding, so an empty domain list gets a placeholder
                        // entry.
                        mSiteHostList.Add(@"default.site.example");
                    }

                    // The first entry is the initial binding. The loop adds entries from index 1
                    // on as extra http bindings, each used verbatim as binding information, so
                    // three entries give i = 1 and 2.
                    var pSite = (sites.Add(s.Name, @"http", mSiteHostList[0], s.PhyPath));
                    int i = 1;
                    while (i < mSiteHostList.Count)
                    {
                        string bindingInfomation = mSiteHostList[i];/*hostname*/
                        //添加新的绑定
                        var binding = (pSite.Bindings.CreateElement());
                        binding.Protocol = (@"http");
                        binding.BindingInformation = (bindingInfomation);//创建IP或配置端口
                        pSite.Bindings.Add(binding);
                        i++;
                    }

                    // 应用程序池
                    ApplicationPoolCollection pools = IisManager.ApplicationPools;//获取应用程序池
                    // An existing pool with the site's name is reused, and only its 32-bit flag is
                    // overwritten.
                    ApplicationPool pool = (pools[pSite.Name]);
                    if (pool == null)
                    {
                        pool = (pools.Add(pSite.Name));
                    }
                    pool.Enable32BitAppOnWin64 = s.IsEn32Bit();//启用32位应用
                    pSite.ApplicationDefaults.ApplicationPoolName = s.Name;
                    //生成实时更改
                    IisManager.CommitChanges();
                    // A committed manager is read-only, so the section below is written through a
                    // new one.
                    ReSet();
                    Configuration siteConfig = IisManager.GetApplicationHostConfiguration();
                    // The section is read at the location path equal to the site name, so the
                    // enabled flag applies to that site only.
                    ConfigurationSection defaultDocSection = siteConfig.GetSection(@"system.webServer/defaultDocument", s.Name);
                    //处理启用状态
                    ConfigurationAttribute enabledAttribute = defaultDocSection.GetAttribute(@"enabled");
                    enabledAttribute.Value = s.IsEnAsp();
                    redirectURL = Set301Redirect(s);
                    IisManager.CommitChanges();

                    // Both commits have already run, so a non-empty result makes the method return
                    // false while the site and pool exist in IIS.
                    if (redirectURL != "")
                    {
                        Rt = s.Name + @":" + redirectURL;
                        return false;
                    }
                    //==================================================================
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors inside the IIS block return the exception text alone; only the outer
                    // handler prefixes the site name.
                    Rt = (ex.ToString());
                    return false;
                }
            }
            catch (Exception ex2)
            {
                Rt = (s.Name + @":" + ex2.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns "" when the file is missing, cannot be parsed, has no httpRedirect element, has
        /// it set to enabled="false", or has no target attribute; otherwise it returns the target
        /// that Set301Redirect wrote.
        /// </summary>
        public string Get301Redirect(string StPhypath)
        {
            string redirectTarget = (@"");
            try
            {
                string configPath = StPhypath + @"\web.config";
                // One lookup text is replaced by another across the whole path, so the folder part
                // can change as well as the file name.
                configPath = configPath.Replace(StringTable.StringLookup.GetText2(472), StringTable.StringLookup.GetText2(454));
                XmlDocument doc = new XmlDocument();
                if (System.IO.File.Exists(configPath))
                {
                    // A missing file skips this block and returns the initial empty string; a read
                    // or parse failure lands in the catch.
                    doc.LoadXml(File.ReadAllText(configPath));
                    XmlNode redirectNode;
                    redirectNode = doc.SelectSingleNode(@"/configuration/system.webServer/httpRedirect");
                    bool noRedirectNode = (redirectNode == null);
                    if (noRedirectNode)
                    {
                        redirectTarget = (@"");
                    }
                    else
                    {
                        bool hasEnabled = redirectNode.Attributes["enabled"] != null;
                        string enabledValue = null;
                        if (hasEnabled)
                        {
                            XmlAttribute enabledAttr = redirectNode.Attributes[@"enabled"];
                            // Lower-casing makes "False" and "FALSE" match as well.
                            enabledValue = ((enabledAttr != null) ? enabledAttr.Value.ToLower() : null);
                        }
                        // Only a value equal to false after lower-casing disables the redirect; a
                        // missing attribute or values like 0 or no still let the target be read.
                        if (enabledValue == @"false")
                        {
                            redirectTarget = (@"");
                        }
                        else
                        {
                            // The target attribute's name comes from a resource lookup, not a
                            // literal.
                            bool noTarget = (redirectNode.Attributes[GetResource(27426)] == null);
                            if (noTarget) //是否为空
                            {
                                redirectTarget = (@"");
                            }
                            else
                            {
                                redirectTarget = (redirectNode.Attributes[GetResource(27426)].Value);
                            }
                        }
                    }
                }
            }
            catch { return @""; }
            return redirectTarget;
        }
    }
}
