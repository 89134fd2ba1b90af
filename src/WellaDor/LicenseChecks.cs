using System;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
    /// <summary>
    /// 辅助服务文件: the helper that the error-repair window releases from the program's resources
    /// </summary>
    public static class LicenseChecks
    {
        public static class ShellCommandRunner
        {
            public static string ServiceName = Application.ProductName;

            /// <summary>
            /// The helper's file on disk, next to the program.
            /// </summary>
            public static string LogFilePath()
            {
                return AppGlobals.AppPath + ServiceName + StringTable.StringLookup.GetText2(460);
            }

            public static void LogCurrentDirectory()
            {
                AppGlobals.AppendAppLog(Environment.CurrentDirectory, true);
            }
        }
    }
}
