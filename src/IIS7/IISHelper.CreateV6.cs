/*
 * Creates or updates a web site through DirectoryServices entries under a root entry whose path is
 * built from the site name. It first scans that root's children for a site matching by exact
 * comment name or by a binding equal to the domain, and picks the next free numeric id. It makes
 * sure the physical folder exists, then either creates a site and its child directory entry or
 * reopens the found site and replaces its bindings. Both paths then write the directory settings,
 * commit, and add the domain binding if missing. On failure a newly created site is removed again,
 * and errors are appended to Rt.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using System.IO;
using System.Text.RegularExpressions;


namespace IIS7
{

    public partial class IISHelper
    {


        #region "全功能创建iis6网站"
        /// <summary>
        /// 创建iis6网站（用于IIS6）
        /// </summary>
        /// <returns></returns>
        public bool CreateSite_V6(clsSite s, ref string Rt)
        {
            bool ret = false;//返回值
            DirectoryEntry site = null;
            DirectoryEntry root = null;
            // Ends one above the largest numeric entry name seen; children named 1 and 5 give 6,
            // and no children leave it at 1.
            int siteid = 1;//接收网站id
            int aspEnabled = 0;
            DirectoryEntry root_site = new DirectoryEntry(StringTable.StringLookup.GetText2(27948) + s.Name + StringTable.StringLookup.GetText2(27964));
            // Anchored and escaped, so only an exact name matches: "a.b" matches "a.b" but not
            // "axb".
            Regex reg = new Regex("^" + Regex.Escape(s.Name) + "$");
            string domain = s.Domain;
            string comment = "";

            //查找已存在的网站，并获取最大网站id
            IEnumerator entries = root_site.Children.GetEnumerator();
            try
            {
                while (entries.MoveNext())
                {
                    DirectoryEntry entry = (DirectoryEntry)entries.Current;
                    // Entries of another schema class are skipped, so they neither match nor raise
                    // siteid.
                    if (entry.SchemaClassName != GetResource(27980))
                        continue;
                    if (entry.Properties[GetResource(28008)].Value != null)
                    {
                        comment = entry.Properties[StringTable.StringLookup.GetText2(28008)].Value.ToString();
                        if (reg.Match(comment).Success)
                            site = entry;
                    }
                    PropertyValueCollection bindings = entry.Properties[GetResource(28038)];
                    // A binding match can replace a comment match, and later entries overwrite
                    // earlier ones, so the last matching entry wins.
                    if (bindings != null && bindings.Contains(domain))
                        site = entry;
                    // A non-numeric name throws here; the finally still disposes the enumerator
                    // and the exception leaves the method.
                    int entryId = int.Parse(entry.Name);
                    if (entryId >= siteid)
                        siteid = entryId + 1;
                }
            }
            finally
            {
                IDisposable disposable = entries as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            //如果网站目录不存在则创建之
            if (!Directory.Exists(s.PhyPath))
            {
                // Relative site folders are placed under this folder beside the executable.
                string basePath = Path.Combine(System.Windows.Forms.Application.StartupPath, GetResource(27206));
                // When PhyPath lacks the looked-up marker it is treated as relative, so the
                // current directory is moved to basePath before CreateDirectory resolves it.
                if (!s.PhyPath.Contains(StringTable.StringLookup.GetText2(3592)))
                {
                    if (!Directory.Exists(basePath))
                        Directory.CreateDirectory(basePath);
                    Directory.SetCurrentDirectory(basePath);
                }
                Directory.CreateDirectory(s.PhyPath);
                // Path.Combine returns a rooted second path unchanged, so an absolute PhyPath
                // stays as is and a relative one becomes rooted under basePath.
                s.PhyPath = Path.Combine(basePath, s.PhyPath);
            }

            if (s.IsEnAsp())
                aspEnabled = 1;

            // Saved before site is assigned below, so the rollback knows whether this call created
            // the site.
            bool isNew = site == null;
            if (isNew)
            {
                //创建网站
                site = (DirectoryEntry)root_site.Invoke(GetResource(28070), new object[] { GetResource(27980), siteid });
                // The new site receives the name, domain, ASP flag and a constant 1 through the
                // same invoked method, then one more call before the child entry is added.
                site.Invoke(GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28008), s.Name });
                site.Invoke(GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28038), domain });
                site.Invoke(StringTable.StringLookup.GetText2(13932), new object[] { GetResource(28086), aspEnabled });
                site.Invoke(GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28130), 1 });
                site.Invoke(GetResource(28164), new object[0]);
                //创建虚拟目录
                root = site.Children.Add(GetResource(28182), GetResource(28194));
            }
            else
            {
                try
                {
                    root = new DirectoryEntry(GetResource(28230) + site.Name + GetResource(28278));
                    if (site.Properties[GetResource(28038)].Value != null)
                    {
                        // Removing from the last index down keeps the remaining indices valid;
                        // afterwards only s.Domain remains.
                        for (int i = site.Properties[StringTable.StringLookup.GetText2(28038)].Count - 1; i >= 0; i--)
                        {
                            site.Properties[GetResource(28038)].RemoveAt(i);
                        }
                        site.Properties[GetResource(28038)].Add(s.Domain);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here is only appended to Rt. The method still goes on to the
                    // settings block, where a null root makes it fail.
                    Rt = Rt + GetResource(3598) + ex.Message;
                }
            }

            try
            {
                //设置相关目录权限
                root.Properties[GetResource(28292)].Value = 2;
                root.Properties[GetResource(2302)].Value = s.PhyPath;
                root.Properties[GetResource(28318)].Value = 513;
                root.Properties[StringTable.StringLookup.GetText2(28344)].Value = 1;
                root.Properties[StringTable.StringLookup.GetText2(28372)].Value = GetResource(28390) + site.Name + GetResource(28278);
                root.Properties[GetResource(28414)].Value = 5;
                root.Invoke(GetResource(28436), new object[] { 2, s.Name, true });
                root.Properties[GetResource(2302)].Value = s.PhyPath;
                root.Properties[GetResource(28460)].Value = s.Name;
                root.Properties[GetResource(28482)].Value = s.Name;
                root.Properties[GetResource(28086)].Value = aspEnabled;
                root.CommitChanges();

                string binding = s.Domain;
                // The check avoids a duplicate binding, since both paths above may already have
                // added the domain.
                if (!site.Properties[GetResource(28038)].Contains(binding))
                {
                    site.Properties[GetResource(28038)].Add(binding);
                }
                site.CommitChanges();
                ret = true;
            }
            catch (Exception ex)
            {
                // Rollback removes the site entry from the server root, only when it was created
                // here; a site that was found is left in place.
                if (isNew)
                    root_site.Children.Remove(site);
                Rt = Rt + GetResource(3598) + ex.Message;
                ret = false;
            }
            // True only when both commits succeeded; otherwise Rt holds the appended messages.
            return ret;
        }

        #endregion
    }
}
