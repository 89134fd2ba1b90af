using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Web.Administration;

namespace IIS7
{
    public partial class IISHelper
    {
        //内存上限(MB)缓存, 0 为未计算
        private int memoryThreshold;
        //删除网站重试时的耗时记录
        public List<string> TimingLog = new List<string>();

        /// <summary>
        /// 服务器物理内存(MB)
        /// </summary>
        private static double GetServerVersion()
        {
            return new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024.0 / 1024.0;
        }

        internal static string GetResource(int e) => StringTable.StringLookup.GetText2(e);

        internal static object AddChildEntry(object e, object f, object m) => ((DirectoryEntries)e).Add((string)f, (string)m);

        internal static void AddValue(object e, object f) => ((PropertyValueCollection)e).Add(f);

        internal static void ClearWorkerProcesses(object e) => ((WorkerProcessCollection)e).Clear();

        internal static void CollectGarbage() => GC.Collect();

        internal static object CombinePaths(object e, object f) => Path.Combine((string)e, (string)f);

        internal static void CommitEntryChanges(object e) => ((DirectoryEntry)e).CommitChanges();

        internal static object ConcatStrings(object e) => string.Concat((string[])e);

        internal static object ConcatThreeStrings(object e, object f, object m) => string.Concat((string)e, (string)f, (string)m);

        internal static bool ContainsValue(object e, object f) => ((PropertyValueCollection)e).Contains(f);

        internal static void CreateDirectoryPath(object e) => Directory.CreateDirectory((string)e);

        internal static bool DirectoryExists(object e) => Directory.Exists((string)e);

        internal static void DisposeObject(object e) => ((IDisposable)e).Dispose();

        internal static void DisposeServerManager(object e) => ((ServerManager)e).Dispose();

        internal static object GetAppPath() => System.Windows.Forms.Application.StartupPath;

        internal static object GetChildEntries(object e) => ((DirectoryEntry)e).Children;

        internal static bool GetCreateDirSetting(object e) => ((WebSetting)e).CreatDir;

        internal static object GetCurrentProcessObject() => Process.GetCurrentProcess();

        internal static bool GetDeleteDirectorySetting(object e) => ((WebSetting)e).DelDirectory;

        internal static object GetEntryEnumerator(object e) => ((DirectoryEntries)e).GetEnumerator();

        internal static object GetEntryName(object e) => ((DirectoryEntry)e).Name;

        internal static object GetExceptionMessage(object e) => ((Exception)e).Message;

        internal static long GetPrivateMemorySize(object e) => ((Process)e).PrivateMemorySize64;

        internal static object GetProperties(object e) => ((DirectoryEntry)e).Properties;

        internal static object GetPropertyByName(object e, object f) => ((PropertyCollection)e)[(string)f];

        internal static object GetPropertyValue(object e) => ((PropertyValueCollection)e).Value;

        internal static object GetSiteDomain(object e) => ((clsSite)e).Domain;

        internal static object GetSiteInfoName(object e) => ((clsSite)e).Name;

        internal static object GetSitePhysicalPath(object e) => ((clsSite)e).PhyPath;

        internal static object GetWebSettingInstance() => WebSetting.Instance;

        internal static object GetWorkerProcesses(object e) => ((ServerManager)e).WorkerProcesses;

        internal static void InvokeEntryMethod(object e, object f, object m) => ((DirectoryEntry)e).Invoke((string)f, (object[])m);

        internal static bool IsAspEnabled(object e) => ((clsSite)e).IsEnAsp();

        internal static bool IsSameString(object e, object f) => (string)e == (string)f;

        internal static bool IsSite32Bit(object e) => ((clsSite)e).IsEn32Bit();

        internal static object MatchPattern(object e, object f) => ((Regex)e).Match((string)f);

        internal static bool MoveNextItem(object e) => ((IEnumerator)e).MoveNext();

        internal static int ParseInt(object e) => int.Parse((string)e);

        internal static void RemoveChildEntry(object e, object f) => ((DirectoryEntries)e).Remove((DirectoryEntry)f);

        internal static void RemoveCollectionItem(object e, int f) => ((PropertyValueCollection)e).RemoveAt(f);

        internal static void ResetHelper(object e) => ((IISHelper)e).ReSet();

        internal static void SetCurrentDirectoryPath(object e) => Directory.SetCurrentDirectory((string)e);

        internal static void SetPropertyValueAt(object e, int f, object m) => ((PropertyValueCollection)e)[f] = m;

        internal static void SetPropertyValueData(object e, object f) => ((PropertyValueCollection)e).Value = f;

        internal static void SetSitePhysicalPath(object e, object f) => ((clsSite)e).PhyPath = (string)f;
    }
}
