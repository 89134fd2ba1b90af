using System;

/// <summary>
/// 程序路径
/// </summary>
public static class PathHelper
{
    public static class AppPaths
    {
        public static string RootFolder = IIS7.AppGlobals.AppPath;
        /// <summary>
        /// 启动后隐藏到托盘
        /// </summary>
        public static bool HideToTray = false;

        /// <summary>
        /// 今天的运行日志
        /// </summary>
        public static string GetRunLogPath()
        {
            return IIS7.AppGlobals.GetRunLogPath(DateTime.Now);
        }
    }
}

/// <summary>
/// 新建网站的根目录
/// </summary>
public static class EntLink
{
    public static string SiteRootFolder = IIS7.AppGlobals.AppPath;
}
