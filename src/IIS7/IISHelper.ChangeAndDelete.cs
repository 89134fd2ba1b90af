/*
 * Edits an existing IIS site, checks whether a site exists, and deletes a site by picking a helper
 * according to the IIS version. ChangeSite_V7 works through the shared IisManager in a fixed
 * order: it changes name, bindings, pool, path and 32-bit flag, commits and calls ReSet only on a
 * rename, writes one config attribute, commits again, and then applies the redirect. Every failure
 * returns false with a message in the ref string Rt.
 */
using System;
using System.IO;
using Microsoft.Web.Administration;

namespace IIS7
{
    /// <summary>
    /// 关于IIS信息和操作的类
    /// </summary>
    public partial class IISHelper
    {
        /// <summary>
        /// 修改现有的站点
        /// </summary>
        public bool ChangeSite_V7(clsSite s, string OldName, ref string Rt)
        {
            // success starts true and is set false on each failure path; Rt carries the message.
            bool success = true;
            try
            {
                // The lookup must use OldName because the rename has not been applied yet; a
                // missing site returns false before anything is changed.
                var site = IisManager.Sites[OldName];
                if (site == null)
                {
                    Rt = GetResource(28960);
                    success = false;
                    return success;
                }

                if (OldName != s.Name)
                {
                    site.Name = s.Name;
                }

                var DomainList = s.DomainList();
                // All bindings are cleared and rebuilt from the domain list, so any binding not in
                // the list is dropped; an empty list still yields one default entry.
                site.Bindings.Clear();
                if (DomainList.Count < 1)  //如果没有域名，就把默认域名加入到列表中去
                {
                    DomainList.Add(GetResource(27224));
                }

                // 检查更新网站域名绑定
                for (int i = 0; i < DomainList.Count; i++)
                {
                    var domain = DomainList[i];
                    // The suffix depends on the colon count: "a.com" gives one part and gets one
                    // suffix, "a.com:8080" gives two parts and gets the other, and three or more
                    // parts are left as they are.
                    var parts = domain.Split(':');
                    if (parts.Length == 2)
                    {
                        domain += GetResource(3592);
                    }
                    if (parts.Length == 1)
                    {
                        domain += GetResource(28978);
                    }

                    var newBinding = site.Bindings.CreateElement();
                    newBinding.Protocol = GetResource(27150);
                    newBinding.BindingInformation = domain;
                    site.Bindings.Add(newBinding);
                }

                // 检查更新应用程序池
                var applicationPool = IisManager.ApplicationPools[OldName];
                // The pool is looked up by the old name and added under the new name only if
                // missing; it is then renamed and set as the site default, so the site and its
                // pool share s.Name.
                if (applicationPool == null)
                {
                    applicationPool = IisManager.ApplicationPools.Add(s.Name);
                }
                if (applicationPool != null)
                {
                    applicationPool.Name = s.Name;
                }
                if (site.ApplicationDefaults.ApplicationPoolName != s.Name)
                {
                    site.ApplicationDefaults.ApplicationPoolName = s.Name;
                }
                if (applicationPool != null)
                {
                    applicationPool.Enable32BitAppOnWin64 = s.IsEn32Bit();         // 检查是否 x32
                }

                // 储存目录的修改
                if (site.Applications[0].VirtualDirectories[0].PhysicalPath != s.PhyPath)
                {
                    // The directory is created only when the path changed and does not exist yet.
                    if (!Directory.Exists(s.PhyPath))
                    {
                        try
                        {
                            var basePath = Path.Combine(AppGlobals.AppPath, GetResource(27206));
                            // When PhyPath lacks that text, the current directory is moved to
                            // basePath, so a relative PhyPath is created beneath it.
                            if (!s.PhyPath.Contains(StringTable.StringLookup.GetText2(3592)))
                            {
                                if (!Directory.Exists(basePath))
                                {
                                    Directory.CreateDirectory(basePath);
                                }
                                Directory.SetCurrentDirectory(basePath);
                            }
                            Directory.CreateDirectory(s.PhyPath);
                            // Path.Combine returns PhyPath unchanged when it is rooted; any
                            // failure in this block is ignored and the path is still assigned
                            // below.
                            s.PhyPath = Path.Combine(basePath, s.PhyPath);
                        }
                        catch { }
                    }
                    site.Applications[0].VirtualDirectories[0].PhysicalPath = s.PhyPath;
                }

                try
                {
                    if (OldName != s.Name)
                    {
                        IisManager.CommitChanges();
                        // A committed manager is read-only, so the section below is written
                        // through a new one.
                        ReSet();
                    }
                }
                catch (Exception ex0)
                {
                    Rt = GetResource(19852) + OldName + GetResource(28990) + ex0.Message;
                    success = false;
                    return success;
                }

                // The section is read for the location s.Name, which after a committed rename is
                // the site's current name.
                var config = IisManager.GetApplicationHostConfiguration();
                var section = config.GetSection(GetResource(27068), s.Name);
                var enabledAttribute = section.GetAttribute(GetResource(27112));
                // Both values are compared as lowercase strings, so "True" and "true" match and
                // nothing is written.
                if (enabledAttribute.Value.ToString().ToLower() != s.AspParentPath.ToString().ToLower())
                {
                    enabledAttribute.Value = s.IsEnAsp();
                }

                try
                {
                    // Without a rename, this single commit persists every earlier change as well
                    // as the attribute.
                    IisManager.CommitChanges();

                    // Set301Redirect reports success with an empty string; any other text shows a
                    // dialog and returns false.
                    Rt = Set301Redirect(s);
                    if (Rt != "")
                    {
                        MessageDialog.ShowOk(GetResource(29000), StringTable.StringLookup.GetText2(29012) + Rt, null);
                        success = false;
                        return success;
                    }
                }
                catch (Exception ex1)
                {
                    Rt = GetResource(19852) + OldName + GetResource(28990) + ex1.Message;
                    success = false;
                    return success;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the earlier steps, such as the bindings, pool, path or
                // section access.
                Rt = GetResource(19852) + OldName + GetResource(28990) + ex.Message;
                success = false;
            }

            return success;
        }

        /// <summary>
        ///     判断指定站点是否已经存在
        /// </summary>
        /// <param name="siteName"></param>
        public bool IsSiteExisted(string siteName)
        {
            var result = false;
            // A separate ServerManager is used and disposed by using, so the check reads the
            // stored configuration rather than IisManager.
            using (var iisManager = new ServerManager())
            {
                if (iisManager.Sites[siteName] != null) result = true;
            }
            return result;
        }

        /// <summary>
        /// 删除一个指定名称的站点
        /// </summary>
        /// <param name="sitename"></param>
        /// <param name="Rt"></param>
        public bool DeleteSite(string sitename, ref string Rt)
        {
            // Versions below 7 go through TryRemoveSite and later ones through
            // TryRemoveSiteAndPool; both fill Rt, and their result is returned unchanged.
            var isIis6OrLower = GetIISVersion() < 7;
            bool result;

            if (isIis6OrLower)
            {
                result = TryRemoveSite(sitename, ref Rt);
            }
            else
            {
                result = TryRemoveSiteAndPool(sitename, ref Rt);
            }
            return result;
        }
    }
}
