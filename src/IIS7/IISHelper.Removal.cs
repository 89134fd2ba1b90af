/*
 * Removes IIS web sites and their application pools in two ways: through the shared IisManager and
 * a ServerManager, or through the DirectoryServices metabase entries. TryRemoveSiteAndPool stages
 * the pool and site removals, commits them, optionally deletes the site folder, and retries once
 * after ReSet if anything throws. TryRemoveSite uses its own short-lived ServerManager. For the
 * metabase route, DeleteWebSiteByName finds the site with GetWebSiteV6, deletes its pool with
 * DeleteAppPoolV6, and then removes the site entry.
 */
using Microsoft.Web.Administration;
using System;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;

using System.Linq;
using System.ServiceProcess;

namespace IIS7
{
    public partial class IISHelper
    {
        /// <summary>
        /// 删除IIS7网站及应用程序池
        /// </summary>
        private bool TryRemoveSiteAndPool(string strIISName, ref string strError)
        {
            // Each time starts at -1, meaning that stage was not reached. If CommitChanges throws,
            // beginTime holds a value and commitTime and endTime stay -1 in the retry log.
            Stopwatch watch;
            double beginTime;
            double commitTime;
            double endTime;
            string sitePath = null;
            bool result = false;

            watch = new Stopwatch();
            beginTime = -1;
            commitTime = -1;
            endTime = -1;
            watch.Start();

            try
            {
                Site currentWebSite = IisManager.Sites[strIISName];
                ApplicationPool objAppPool = IisManager.ApplicationPools[strIISName];
                // The path is read before the site is removed, so it is known for the folder
                // delete after the commit.
                sitePath = GetPath(strIISName);

                if (objAppPool != null)
                {
                    IisManager.ApplicationPools.Remove(objAppPool);
                }

                // Returning here skips CommitChanges, so nothing is saved and strError is left as
                // it was.
                if (currentWebSite == null)
                {
                    return false;
                }

                IisManager.Sites.Remove(currentWebSite);
                beginTime = watch.ElapsedMilliseconds;
                // Both staged removals are written in this one commit. Taking beginTime and
                // commitTime on either side of it records how long the commit took.
                IisManager.CommitChanges();
                commitTime = watch.ElapsedMilliseconds;

                // The configuration is already committed at this point, so a folder that cannot be
                // deleted is only logged and the method still returns true.
                try
                {
                    // The folder is deleted only when the DelDirectory setting is on. The
                    // recursive delete also removes every file and subfolder.
                    if (WebSetting.Instance.DelDirectory && Directory.Exists(sitePath))
                    {
                        Directory.Delete(sitePath, true);
                    }
                }
                catch (Exception e)
                {
                    AppGlobals.AppendAppLog(string.Concat(new string[]
                    {
                        GetResource(29034), strIISName,
                        GetResource(29048), sitePath,
                        GetResource(29064), e.Message
                    }), true);
                }

                endTime = watch.ElapsedMilliseconds;
                result = true;
            }
            catch (Exception ex)
            {
                // This message remains if the retry finds no site and returns false.
                strError = strIISName + GetResource(3592) + ex.Message;

                try
                {
                    // Waits a second before the single retry. The lookups run again on a new
                    // manager, because the first attempt may have left its removals pending.
                    AppGlobals.DealyTime(1000L);
                    ReSet();

                    Site currentWebSite = IisManager.Sites[strIISName];
                    if (currentWebSite == null)
                    {
                        return false;
                    }

                    // On the retry, the site is removed before the pool and its path is read
                    // afterwards. All of these are still pending until the commit below.
                    IisManager.Sites.Remove(currentWebSite);
                    string retrySitePath = GetPath(strIISName);
                    ApplicationPool objAppPool = IisManager.ApplicationPools[strIISName];
                    if (objAppPool != null)
                    {
                        IisManager.ApplicationPools.Remove(objAppPool);
                    }
                    IisManager.CommitChanges();

                    try
                    {
                        if (WebSetting.Instance.DelDirectory && Directory.Exists(retrySitePath))
                        {
                            Directory.Delete(retrySitePath, true);
                        }
                        // strError is cleared only when the folder step completes. If
                        // Directory.Delete throws, the empty catch keeps the first message even
                        // though result becomes true.
                        strError = "";
                    }
                    catch
                    {
                    }

                    // Only the retry path writes the first attempt's three times, joined by the
                    // same resource separator.
                    TimingLog.Add(beginTime + GetResource(13678) + commitTime + GetResource(13678) + endTime);
                    result = true;
                }
                catch (Exception retryEx)
                {
                    strError = strIISName + GetResource(3592) + retryEx.Message;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses its own disposed ServerManager rather than IisManager. A missing site still commits
        /// and returns true; false comes only from an exception, with its message in strError.
        /// </summary>
        private bool TryRemoveSite(string siteName, ref string strError)
        {
            try
            {
                using (ServerManager manager = new ServerManager())
                {
                    Site currentWebSite = manager.Sites[siteName];
                    if (currentWebSite != null)
                    {
                        manager.Sites.Remove(currentWebSite);
                    }
                    manager.CommitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Scans the children of the metabase root and skips entries of another schema class. It
        /// returns the first entry whose comment or binding matches.
        /// </summary>
        public DirectoryEntry GetWebSiteV6(string webSiteName, string IP, string Port, string domain)
        {
            DirectoryEntry root = new DirectoryEntry(GetResource(29076));
            // The name is matched as plain text against the whole comment.
            Regex regex = new Regex("^" + Regex.Escape(webSiteName) + "$");
            string IpPort = string.Format(GetResource(29122), IP, Port, domain);
            string comment = "";

            foreach (DirectoryEntry current in root.Children)
            {
                if (current.SchemaClassName != GetResource(27980))
                {
                    continue;
                }

                // When an entry has no comment, only its bindings are checked.
                if (current.Properties[GetResource(28008)].Value != null)
                {
                    comment = current.Properties[GetResource(28008)].Value.ToString();
                    if (regex.Match(comment).Success)
                    {
                        return current;
                    }
                }

                PropertyValueCollection bindings = current.Properties[GetResource(28038)];
                // The formatted IP, port and domain string must equal one binding entry exactly.
                if (bindings != null && bindings.Contains(IpPort))
                {
                    return current;
                }
            }

            return null;
        }

        public void DeleteWebSiteByName(string webSiteName)
        {
            // The lookup is by name only, so the binding string is built from three empty values.
            DirectoryEntry defaultWebSite = GetWebSiteV6(webSiteName, "", "", "");
            if (defaultWebSite != null)
            {
                object AppPoolObj = defaultWebSite.Properties[StringTable.StringLookup.GetText2(28460)].Value;
                // When the pool property is missing or equals the resource value, the site's
                // comment is used as the pool name.
                if (AppPoolObj != null && GetResource(29148) != AppPoolObj.ToString())
                {
                    DeleteAppPoolV6(AppPoolObj.ToString());
                }
                else
                {
                    DeleteAppPoolV6(defaultWebSite.Properties[GetResource(28008)].Value.ToString());
                }

                // The site is removed from a fresh root entry, and the change is saved by its
                // CommitChanges.
                DirectoryEntry w3SVC = new DirectoryEntry(StringTable.StringLookup.GetText2(29076));
                w3SVC.Children.Remove(defaultWebSite);
                w3SVC.CommitChanges();
            }
        }

        /// <summary>
        /// Pools are matched by exact Name. The first match that deletes ends the search; a failed
        /// DeleteTree is ignored and the scan goes on, and with no match nothing happens.
        /// </summary>
        public void DeleteAppPoolV6(string AppPoolId)
        {
            DirectoryEntry directoryEntry = new DirectoryEntry(GetResource(29180));
            foreach (DirectoryEntry current in directoryEntry.Children)
            {
                if (current.Name == AppPoolId)
                {
                    try
                    {
                        current.DeleteTree();
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
