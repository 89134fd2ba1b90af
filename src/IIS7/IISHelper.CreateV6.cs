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
            // Site ids start at 1. The loop raises this to one above the largest numeric child
            // name, so children named 1 and 3 give 4.
            int siteid = 1;//接收网站id
            int aspEnabled = 0;
            DirectoryEntry root_site = new DirectoryEntry((string)ConcatThreeStrings(StringTable.StringLookup.GetText2(27948), GetSiteInfoName(s), StringTable.StringLookup.GetText2(27964)));
            Regex reg = new Regex("^" + Regex.Escape((string)GetSiteInfoName(s)) + "$");
            string domain = (string)GetSiteDomain(s);
            string comment = "";

            //查找已存在的网站，并获取最大网站id
            IEnumerator entries = (IEnumerator)GetEntryEnumerator(GetChildEntries(root_site));
            // The enumerator is disposed in the finally block even if reading an entry throws part
            // way through.
            try
            {
                while (MoveNextItem(entries))
                {
                    DirectoryEntry entry = (DirectoryEntry)entries.Current;
                    // Only children of the site schema class are considered. Other child entries
                    // are skipped before their id is read.
                    if (!IsSameString(entry.SchemaClassName, GetResource(27980)))
                        continue;
                    if (((PropertyValueCollection)GetPropertyByName(GetProperties(entry), GetResource(28008))).Value != null)
                    {
                        comment = GetPropertyValue(((PropertyCollection)GetProperties(entry))[StringTable.StringLookup.GetText2(28008)]).ToString();
                        // A later match replaces an earlier one, and the binding check below runs
                        // after this one, so a binding hit on the same entry wins.
                        if (((Match)MatchPattern(reg, comment)).Success)
                            site = entry;
                    }
                    PropertyValueCollection bindings = (PropertyValueCollection)GetPropertyByName(GetProperties(entry), GetResource(28038));
                    if (bindings != null && bindings.Contains(domain))
                        site = entry;
                    // Every site entry counts toward the next free id, whether or not it matched.
                    int cat = ParseInt(GetEntryName(entry));
                    if (cat >= siteid)
                        siteid = cat + 1;
                }
            }
            finally
            {
                IDisposable disposable = entries as IDisposable;
                if (disposable != null)
                    DisposeObject(disposable);
            }

            //如果网站目录不存在则创建之
            if (!Directory.Exists(s.PhyPath))
            {
                string basePath = (string)CombinePaths(GetAppPath(), GetResource(27206));
                // A path without the marker text is treated as relative. The current directory is
                // moved to the base folder so the following create call places it there.
                if (!((string)GetSitePhysicalPath(s)).Contains(StringTable.StringLookup.GetText2(3592)))
                {
                    if (!DirectoryExists(basePath))
                        Directory.CreateDirectory(basePath);
                    SetCurrentDirectoryPath(basePath);
                }
                CreateDirectoryPath(s.PhyPath);
                // Path.Combine returns the second path unchanged when it is already rooted, so
                // absolute paths survive this step.
                SetSitePhysicalPath(s, Path.Combine(basePath, (string)GetSitePhysicalPath(s)));
            }

            // The metabase takes this flag as the integer 0 or 1, not as a bool.
            if (IsAspEnabled(s))
                aspEnabled = 1;

            bool isNew = site == null;
            if (isNew)
            {
                //创建网站
                site = (DirectoryEntry)root_site.Invoke(GetResource(28070), new object[] { GetResource(27980), siteid });
                InvokeEntryMethod(site, GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28008), s.Name });
                InvokeEntryMethod(site, GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28038), domain });
                InvokeEntryMethod(site, StringTable.StringLookup.GetText2(13932), new object[] { GetResource(28086), aspEnabled });
                InvokeEntryMethod(site, GetResource(13932), new object[] { StringTable.StringLookup.GetText2(28130), 1 });
                // The new site is committed before its root child is added, so that the child has
                // a stored parent.
                InvokeEntryMethod(site, GetResource(28164), new object[0]);
                //创建虚拟目录
                root = (DirectoryEntry)AddChildEntry(site.Children, GetResource(28182), GetResource(28194));
            }
            else
            {
                try
                {
                    root = new DirectoryEntry((string)ConcatThreeStrings(GetResource(28230), GetEntryName(site), GetResource(28278)));
                    if (GetPropertyValue(GetPropertyByName(site.Properties, GetResource(28038))) != null)
                    {
                        // Items are removed from the end so the remaining indices stay valid while
                        // the list shrinks. Afterwards only the new domain is left.
                        for (int i = ((CollectionBase)GetPropertyByName(site.Properties, StringTable.StringLookup.GetText2(28038))).Count - 1; i >= 0; i--)
                        {
                            RemoveCollectionItem(GetPropertyByName(site.Properties, GetResource(28038)), i);
                        }
                        ((PropertyValueCollection)GetPropertyByName(GetProperties(site), GetResource(28038))).Add(GetSiteDomain(s));
                    }
                }
                catch (Exception ex)
                {
                    // A failure here is only appended to Rt. The method still goes on to the
                    // settings block, where a null root makes it fail.
                    Rt = (string)ConcatThreeStrings(Rt, GetResource(3598), GetExceptionMessage(ex));
                }
            }

            try
            {
                //设置相关目录权限
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(28292)), 2);
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(2302)), GetSitePhysicalPath(s));
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(28318)), 513);
                ((PropertyValueCollection)GetPropertyByName(root.Properties, StringTable.StringLookup.GetText2(28344))).Value = 1;
                SetPropertyValueData(GetPropertyByName(GetProperties(root), StringTable.StringLookup.GetText2(28372)), string.Concat(GetResource(28390), (string)GetEntryName(site), GetResource(28278)));
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(28414)), 5);
                InvokeEntryMethod(root, GetResource(28436), new object[] { 2, GetSiteInfoName(s), true });
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(2302)), GetSitePhysicalPath(s));
                SetPropertyValueData(GetPropertyByName(root.Properties, GetResource(28460)), s.Name);
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(28482)), GetSiteInfoName(s));
                SetPropertyValueData(GetPropertyByName(GetProperties(root), GetResource(28086)), aspEnabled);
                CommitEntryChanges(root);

                string binding = (string)GetSiteDomain(s);
                // The binding is added only when missing, so repeated runs do not duplicate it.
                if (!ContainsValue(GetPropertyByName(GetProperties(site), GetResource(28038)), binding))
                {
                    AddValue(GetPropertyByName(GetProperties(site), GetResource(28038)), binding);
                }
                site.CommitChanges();
                ret = true;
            }
            catch (Exception ex)
            {
                // Rollback removes the site entry from the server root, only when it was created
                // here; a site that was found is left in place.
                if (isNew)
                    RemoveChildEntry(GetChildEntries(root_site), site);
                Rt = (string)ConcatThreeStrings(Rt, GetResource(3598), GetExceptionMessage(ex));
                ret = false;
            }
            // The result is true only when both the root and the site commits succeeded.
            return ret;
        }

        #endregion
    }
}
