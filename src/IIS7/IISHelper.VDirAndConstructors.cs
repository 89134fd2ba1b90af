/*
 * Creates an IIS application virtual directory under a site's Root through the ADSI metabase path,
 * and sets up the instance and static state of the IISHelper partial class. The directory code
 * does not use the ServerManager field declared below.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Web.Administration;
using System.DirectoryServices;

namespace IIS7
{
    public partial class IISHelper
   {
       public bool CreateVDir(string sDirName, string sPath, string sDefaultDoc, int iAuthFlags, string sWebSiteNumber)
       {
           DirectoryEntry oParentDir = null;
           bool result = false;
           try
           {
               string sParentDir = "IIS://localhost/W3SVC/" + sWebSiteNumber + "/Root";
               // The virtual directory path

               oParentDir = new DirectoryEntry(sParentDir);
               // Each child whose name equals sDirName gets the looked-up method invoked with its
               // schema class and name, and is committed at once before the new entry is added.
               foreach (DirectoryEntry oEntry in oParentDir.Children)
               {
                   if (oEntry.Name == sDirName)
                   {
                       oParentDir.Invoke(StringTable.StringLookup.GetText2(28610), new string[] { oEntry.SchemaClassName, sDirName });
                       oParentDir.CommitChanges();
                   }
               }

               // The new child takes the Root entry's own schema class name.
               DirectoryEntry newDir = oParentDir.Children.Add(sDirName, oParentDir.SchemaClassName);
               // Create the new Virtual Directory
               newDir.Properties["Path"][0] = sPath;
               // e.g. "D:\CodeTemp\Tester"

               newDir.Invoke("AppCreate", true);
               // Cause IIS to create an application out of this directory
               newDir.Properties["DefaultDoc"][0] = sDefaultDoc;
               newDir.Properties["AppFriendlyName"][0] = sDirName;
               // Friendly name
               newDir.Properties["AuthFlags"][0] = iAuthFlags;
               // e.g. 5
               newDir.CommitChanges();
               // This is reached only after CommitChanges succeeds, and every exception is
               // rethrown, so the method never returns false.
               result = true;
           }
           catch (Exception)
           {
               throw;
           }
           return result;

       }

       private ServerManager serverManager = new ServerManager();
        //记录操作IIS次数
        private int iisOperCount = 0;
        private List<string> importSiteList = new List<string>();


        public IISHelper()
        {
        }


        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static IISHelper()
        {
            _iisHelper = null;
            VirDirSchemaName = "IIsWebVirtualDir";
        }
    }
}
