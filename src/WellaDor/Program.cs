using System;
using System.Windows.Forms;

namespace WellaDor
{
    /// <summary>
    /// 启动: the main window; --service runs the monitor and scheduler with no window;
    /// --uninstall runs the uninstaller.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length > 0 && args[0] == "--service")
                clsIISWebService.RunBackground();
            else if (args.Length > 0 && args[0] == "--uninstall")
                Form09_Uninstall.RunUninstall();
            else
                Application.Run(new Form00_Main());
        }
    }
}
