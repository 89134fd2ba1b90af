using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WellaDor
{
    /// <summary>
    /// 安装信息: the registry place and start-menu folder that the installer fills and
    /// Form09_Uninstall clears. The installer window itself is not part of the sources.
    /// </summary>
    public static class Form09_Install
    {
        public static RegistryHive RegBaseRootHive = RegistryHive.LocalMachine;
        // HKLM\SOFTWARE\RegRoot\RegPath, value RegItemDirName = install folder
        public static string RegRoot = Application.CompanyName;
        public static string RegPath = Application.ProductName;
        public static string RegItemDirName = nameof(IIS7.AppGlobals.AppPath);

        /// <summary>
        /// Programs\RegRoot\RegPath; the uninstaller also removes the RegRoot folder when it is left empty.
        /// Where there is no start menu (Mono gives ""), "" is returned, so no path relative to the
        /// current folder is ever deleted.
        /// </summary>
        public static string GetStartMenuShortcutPath()
        {
            string programs = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            if (programs == "") return "";
            return Path.Combine(programs, RegRoot, RegPath);
        }
    }
}
